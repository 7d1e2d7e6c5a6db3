using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Marks a car that the player can drive.
/// </summary>
public class CarType : MonoBehaviour
{
}
}
