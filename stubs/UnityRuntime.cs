// Stand-in for Unity's time, input, screen, debug log and the few components this project calls.
// Input comes from whoever runs the frames (the example or a test), not from a device.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
public static class Time
{
 public static float deltaTime,smoothDeltaTime,timeSinceLevelLoad;
 public static float timeScale=1;
}

public static class Debug
{
 public static void Log(object message){System.Console.WriteLine(message);}
}

public static class Screen
{
 public static int width;
}

public class Gyroscope
{
 public Vector3 gravity,rotationRateUnbiased;
}

public enum TouchPhase { Began, Moved }

public struct Touch
{
 public Vector2 position,deltaPosition;
 public TouchPhase phase;
}

public static class Input
{
 public static Gyroscope gyro=new Gyroscope();
 public static readonly List<Touch> touches=new List<Touch>();
 public static int touchCount{get{return touches.Count;}}
 public static Touch GetTouch(int index){return touches[index];}
}

public class Camera : Component
{
 public static Camera main{get{return Object.FindObjectsOfType<Camera>().FirstOrDefault();}}
}

public class Rigidbody : Component
{
 public bool freezeRotation;
}

/// <summary>What plays: an effect or a sound, here only its playing state.</summary>
public class Playable : Component
{
 public bool isPlaying{get;private set;}
 public void Play(){isPlaying=true;}
 public void Stop(){isPlaying=false;}
}

public class ParticleSystem : Playable {}

public class AudioSource : Playable {}
}
