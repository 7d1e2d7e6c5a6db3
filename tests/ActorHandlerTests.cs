/*
 * Tests ActorHandler through the example scene: each test starts from a scene that SceneTest
 * builds fresh, plays commands, and then checks the hidden pools kept under named root objects,
 * which pooled actors are shown, the police star level, and pickups, blood and sparks. Pool lists
 * a root's children, ShownPositions gives the shown actors' positions in a stable order, and Level
 * plays commands and reads the star level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelsaVex.VRSystem;
using UnityEngine;
using Xunit;
using Object=UnityEngine.Object;

public class ActorHandlerTests : SceneTest
{
 private static ActorHandler Actors{get{return ActorHandler.Singleton;}}

 /// <summary>
 /// GameObject.Find gives null when no active object has the name, and this then throws, so each
 /// pool root must be active.
 /// </summary>
 private static IEnumerable<Transform> Pool(string root)
 {
 return GameObject.Find(root).transform.Cast<Transform>();
 }

 /// <summary>
 /// Sorting as text makes the order independent of spawner order: "(-10,0,5)" comes before
 /// "(0,0,20)".
 /// </summary>
 private static string[] ShownPositions()
 {
 return ExampleScene.Shown().Select(h=>h.transform.position.ToString()).OrderBy(p=>p).ToArray();
 }

 private static int Level(params string[] lines)
 {
 Play(lines);
 return Actors.PoliceStarLevel;
 }

 [Fact]
 public void StartHidesSpawnersAndPoolsHiddenCopiesSkippingANullPrefab()
 {
 StringWriter log=new StringWriter();
 // Debug.Log writes to Console, so the null-prefab warning lands in log.
 Console.SetOut(log);
 Actors.HumanTypePrefabList.Add(null);
 // At x 1000 the player is beyond 100 from every spawner, so the pools stay hidden after the first
 // frame.
 Play("player 1000 0","frames 1");
 Assert.Contains("Warning: this human prefab is null",log.ToString());
 Assert.Empty(Object.FindObjectsOfType<ActorTypeGeneratorPoint>());
 Assert.Equal(new[]{"Pedestrian_A","Pedestrian_B","Policeman"},Pool("Humans").Concat(Pool("Policemen")).Select(t=>t.name));
 Assert.Equal(new[]{4,9,90},new[]{"Money","Blood","Sparks"}.Select(root=>Pool(root).Count()));
 Assert.DoesNotContain(new[]{"Humans","Policemen","Money","Blood","Sparks"}.SelectMany(Pool),t=>t.gameObject.activeSelf);
 }

 [Fact]
 public void SpawnersInReachShowPooledActorsAndFarOnesGiveThemBack()
 {
 Play("frames 1");
 // Spawners within 100 of the player at the origin are shown; (300,0,0) is 300 away and is not.
 Assert.Equal(new[]{"(-10,0,5)","(0,0,20)","(10,0,0)"},ShownPositions());
 Assert.True(ExampleScene.Shown().All(h=>h.Alive));
 // From (300,0,0), (10,0,0) is 290 away, so only the spawner at 300 keeps an actor.
 Play("player 300 0","frames 2");
 Assert.Equal(new[]{"(300,0,0)"},ShownPositions());
 }

 [Fact]
 public void NoMorePedestriansAreShownThanThereArePrefabs()
 {
 // A third pedestrian spawner in reach, at the origin, against two pedestrian prefabs.
 new GameObject("Spawner").AddComponent<ActorTypeGeneratorPoint>();
 Play("frames 1");
 Assert.Equal(2,ExampleScene.Shown().Count(h=>h.policeman==false));
 }

 [Fact]
 public void PoliceKillsRaiseTheWantedLevelUntilItFallsBack()
 {
 Assert.Equal(0,Level("frames 1","kill Pedestrian_A","kill Pedestrian_A","kill Pedestrian_A","frames 1"));
 HumanType police=ExampleScene.Shown().Single(h=>h.policeman);
 Assert.False(police.killerBehaviour || police.GetComponent<MapMarker>().isActive);
 Assert.Equal(1,Level("kill Policeman","frames 1"));
 Assert.True(police.killerBehaviour && police.GetComponent<MapMarker>().isActive && SoundHandler.Singleton.policeSiren.isPlaying);
 Assert.True(Actors.GetThereIsPolice());
 // 300 frames at timescale 60 are 300 seconds.
 Assert.Equal(0,Level("timescale 60","frames 300"));
 Assert.False(police.killerBehaviour || police.GetComponent<MapMarker>().isActive || SoundHandler.Singleton.policeSiren.isPlaying);
 }

 [Fact]
 public void LevelThresholdsHoldInBetweenAndTheCounterIsClamped()
 {
 // One frame is one second from here on.
 Play("frames 1","timescale 60");
 Assert.Equal(new[]{2,3,3,2,1,0,1},new[]{
  Level("kill Policeman","kill Policeman","frames 1"), // 400 is not above 400
  Level("kill Policeman","frames 1"),
  Level("kill Policeman","frames 1"), // 798, clamped to 600
  Level("frames 250"), // 351; unclamped it would be 548
  Level("frames 250"), // 101 holds the level of 1
  Level("frames 80"), // 21
  Level("frames 100","kill Policeman","frames 1")}); // from 0, not from below it
 }

 [Fact]
 public void MoneyShowsTheNextPooledPickupAndTheFifthReusesTheFirst()
 {
 Play("frames 1","money 1 0 0","money 2 0 0","money 3 0 0","money 4 0 0","money 5 0 0");
 // The fifth pickup lands in the first pool slot, after the four before it filled every slot in
 // order.
 Assert.Equal(new[]{"(5,0,0)","(2,0,0)","(3,0,0)","(4,0,0)"},Pool("Money").Select(t=>t.position.ToString()));
 Assert.All(Pool("Money"),t=>Assert.True(t.gameObject.activeSelf));
 }

 [Fact]
 public void BloodShowsAPooledSplatOrANewObjectAndNothingWhenDisabled()
 {
 Play("frames 1","blood 1 0 2");
 Assert.Equal("(1,0,2)",Object.FindObjectsOfType<SimulatedBlood>().Single().transform.position.ToString());
 Actors.newBloodPrefab=new GameObject("Splat");
 Actors.newBloodPrefab.AddComponent<Rigidbody>();
 Play("blood 3 0 4");
 // The Splat prefab itself is an active object at the origin, so it is counted beside its clone at
 // (3,0,4).
 Assert.Equal(new[]{"(0,0,0)","(3,0,4)"},Object.FindObjectsOfType<Rigidbody>().Select(r=>r.transform.position.ToString()));
 MainDefines.BLOOD_ENABLED=false;
 Play("blood 5 0 6");
 Assert.Equal(2,Object.FindObjectsOfType<Rigidbody>().Length);
 Assert.Single(Object.FindObjectsOfType<SimulatedBlood>());
 }

 [Fact]
 public void SparkIsPlayedAtThePositionAlongTheNormalAndSkippedWithoutPrefab()
 {
 Play("frames 1","spark 1 2 3 0 0 1");
 ParticleSystem spark=Object.FindObjectsOfType<ParticleSystem>().Single();
 Assert.True(spark.isPlaying);
 Assert.Equal("(1,2,3)",spark.transform.position.ToString());
 // The spark's up axis follows the normal (0,0,1) to within 0.001.
 Assert.True(Vector3.Distance(new Vector3(0,0,1),spark.transform.up)<0.001f);
 Actors.sparkPrefab=null;
 Play("spark 4 5 6 0 1 0");
 Assert.Single(Object.FindObjectsOfType<ParticleSystem>());
 }

 [Fact]
 public void NearIsTrueOnlyBesideAShownLivingPedestrian()
 {
 Play("frames 1");
 Assert.False(Actors.GetHumanTypeNear(ExampleScene.Player.transform));
 Play("player 10 0","frames 1");
 Assert.True(Actors.GetHumanTypeNear(ExampleScene.Player.transform));
 ExampleScene.Shown().Single(h=>h.transform.position.x==10).Alive=false;
 Assert.False(Actors.GetHumanTypeNear(ExampleScene.Player.transform));
 }
}
