using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// A money pickup from ActorHandler's pool.
/// </summary>
public class ItemGetter : MonoBehaviour
{
}
}
