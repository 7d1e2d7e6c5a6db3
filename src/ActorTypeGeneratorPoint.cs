using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// A spawner where ActorHandler shows a pooled pedestrian, or a policeman, while the player is near.
/// </summary>
public class ActorTypeGeneratorPoint : MonoBehaviour
{
 public bool policeman;

 public HumanType LinkedActorType;
}
}
