/*
 * Keeps a population of pedestrians and police around the main actor, plus small reusable sets of
 * pickups, blood effects and sparks. Start switches off each spawner point that FindObjectsOfType
 * returns, sorts the points by their policeman flag, and builds inactive actor instances parked at
 * the hidden position. Each frame, Update links a free instance to every spawner within showing
 * distance of the main actor and releases the actors of spawners beyond it. NewKill raises a heat
 * counter. Update turns that counter into a police star level, which switches police behaviour and
 * the siren, and lets the counter decay over time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MelsaVex.VRSystem
{
public class ActorHandler : MonoBehaviour 
{
 /// <summary>
 /// Set in both Awake and Start; other scripts reach the handler through it.
 /// </summary>
 public static ActorHandler Singleton=null;
 
 public List<HumanType> HumanTypePrefabList=new List<HumanType>();

 public List<HumanType> PolicemanPrefabList=new List<HumanType>();

 public ItemGetter ItemGetterPrefab;

 public SimulatedBlood simulatedBloodPrefab;
 
 public GameObject newBloodPrefab;
 
 public GameObject sparkPrefab;
 
 /// <summary>
 /// Next ItemGetterList slot to hand out. It wraps to zero after the last slot, so with 4 items the
 /// fifth call reuses slot 0.
 /// </summary>
 private int actualItemGetterIndex=0;
 
 private int actualSimulatedBloodIndex=0;
 
 private int actualSparkIndex=0;

 /// <summary>
 /// Pooled instances. An entry counts as free while its LinkedActorTypeGeneratorPoint is unset.
 /// </summary>
 private List<HumanType> HumanTypeList=new List<HumanType>();
 
 private List<ActorTypeGeneratorPoint> humanTypeSpawnerList=new List<ActorTypeGeneratorPoint>();
 
 private List<HumanType> PolicemanList=new List<HumanType>();
 
 private List<ActorTypeGeneratorPoint> policemenSpawnerList=new List<ActorTypeGeneratorPoint>();

 private List<ItemGetter> ItemGetterList=new List<ItemGetter>();
 
 private List<SimulatedBlood> simulatedBloodList=new List<SimulatedBlood>();
 
 private List<GameObject> sparkList=new List<GameObject>();

 private Vector3 lastKilledPosition=GeneralDefines.HIDDEN_POSITION; 

 /// <summary>
 /// Heat counter. It gains 10 per civilian kill and 200 per policeman kill, loses one per second,
 /// and is kept within 0 to 600.
 /// </summary>
 private float policeEnabledCounter=0;
 
 private int policeStarLevel=0;
 
 /// <summary>
 /// Makes the first Update with police push the level-0 behaviour to every policeman, even though
 /// the level has not changed.
 /// </summary>
 private bool firstStartHandling=true;


 void Awake()
 {
 Singleton=this;

 if(HumanTypePrefabList.Count<=0)
 {
 Debug.Log("Warning: there are no actor prefabs defined");
 }
 }

 // Use this for initialization
 void Start ()
 {
 Singleton=this;
 // Spawner objects are switched off so that only pooled actors appear; they still serve as
 // positions and link holders.
 ActorTypeGeneratorPoint[]  actorSpawners=FindObjectsOfType<ActorTypeGeneratorPoint>();
 for(int i=0;i<actorSpawners.Length;i++)
 {
 actorSpawners[i].gameObject.SetActive(false);
 if(actorSpawners[i].policeman==true)
 {
  policemenSpawnerList.Add(actorSpawners[i]);
 }
 else
 {
  humanTypeSpawnerList.Add(actorSpawners[i]);
 }
 }

  GameObject rootContainer=SystemFunctions.GenerateNewRootGameObject("Humans");
  for(int i=0;i<HumanTypePrefabList.Count;i++)
  {
  if(HumanTypePrefabList[i])
  {
  GameObject newSelection=GameObject.Instantiate(HumanTypePrefabList[i].gameObject) as GameObject;
  newSelection.transform.parent= rootContainer.transform;
  newSelection.name="Human_"+(i+1);

  HumanType humanType=newSelection.GetComponent<HumanType>();
  // Each instance is loaded once at the hidden position and stays inactive until Update links it
  // to a spawner. A null prefab entry is skipped, so the pool can be shorter than the prefab list.
  humanType.SecondaryLoad(GeneralDefines.HIDDEN_POSITION);
  humanType.gameObject.SetActive(false);
  humanType.gameObject.name=HumanTypePrefabList[i].gameObject.name;

  HumanTypeList.Add(humanType.GetComponent<HumanType>());
  }
  else
  {
  Debug.Log("Warning: this human prefab is null");
  }
  }

  GameObject rootPolicemanContainer=SystemFunctions.GenerateNewRootGameObject("Policemen");
  for(int i=0;i<PolicemanPrefabList.Count;i++)
  {
  if(PolicemanPrefabList[i])
  {
  GameObject newSelection=GameObject.Instantiate(PolicemanPrefabList[i].gameObject) as GameObject;
  newSelection.transform.parent= rootPolicemanContainer.transform;
  newSelection.name="Policeman_"+(i+1);

  HumanType humanType=newSelection.GetComponent<HumanType>();
  humanType.SecondaryLoad(GeneralDefines.HIDDEN_POSITION);
  humanType.gameObject.SetActive(false);
  humanType.gameObject.name=PolicemanPrefabList[i].gameObject.name;

  PolicemanList.Add(humanType.GetComponent<HumanType>());
  }
  else
  {
  Debug.Log("Warning: this policeman prefab is null");
  }
  }


  GameObject rootItemGetterContainer=SystemFunctions.GenerateNewRootGameObject("Money");
  // Fixed pool sizes: 4 item getters, 9 blood effects (only when blood is enabled) and 90 sparks
  // (only when a spark prefab is set). The Free methods cycle through these slots.
  for(int i=0;i<4;i++)
  {
  GameObject newItemGetter=GameObject.Instantiate(ItemGetterPrefab.gameObject) as GameObject;
  newItemGetter.transform.parent=rootItemGetterContainer.transform;
  newItemGetter.gameObject.SetActive(false);
  ItemGetterList.Add(newItemGetter.GetComponent<ItemGetter>());
  }

  if(MainDefines.BLOOD_ENABLED==true)
  {
  GameObject rootItemBloodContainer=SystemFunctions.GenerateNewRootGameObject("Blood");
  for(int i=0;i<9;i++)
  {
  GameObject newItemBlood=GameObject.Instantiate(simulatedBloodPrefab.gameObject) as GameObject;
  newItemBlood.transform.parent=rootItemBloodContainer.transform;
  newItemBlood.gameObject.SetActive(false);
  simulatedBloodList.Add(newItemBlood.GetComponent<SimulatedBlood>());
  }
  }

  if(sparkPrefab)
  {
  GameObject rootSparkContainer=SystemFunctions.GenerateNewRootGameObject("Sparks");
  for(int i=0;i<90;i++)
  {
  GameObject newSpark=GameObject.Instantiate(sparkPrefab.gameObject) as GameObject;
  newSpark.transform.parent=rootSparkContainer.transform;
  newSpark.gameObject.SetActive(false);
  newSpark.name="spark_"+i;
  sparkList.Add(newSpark);
  }
  }

 }
 
public int PoliceStarLevel
{
get{return policeStarLevel;}
}
 
 /// <summary>
 /// True when an active, living pooled human is within 1 unit of HumanType.Singleton. The human's
 /// height is replaced by t's height before measuring. False when HumanType.Singleton is absent.
 /// </summary>
 public bool GetHumanTypeNear(Transform t)
 {
  if(HumanType.Singleton)
  {
  for(int i=0;i<HumanTypeList.Count;i++)
  {
  if(HumanTypeList[i].gameObject.activeSelf==true && HumanTypeList[i].Alive==true)
  {
  Vector3 auxPosition=HumanTypeList[i].transform.position; auxPosition.y=t.transform.position.y;
  if(Vector3.Distance(HumanType.Singleton.transform.position,auxPosition)<1)
  {
  return true;
  }
  }
  }
  }
  return false;
 }

 public void FreeNewItemGetter(Vector3 position)
 {
 // Round robin: the slot is moved and activated even if it is still showing from an earlier call.
 // For example, index 3 of 4 is used, becomes 4 and wraps to 0.
 ItemGetterList[actualItemGetterIndex].transform.position=position;
 ItemGetterList[actualItemGetterIndex].gameObject.SetActive(true);
 actualItemGetterIndex++;
 if(actualItemGetterIndex>ItemGetterList.Count-1){actualItemGetterIndex=0;}
 }
 
 
 public void FreeNewSpark(Vector3 position, Vector3 normalDirection)
 {
 if(sparkPrefab)
 {
 // Stop then Play restarts the particle effect from the beginning when a busy spark is reused.
 sparkList[actualSparkIndex].GetComponent<ParticleSystem>().Stop();
 sparkList[actualSparkIndex].GetComponent<ParticleSystem>().Play();
 sparkList[actualSparkIndex].transform.position=position;
 sparkList[actualSparkIndex].transform.up=normalDirection;
 sparkList[actualSparkIndex].gameObject.SetActive(true);
 actualSparkIndex++;
 if(actualSparkIndex>sparkList.Count-1){actualSparkIndex=0;}
 }
 }

 public void FreeNewBlood(Vector3 position)
 {
 if(MainDefines.BLOOD_ENABLED==true)
 {
  // With newBloodPrefab set, each call spawns a new object instead of using the pool. The pool
  // path relies on the blood pool that Start builds under the same BLOOD_ENABLED check.
  if(newBloodPrefab)
  {
   GameObject newBlood=GameObject.Instantiate(newBloodPrefab) as GameObject;
   newBlood.transform.localPosition=new Vector3(0,0,0);
   newBlood.transform.position=position;
  }
  else
  {
  simulatedBloodList[actualSimulatedBloodIndex].transform.position=position;
  simulatedBloodList[actualSimulatedBloodIndex].Show();
  actualSimulatedBloodIndex++;
  if(actualSimulatedBloodIndex>simulatedBloodList.Count-1){actualSimulatedBloodIndex=0;}
  }
 }
 }
 
 private HumanType GetFreeHumanType()
 {
 // A coin flip picks the scan direction, so either end of the list can be handed out first. Null
 // means every instance is already linked to a spawner.
 if(Random.Range(0,100)<50)
 {
 for(int i=HumanTypeList.Count-1;i>=0;i--)
 {
  if(!HumanTypeList[i].LinkedActorTypeGeneratorPoint)
  {
  return HumanTypeList[i];
  }
 }
 }
 else
 {
 for(int i=0;i<HumanTypeList.Count;i++)
 {
  if(!HumanTypeList[i].LinkedActorTypeGeneratorPoint)
  {
  return HumanTypeList[i];
  }
 }
 }
 return null;
 }
 
 
private HumanType GetFreePoliceman()
{
 // With no police pool, null is returned at once.
 if(PolicemanList.Count>0)
 {
 if(Random.Range(0,100)<50)
 {
 for(int i=PolicemanList.Count-1;i>=0;i--)
 {
  if(!PolicemanList[i].LinkedActorTypeGeneratorPoint)
  {
  return PolicemanList[i];
  }
 }
 }
 else
 {
 for(int i=0;i<PolicemanList.Count;i++)
 {
  if(!PolicemanList[i].LinkedActorTypeGeneratorPoint)
  {
  return PolicemanList[i];
  }
 }
 }
 }

 return null;
}


public void NewKill(HumanType humanType)
 {
 // A policeman kill weighs 20 times a civilian kill. One policeman (200) reaches star level 1 at
 // once, while reaching it takes 14 civilians (140) if no time passes between the kills.
 lastKilledPosition=humanType.transform.position;
 if(humanType.policeman==true)
 {
 policeEnabledCounter=policeEnabledCounter+200;
 }
 else
 {
  policeEnabledCounter=policeEnabledCounter+10;
 }
 }
 
public bool GetThereIsPolice()
 {
  // True whenever any policeman instance was pooled, whatever the star level.
  return PolicemanList.Count>0;
 }
 
 
 
 // Update is called once per frame
 void Update () 
 {
 
 if(TotalHandler.Singleton)
 {
 if(TotalHandler.Singleton.MainActor)
 {



 for(int i=0;i<humanTypeSpawnerList.Count;i++)
 {
 // The spawner's height is replaced by the main actor's, so the distance is measured on the
 // horizontal plane.
 Vector3 auxPosition=humanTypeSpawnerList[i].transform.position; auxPosition.y=TotalHandler.Singleton.MainActor.transform.position.y;
 float auxDistance=Vector3.Distance(TotalHandler.Singleton.MainActor.transform.position,auxPosition);
 
 if(auxDistance>PerformanceConfig.AI_HUMAN_SHOWING_DISTANCE)
  {
  if(humanTypeSpawnerList[i].LinkedActorType)
  {
  // Both sides of the link are cleared so that GetFreeHumanType sees the actor as free again.
  humanTypeSpawnerList[i].LinkedActorType.gameObject.SetActive(false);
  humanTypeSpawnerList[i].LinkedActorType.LinkedActorTypeGeneratorPoint=null;
  humanTypeSpawnerList[i].LinkedActorType=null;
  }
  }
  else
  {
  
  if(!humanTypeSpawnerList[i].LinkedActorType)
  {
  // If the pool is used up, the spawner stays empty and tries again next frame. Linking before
  // Restore marks the actor as taken for later spawners in this same loop.
  humanTypeSpawnerList[i].LinkedActorType=GetFreeHumanType();
  if(humanTypeSpawnerList[i].LinkedActorType)
  {
  humanTypeSpawnerList[i].LinkedActorType.LinkedActorTypeGeneratorPoint=humanTypeSpawnerList[i];
  humanTypeSpawnerList[i].LinkedActorType.gameObject.SetActive(true);
  humanTypeSpawnerList[i].LinkedActorType.Restore(humanTypeSpawnerList[i].transform.position);
  }
  }
  
  }
 }
 
 
// Police spawning and star level handling run only when a police pool exists.
if(PolicemanList.Count>0)
{
 for(int i=0;i<policemenSpawnerList.Count;i++)
 {
 Vector3 auxPosition=policemenSpawnerList[i].transform.position; auxPosition.y=TotalHandler.Singleton.MainActor.transform.position.y;
 float auxDistance=Vector3.Distance(TotalHandler.Singleton.MainActor.transform.position,auxPosition);
 
 if(auxDistance>PerformanceConfig.AI_HUMAN_SHOWING_DISTANCE)
  {
  if(policemenSpawnerList[i].LinkedActorType)
  {
  policemenSpawnerList[i].LinkedActorType.gameObject.SetActive(false);
  policemenSpawnerList[i].LinkedActorType.LinkedActorTypeGeneratorPoint=null;
  policemenSpawnerList[i].LinkedActorType=null;
  }
  }
  else
  {
  
  if(!policemenSpawnerList[i].LinkedActorType)
  {
  policemenSpawnerList[i].LinkedActorType=GetFreePoliceman();
  if(policemenSpawnerList[i].LinkedActorType)
  {
  policemenSpawnerList[i].LinkedActorType.LinkedActorTypeGeneratorPoint=policemenSpawnerList[i];
  policemenSpawnerList[i].LinkedActorType.gameObject.SetActive(true);
  policemenSpawnerList[i].LinkedActorType.Restore(policemenSpawnerList[i].transform.position);
  }
  }
  
  }
 }

 int firstStarlevel=policeStarLevel;

 // There is a gap between the thresholds: from 30 to 130 the level keeps its value, so heat
 // falling from 140 stays at level 1 until it drops below 30. Example: three quick policeman kills
 // give 600, level 3; after about 200 seconds of decay the counter is 400, which is not above 400,
 // so level 2.
 if(policeEnabledCounter>400)
 {
 policeStarLevel=3;
 }
 else if(policeEnabledCounter>250)
 {
 policeStarLevel=2;
 }
 else if(policeEnabledCounter>130)
 {
 policeStarLevel=1;
 }
 else if(policeEnabledCounter<30)
 {
 policeStarLevel=0;
 }
 
 // Behaviour and markers are applied only when the level changes, plus once at the first pass, so
 // this loop does not run every frame.
 if(firstStarlevel!=policeStarLevel || firstStartHandling==true)
 {
 firstStartHandling=false;
 for(int i=0;i<PolicemanList.Count;i++)
 {
 // Level 0 hides the map marker and makes the policeman peaceful. Levels 1 to 3 all show the
 // marker and switch to killer behaviour.
 switch(PoliceStarLevel)
 {
 case 0:
 if(PolicemanList[i].GetComponent<MapMarker>())
 {
 PolicemanList[i].GetComponent<MapMarker>().isActive=false;
 }
 PolicemanList[i].SetPeacefulBehaviour();
 break;
 case 1:
 if(PolicemanList[i].GetComponent<MapMarker>())
 {
 PolicemanList[i].GetComponent<MapMarker>().isActive=true;
 }
 PolicemanList[i].SetKillerBehaviour();
 break;
 case 2:
 if(PolicemanList[i].GetComponent<MapMarker>())
 {
 PolicemanList[i].GetComponent<MapMarker>().isActive=true;
 }
 PolicemanList[i].SetKillerBehaviour();
 break;
 case 3:
 if(PolicemanList[i].GetComponent<MapMarker>())
 {
 PolicemanList[i].GetComponent<MapMarker>().isActive=true;
 }
 PolicemanList[i].SetKillerBehaviour();
 break;
 }
 }
 }
 
 
 
 }

 if(SoundHandler.Singleton)
 {
 // The siren plays at any star level above zero.
 SoundHandler.Singleton.SetPoliceSirenState((PoliceStarLevel>0));
 }
 // Decay runs whenever a main actor exists, even without a police pool. Clamp keeps the counter
 // from going below zero or past 600.
 policeEnabledCounter=policeEnabledCounter-Time.deltaTime;
 policeEnabledCounter=Mathf.Clamp(policeEnabledCounter,0,600);
} 

 }
}
}
}
