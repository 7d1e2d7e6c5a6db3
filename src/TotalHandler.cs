using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Holds the scene's main actor and whether the scene is played in 2D.
/// </summary>
public class TotalHandler : MonoBehaviour
{
 public static TotalHandler Singleton=null;

 public HumanType MainActor;

 public bool sceneIn2D;

 void Awake()
 {
 Singleton=this;
 }
}
}
