/*
 * Each test feeds scripted command lines to Play and reads the main camera's yaw to check how
 * swipes, the gyroscope and 2D mode turn the view.
 */
using MelsaVex.VRSystem;
using UnityEngine;
using Xunit;

public class ViewControllerTests : SceneTest
{
 private static float Yaw(params string[] lines)
 {
 Play(lines);
 // Unity reports eulerAngles.y in 0 to 360, so a turn the other way reads near 360, hence the
 // gyroscope range 300 to 359.
 return Camera.main.transform.eulerAngles.y;
 }

 [Fact]
 public void RightHalfSwipeTurnsTheViewAndNotTheJoystick()
 {
 Assert.InRange(Yaw("frames 70","touch 1000 300 10 0","frames 30"),10,60);
 Assert.Equal(0,ExampleScene.Car.steer);
 }

 [Fact]
 public void LeftHalfSwipeLeavesTheViewToTheJoystick()
 {
 Assert.Equal(0,Yaw("frames 70","touch 200 300 10 0","frames 30"));
 }

 [Fact]
 public void GyroscopeTurnsTheViewAgainstTheRate()
 {
 Assert.InRange(Yaw("vr on","frames 70","gyro 0 1","frames 30"),300,359);
 }

 [Fact]
 public void A2DSceneTurnsTheViewToTheMainActorsAngle()
 {
 // The second Play continues this scene, so 110 to 150 is the 90-degree 2D angle plus the 10 to 60
 // a right-half swipe gives.
 Assert.InRange(Yaw("2d 90","frames 60"),89,91);
 // Back in 3D, swipes turn the view again.
 Assert.InRange(Yaw("2d off","touch 1000 300 10 0","frames 30"),110,150);
 }

 [Fact]
 public void APaused2DSceneKeepsAFiniteView()
 {
 Assert.True(float.IsFinite(Yaw("2d 90","frames 1","timescale 0","frames 10")));
 }

 [Fact]
 public void ClampAngleTakesTheRestOf360ThenClamps()
 {
 // 370 less 360 leaves 10, and -370 plus 360 leaves -10, both inside the limits.
 Assert.Equal(10,ViewController.ClampAngle(370,-360,360));
 Assert.Equal(-10,ViewController.ClampAngle(-370,-360,360));
 Assert.Equal(85,ViewController.ClampAngle(100,-85,85));
 }
}
