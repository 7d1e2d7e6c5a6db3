// Stand-in for the vehicle physics component from outside the project: it keeps the last accel,
// brake and steer given, and drives nothing.
using UnityEngine;

public class VehicleParent : MonoBehaviour
{
 public float accel,brake,steer;

 public void SetAccel(float value){accel=value;}
 public void SetBrake(float value){brake=value;}
 public void SetSteer(float value){steer=value;}
 public void SetEbrake(float value){}
 public void SetBoost(bool value){}
}
