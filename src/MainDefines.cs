using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Game defines for blood, VR driving and looking.
/// </summary>
public static class MainDefines
{
 public static bool BLOOD_ENABLED=true;
 // The most that phone tilt gives to accelerate or brake.
 public const float VR_MAX_CAR_SPEED=0.8f;
 public const float MOUSE_LOOK_SPEED=0.1f;
 public const float MOUSE_LOOK_SMOOTH_SPEED=0.1f;
}
}
