/*
 * Checks how VehicleInputCatcher turns virtual buttons, on-screen joystick touches and phone tilt
 * into the accel, brake and steer that the car keeps. Car plays commands, then reads those three
 * values; "gyro a b" sets gravity z to a and rotation rate y to b.
 */
using Xunit;

public class VehicleInputCatcherTests : SceneTest
{
 private static (float,float,float) Car(params string[] lines)
 {
 Play(lines);
 return (ExampleScene.Car.accel,ExampleScene.Car.brake,ExampleScene.Car.steer);
 }

 [Fact]
 public void TouchButtonsAndTheOnScreenJoystickDriveAndLeftWins()
 {
 Assert.Equal((1f,1f,-1f),Car("press AccelerationButton","press BrakeButton","press LeftButton","press RightButton","frames 1"));
 Assert.Equal((0f,0f,0f),Car("release AccelerationButton","release BrakeButton","release LeftButton","release RightButton","frames 1"));
 // At x 200 the finger is on the left half of the 1280 screen, and it moves 6 pixels right each
 // frame.
 Assert.Equal((0f,0f,1f),Car("touch 200 400 6 0","frames 10"));
 }

 [Fact]
 public void PhoneTiltAcceleratesAndBrakesAndAutomaticAccelerationIgnoresIt()
 {
 Assert.Equal((0.6f,0f,0f),Car("vr on","gyro -0.6 0","frames 1"));
 Assert.Equal((0.8f,0f,0f),Car("auto on","gyro 0.5 0","frames 1"));
 }

 [Fact]
 public void TiltHasADeadZoneAndACap()
 {
 Assert.Equal((0f,0f,0f),Car("vr on","gyro -0.1 0","frames 1"));
 Assert.Equal((0f,0f,0f),Car("gyro 0.2 0","frames 1"));
 Assert.Equal((0.8f,0f,0f),Car("gyro -0.95 0","frames 1"));
 Assert.Equal((0f,0.8f,0f),Car("gyro 0.95 0","frames 1"));
 }

 [Fact]
 public void GyroSteeringFlipsItsSignWhileBraking()
 {
 Assert.Equal((0.6f,0f,-0.4f),Car("vr on","gyro -0.6 1","frames 1"));
 Assert.Equal((0f,0.5f,0.4f),Car("gyro 0.5 1","frames 1"));
 }

 [Fact]
 public void ADeadMainActorBrakesWhateverIsHeld()
 {
 Assert.Equal((0f,1f,0f),Car("press AccelerationButton","press LeftButton","die","frames 1"));
 }
}
