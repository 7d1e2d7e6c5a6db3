using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Tells the other scripts when the scene has started.
/// </summary>
public class SystemLoader : MonoBehaviour
{
 public static bool SCENE_LOADED=false;

 void Start()
 {
 SCENE_LOADED=true;
 }
}
}
