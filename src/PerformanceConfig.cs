using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Settings that trade detail for speed.
/// </summary>
public static class PerformanceConfig
{
 public const float AI_HUMAN_SHOWING_DISTANCE=100;
}
}
