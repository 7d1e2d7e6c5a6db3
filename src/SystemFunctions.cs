using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Helpers for building and searching the scene's objects.
/// </summary>
public static class SystemFunctions
{
 public static GameObject GenerateNewRootGameObject(string name)
 {
 return new GameObject(name);
 }

 /// <summary>
 /// The first descendant of t with that name, at any depth; null where there is none.
 /// </summary>
 public static Transform GetTransformInChildsByName(Transform t,string name)
 {
 foreach(Transform child in t)
 {
 if(child.name==name)
 {
  return child;
 }
 Transform found=GetTransformInChildsByName(child,name);
 if(found)
 {
  return found;
 }
 }
 return null;
 }
}
}
