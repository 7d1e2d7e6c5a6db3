/*
 * Checks that after one played frame the rifle finds its shoot origin nested under Barrel, while a
 * bare new pistol object has none.
 */
using MelsaVex.VRSystem;
using UnityEngine;
using Xunit;

public class WeaponTypeTests : SceneTest
{
 [Fact]
 public void ShootOriginIsTheNestedChildAfterTheFirstFrameAndNullWithoutOne()
 {
 WeaponType pistol=new GameObject("Pistol").AddComponent<WeaponType>();
 Play("frames 1");
 Assert.Equal("Barrel/ShootOrigin",ExampleScene.Rifle.GetShootOrigin().parent.name+"/"+ExampleScene.Rifle.GetShootOrigin().name);
 Assert.Null(pistol.GetShootOrigin());
 }
}
