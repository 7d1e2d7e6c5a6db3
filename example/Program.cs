// Does Unity's part for the game's scripts: builds one scene from the real classes, then runs frames
// and feeds input from commands read one a line on standard input.
using System;
using System.Globalization;
using System.Linq;
using MelsaVex.VRSystem;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Object=UnityEngine.Object;

// Status formats its numbers with the current culture, so making it invariant keeps a dot as the
// decimal sign on any machine.
CultureInfo.CurrentCulture=CultureInfo.InvariantCulture;
ExampleScene.Build();
Console.WriteLine("Scene built; waiting for commands.");
string line;
// ReadLine gives null at the end of input, which ends the loop and the program.
while((line=Console.ReadLine())!=null)
{
 string output=ExampleScene.Run(line);
 if(output!=null){Console.WriteLine(output);}
}

/// <summary>
/// The example's scene, built as a scene file would be, and the commands that feed it.
/// </summary>
public static class ExampleScene
{
 public static HumanType Player;
 public static VehicleParent Car;
 public static WeaponType Rifle;
 /// <summary>
 /// Counts Frame calls since Build; Status prints it.
 /// </summary>
 private static int frame;
 /// <summary>
 /// While fingerDown is set, finger is the touch reported on the next frame and fingerMove is added
 /// to its position after each frame.
 /// </summary>
 private static bool fingerDown;
 private static Touch finger;
 private static Vector2 fingerMove;

 public static void Build()
 {
 // Empties the engine's objects, time, touches and virtual input, so Build can run again on a
 // fresh scene.
 Engine.Clear();
 // NewJoystick takes touches with x below width/2, so here below 640.
 Screen.width=1280;
 frame=0; fingerDown=false;
 // Objects are built inactive, so that each component's fields are set before its Awake runs.
 GameObject player=Make("Player",0,0);
 Player=player.AddComponent<HumanType>();
 GameObject handlers=Make("Handlers",0,0);
 handlers.AddComponent<TotalHandler>().MainActor=Player;
 handlers.AddComponent<SystemLoader>();
 handlers.AddComponent<SoundHandler>().policeSiren=handlers.AddComponent<AudioSource>();
 handlers.AddComponent<NewJoystick>();
 ActorHandler actors=handlers.AddComponent<ActorHandler>();
 // Prefabs are assets, not in the scene: they stay inactive.
 actors.HumanTypePrefabList.Add(Make("Pedestrian_A",0,0).AddComponent<HumanType>());
 actors.HumanTypePrefabList.Add(Make("Pedestrian_B",0,0).AddComponent<HumanType>());
 GameObject policeman=Make("Policeman",0,0);
 policeman.AddComponent<MapMarker>();
 // Status reads MapMarker from every shown policeman, so the policeman prefab needs one.
 policeman.AddComponent<HumanType>().policeman=true;
 actors.PolicemanPrefabList.Add(policeman.GetComponent<HumanType>());
 actors.ItemGetterPrefab=Make("Money",0,0).AddComponent<ItemGetter>();
 actors.simulatedBloodPrefab=Make("Blood",0,0).AddComponent<SimulatedBlood>();
 actors.sparkPrefab=Make("Spark",0,0);
 actors.sparkPrefab.AddComponent<ParticleSystem>();
 GameObject car=Make("Car",0,5);
 Car=car.AddComponent<VehicleParent>();
 car.AddComponent<CarType>();
 car.AddComponent<VehicleInputCatcher>();
 GameObject camera=Make("MainCamera",0,0);
 camera.AddComponent<Camera>();
 camera.AddComponent<ViewController>();
 GameObject rifle=Make("Rifle",0,0);
 Rifle=rifle.AddComponent<WeaponType>();
 // ShootOrigin sits two levels down, Rifle/Barrel/ShootOrigin; Status prints the path of whatever
 // transform Rifle.GetShootOrigin returns.
 GameObject barrel=new GameObject("Barrel");
 barrel.transform.parent=rifle.transform;
 new GameObject("ShootOrigin").transform.parent=barrel.transform;
 // Activation wakes each object's components in this order, so the player's HumanType, whose Awake
 // makes it HumanType.Singleton, and the handlers are awake before the spawners. Prefabs are left
 // out and stay inactive.
 GameObject[] scene={player,handlers,Spawner(10,0,false),Spawner(-10,5,false),Spawner(300,0,false),Spawner(0,20,true),car,camera,rifle};
 foreach(GameObject gameObject in scene){gameObject.SetActive(true);}
 }

 private static GameObject Make(string name,float x,float z)
 {
 GameObject gameObject=new GameObject(name);
 // Deactivating before any AddComponent makes the engine's wake step return early, so Awake waits
 // for SetActive.
 gameObject.SetActive(false);
 gameObject.transform.position=new Vector3(x,0,z);
 return gameObject;
 }

 private static GameObject Spawner(float x,float z,bool policeman)
 {
 GameObject spawner=Make("Spawner",x,z);
 spawner.AddComponent<ActorTypeGeneratorPoint>().policeman=policeman;
 return spawner;
 }

