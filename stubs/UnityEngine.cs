// Stand-in for the Unity engine, which is a host and not rebuilt: only the members that this project
// calls, with a frame loop that runs the scripts as Unity does. No rendering, physics or assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
/// <summary>
/// The scene and its frame loop: Awake on activation, Start once, then FixedUpdate and Update of each
/// behaviour active in the hierarchy.
/// </summary>
public static class Engine
{
 internal static readonly List<GameObject> objects=new List<GameObject>();
 static readonly HashSet<Component> awoken=new HashSet<Component>();
 static readonly HashSet<Component> started=new HashSet<Component>();

 public static void Frame(float deltaTime)
 {
 Time.deltaTime=Time.smoothDeltaTime=deltaTime*Time.timeScale;
 Time.timeSinceLevelLoad+=Time.deltaTime;
 // FixedUpdate runs exactly once per frame here, with the same deltaTime as Update, unlike Unity,
 // which runs it on a fixed timestep zero or more times per frame.
 foreach(string method in new[]{"Start","FixedUpdate","Update"})
 {
  foreach(MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
  {
  if(behaviour.gameObject.activeInHierarchy==false){continue;}
  if(started.Add(behaviour)){Call(behaviour,"Start");}
  if(method!="Start"){Call(behaviour,method);}
  }
 }
 }

 public static void Clear()
 {
 objects.Clear(); awoken.Clear(); started.Clear();
 Time.timeScale=1; Time.timeSinceLevelLoad=0;
 Input.touches.Clear(); Input.gyro=new Gyroscope();
 UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.Clear();
 }

 internal static void Wake(GameObject gameObject)
 {
 if(gameObject.activeInHierarchy==false){return;}
 foreach(Component component in gameObject.components.ToList())
 {
  if(component is MonoBehaviour && awoken.Add(component)){Call(component,"Awake");}
 }
 foreach(Transform child in gameObject.transform){Wake(child.gameObject);}
 }

 static void Call(Component component,string method)
 {
 component.GetType().GetMethod(method,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(component,null);
 }
}

public class Object
{
 public virtual string name{get;set;}

 /// <summary>
 /// This tests only for null, unlike Unity, where a destroyed object also counts as false.
 /// </summary>
 public static implicit operator bool(Object o){return !(o is null);}

 /// <summary>Clones a GameObject with its children and its components' field values.</summary>
 public static Object Instantiate(Object original)
 {
 // Only a GameObject can be cloned here; Unity also accepts a component and returns the matching
 // component of the copy.
 GameObject clone=GameObject.Clone((GameObject)original,null);
 Engine.Wake(clone);
 return clone;
 }

 public static T[] FindObjectsOfType<T>() where T:Object
 {
 return Engine.objects.Where(o=>o.activeInHierarchy).SelectMany(o=>o.components).OfType<T>().ToArray();
 }
}

public class GameObject : Object
{
 internal readonly List<Component> components=new List<Component>();
 public Transform transform{get;}
 public bool activeSelf{get;private set;}=true;

 public GameObject(string name)
 {
 this.name=name;
 transform=new Transform{gameObject=this};
 Engine.objects.Add(this);
 }

 public GameObject gameObject{get{return this;}}
 public bool activeInHierarchy{get{return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);}}

 public static GameObject Find(string name)
 {
 return Engine.objects.FirstOrDefault(o=>o.activeInHierarchy && o.name==name);
 }

 public void SetActive(bool value)
 {
 activeSelf=value;
 Engine.Wake(this);
 }

 public T GetComponent<T>(){return components.OfType<T>().FirstOrDefault();}

 public T AddComponent<T>() where T:Component,new()
 {
 T component=new T{gameObject=this};
 components.Add(component);
 Engine.Wake(this);
 return component;
 }

 internal static GameObject Clone(GameObject source,Transform parent)
 {
 GameObject clone=new GameObject(source.name){activeSelf=source.activeSelf};
 clone.transform.parent=parent;
 clone.transform.localPosition=source.transform.localPosition;
 clone.transform.localRotation=source.transform.localRotation;
 foreach(Component component in source.components)
 {
  Component copy=(Component)Activator.CreateInstance(component.GetType());
  for(Type type=component.GetType();type!=typeof(MonoBehaviour) && type!=typeof(Component);type=type.BaseType)
  {
  foreach(FieldInfo field in type.GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly))
  {
   // Values are copied as they are, so a reference to something inside the original still points
   // at the original, unlike Unity, which points such references at their clones.
   field.SetValue(copy,field.GetValue(component));
  }
  }
  copy.gameObject=clone;
  clone.components.Add(copy);
 }
 foreach(Transform child in source.transform){Clone(child.gameObject,clone.transform);}
 return clone;
 }
}

public class Component : Object
{
 public GameObject gameObject{get;internal set;}
 public Transform transform{get{return gameObject.transform;}}
 public override string name{get{return gameObject.name;}set{gameObject.name=value;}}
 public T GetComponent<T>(){return gameObject.GetComponent<T>();}
}

public class MonoBehaviour : Component {}

/// <summary>Position and rotation; world values follow the parent, and setting a parent keeps them.</summary>
public class Transform : Component, IEnumerable
{
 public Vector3 localPosition;
 public Quaternion localRotation=Quaternion.identity;
 private Transform parentTransform;
 private readonly List<Transform> children=new List<Transform>();

 public Transform parent
 {
 get{return parentTransform;}
 set
 {
  Vector3 worldPosition=position; Quaternion worldRotation=rotation;
  parentTransform?.children.Remove(this);
  parentTransform=value;
  value?.children.Add(this);
  position=worldPosition; rotation=worldRotation;
 }
 }

 public Vector3 position
 {
 get{return parent ? parent.position+parent.rotation*localPosition : localPosition;}
 set{localPosition=parent ? Quaternion.Inverse(parent.rotation)*(value-parent.position) : value;}
 }

 public Quaternion rotation
 {
 get{return parent ? parent.rotation*localRotation : localRotation;}
 set{localRotation=parent ? Quaternion.Inverse(parent.rotation)*value : value;}
 }

 public Vector3 eulerAngles{get{return rotation.eulerAngles;}}

 public Vector3 up
 {
 get{return rotation*Vector3.up;}
 set{rotation=Quaternion.FromToRotation(Vector3.up,value);}
 }

 public IEnumerator GetEnumerator(){return children.ToList().GetEnumerator();}
}
}
