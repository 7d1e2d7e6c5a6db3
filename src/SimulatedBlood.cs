using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// A blood splat from ActorHandler's pool.
/// </summary>
public class SimulatedBlood : MonoBehaviour
{
 public void Show()
 {
 gameObject.SetActive(true);
 }
}
}