 /// <summary>
 /// Runs one command; returns the line to print, or null.
 /// </summary>
 public static string Run(string line)
 {
 // Empty entries are dropped, so extra spaces don't count as words; an empty line has no words and
 // falls to the default case.
 string[] word=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
 // A missing word throws IndexOutOfRangeException and a bad number FormatException; both are
 // caught below and reported.
 float Value(int i)=>float.Parse(word[i],CultureInfo.InvariantCulture);
 Vector3 Position(int i)=>new Vector3(Value(i),Value(i+1),Value(i+2));
 try
 {
 switch(word.Length>0 ? word[0] : "")
 {
  // The count is truncated: "frames 2.7" runs 2 frames and zero or a negative count runs none, but
  // the status is still returned.
  case "frames": for(int i=0;i<(int)Value(1);i++){Frame();} return Status();
  case "press": CrossPlatformInputManager.SetButtonDown(word[1]); break;
  case "release": CrossPlatformInputManager.SetButtonUp(word[1]); break;
  case "axis": CrossPlatformInputManager.SetAxis(word[1],Value(2)); break;
  // touch x y dx dy: a finger that begins at (x,y) and moves by (dx,dy) each frame until lift.
  case "touch":
  finger=new Touch{position=new Vector2(Value(1),Value(2)),phase=TouchPhase.Began};
  fingerMove=new Vector2(Value(3),Value(4)); fingerDown=true; break;
  case "lift": fingerDown=false; break;
  case "gyro":
  Input.gyro.gravity=new Vector3(0,0,Value(1));
  Input.gyro.rotationRateUnbiased=new Vector3(0,Value(2),0); break;
  // Any word but "on" turns VR off.
  case "vr": GeneralConfig.VR_ENABLED=word[1]=="on"; break;
  case "auto": Car.GetComponent<VehicleInputCatcher>().automaticAcceleration=word[1]=="on"; break;
  case "2d":
  // "2d off" turns 2D off; any other word turns it on and is parsed as the target rotation, as in
  // "2d 90".
  TotalHandler.Singleton.sceneIn2D=word[1]!="off";
  if(word[1]!="off"){Player.TargetRotation2D=Value(1);}
  break;
  case "timescale": Time.timeScale=Value(1); break;
  case "player": Player.transform.position=new Vector3(Value(1),0,Value(2)); break;
  case "die": Player.Alive=false; break;
  // First throws InvalidOperationException when no shown human has that name; the player is never
  // in Shown.
  case "kill": ActorHandler.Singleton.NewKill(Shown().First(h=>h.name==word[1])); break;
  case "money": ActorHandler.Singleton.FreeNewItemGetter(Position(1)); break;
  case "blood": ActorHandler.Singleton.FreeNewBlood(Position(1)); break;
  // Position, then normal: spark px py pz nx ny nz.
  case "spark": ActorHandler.Singleton.FreeNewSpark(Position(1),Position(4)); break;
  default: return "unknown command: "+line;
 }
 }
 catch(Exception error) when(error is FormatException || error is IndexOutOfRangeException || error is InvalidOperationException)
 {
 return "cannot run: "+line;
 }
 return null;
 }

 private static void Frame()
 {
 Input.touches.Clear();
 if(fingerDown==true)
 {
 Input.touches.Add(finger);
 // The touch reported this frame stays as it was; the next one is moved by fingerMove and has
 // phase Moved. For "touch 200 400 6 0", frame 1 reports (200,400) Began and frame 10 reports
 // (254,400), which NewJoystick turns into x = 54/100 = 0.54.
 finger=new Touch{position=new Vector2(finger.position.x+fingerMove.x,finger.position.y+fingerMove.y),deltaPosition=fingerMove,phase=TouchPhase.Moved};
 }
 // Each frame is 1/60 s before Time.timeScale, so "timescale 60" makes a frame one second.
 Engine.Frame(1/60f);
 frame++;
 }

 public static HumanType[] Shown()
 {
 // Only components of active objects are found, so hidden pooled actors and the inactive prefabs
 // are left out along with the player.
 return Object.FindObjectsOfType<HumanType>().Where(h=>h!=Player).ToArray();
 }

 private static string Status()
 {
 ActorHandler actors=ActorHandler.Singleton;
 // Policemen get :killer or :peaceful and, while their map marker is active, ",marker".
 string shown=string.Join(" ",Shown().Select(h=>h.name+h.transform.position+(h.policeman ? (h.killerBehaviour ? ":killer" : ":peaceful")+(h.GetComponent<MapMarker>().isActive ? ",marker" : "") : "")));
 return $"frame {frame} | stars {actors.PoliceStarLevel} siren {(SoundHandler.Singleton.policeSiren.isPlaying ? "on" : "off")} | shown {shown} | near {actors.GetHumanTypeNear(Player.transform)}"
 +$" | car accel {Car.accel:0.##} brake {Car.brake:0.##} steer {Car.steer:0.##} | yaw {Camera.main.transform.eulerAngles.y:0.#}"
 +$" | money {Object.FindObjectsOfType<ItemGetter>().Length} blood {Object.FindObjectsOfType<SimulatedBlood>().Length} sparks {Object.FindObjectsOfType<ParticleSystem>().Length} | shoot {Path(Rifle.GetShootOrigin())}";
 }

 private static string Path(Transform t)
 {
 // Builds the path from the root down, such as Rifle/Barrel/ShootOrigin, or "none" for a null
 // transform.
 return t ? (t.parent ? Path(t.parent)+"/" : "")+t.name : "none";
 }
}
