using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Marks its object on the map while active.
/// </summary>
public class MapMarker : MonoBehaviour
{
 public bool isActive;
}
}
