using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Shared positions.
/// </summary>
public static class GeneralDefines
{
 // Far out of sight, where pooled objects wait.
 public static readonly Vector3 HIDDEN_POSITION=new Vector3(0,-10000,0);
}
}
