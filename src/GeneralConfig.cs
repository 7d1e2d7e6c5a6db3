using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Player settings.
/// </summary>
public static class GeneralConfig
{
 public static bool VR_ENABLED=false;
}
}
