using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// A person: the main actor (the player), or a pooled pedestrian or policeman that a spawner shows.
/// </summary>
public class HumanType : MonoBehaviour
{
 public static HumanType Singleton=null;

 public bool policeman;

 public bool Alive=true;

 public bool killerBehaviour;

 public float TargetRotation2D;

 public ActorTypeGeneratorPoint LinkedActorTypeGeneratorPoint;

 void Awake()
 {
 // Pooled copies are linked to their spawner before they wake, so only the main actor is kept here.
 if(!LinkedActorTypeGeneratorPoint)
 {
 Singleton=this;
 }
 }

 public void SecondaryLoad(Vector3 position)
 {
 Restore(position);
 }

 public void Restore(Vector3 position)
 {
 transform.position=position;
 Alive=true;
 }

 public void SetPeacefulBehaviour()
 {
 killerBehaviour=false;
 }

 public void SetKillerBehaviour()
 {
 killerBehaviour=true;
 }
}
}
