using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Shared enums.
/// </summary>
public static class SystemEnums
{
 public enum cWeaponStyle { rifle }
}
}
