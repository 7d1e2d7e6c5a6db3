/*
 * Turns player input into drive commands for the VehicleParent on the same object every physics
 * step. FixedUpdate resets the acceleration, brake and both steering values. Once the scene is
 * loaded, it fills them from the device gyro in VR, or from on-screen buttons, a virtual axis and
 * NewJoystick otherwise. It forces a full stop while the player's HumanType is dead. It then sends
 * accel, brake and steer to VehicleParent, and on every step sends a zero handbrake and no boost.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace MelsaVex.VRSystem
{
public class VehicleInputCatcher : MonoBehaviour 
{
	public bool automaticAcceleration;

	
	private float accelerate;
	private float brake;
	private float toLeft;
	private float toRight;
	private VehicleParent vp;
	private CarType carType;
	
	
	// Use this for initialization
	void Start () 
	{
	 vp=GetComponent<VehicleParent>();
	 carType=GetComponent<CarType>();
	}
	
	
	/// <summary>
	/// Only sets full left or full right from the sign of the joystick's x. It runs after the
	/// button checks, so it can add a direction but never clear one.
	/// </summary>
	private void CatchNewJoystickActions()
	{
		if(NewJoystick.Singleton)
		{
			if(NewJoystick.Singleton.JoystickInput.x<0)
			{
             toLeft=-1;
			}
			 if(NewJoystick.Singleton.JoystickInput.x>0)
			{
             toRight=1;
			}
							
		}		
	}


	void FixedUpdate () 
	{			
		accelerate=0;
		brake=0;
		toLeft=0;
		toRight=0;
		

            if(SystemLoader.SCENE_LOADED==true)
				{
				
				if(GeneralConfig.VR_ENABLED==true)
				{ 
				    if(automaticAcceleration==true)
					{
						accelerate=MainDefines.VR_MAX_CAR_SPEED;
					}
					else
					{
					 // Tilt dead zone: gravity.z between -0.25 and 0.25 does nothing. A z of -0.6
					 // gives accelerate 0.6 and a z of 0.4 gives brake 0.4, each capped at
					 // VR_MAX_CAR_SPEED.
					 if(Input.gyro.gravity.z<-0.25f)
					{
					accelerate=-Input.gyro.gravity.z;
					}
					 if(accelerate>MainDefines.VR_MAX_CAR_SPEED){accelerate=MainDefines.VR_MAX_CAR_SPEED;}
					 if(accelerate<=0){accelerate=0;}
				     if(Input.gyro.gravity.z>0.25f)
					{
					 brake=Input.gyro.gravity.z;
					}
					 if(brake>MainDefines.VR_MAX_CAR_SPEED){brake=MainDefines.VR_MAX_CAR_SPEED;}
					 if(brake<=0){brake=0;} 
					}
					
					// The steering direction flips while braking. Both values take the same gyro
					// term: a term of -0.3 steers -0.3 through toLeft, while a term of 2 leaves
					// toLeft positive and clamps toRight to 1.
					int sign=-1;
					if(brake>0){sign=1;}
				    toLeft=toLeft+sign*4*MainDefines.MOUSE_LOOK_SPEED*(Input.gyro.rotationRateUnbiased.y);
				    toRight=toRight+sign*4*MainDefines.MOUSE_LOOK_SPEED*(Input.gyro.rotationRateUnbiased.y);
				    if(toLeft<=-1)
				    {
						toLeft=-1;
					}
					
					if(toRight>=1)
					{
						toRight=1;
					}
				 }
				 else
				 {				
			    if(CrossPlatformInputManager.GetButton("AccelerationButton"))
				 {
                  accelerate=1;
				 }
				
			    if(CrossPlatformInputManager.GetButton("BrakeButton"))
				 {
                  brake=1;
				 }
				 	
				 if(CrossPlatformInputManager.GetAxis("Joystick_Horizontal")<-0.01f)
				 {
                  toLeft=-1;
				 }
				 else if(CrossPlatformInputManager.GetButton("LeftButton"))
				{
                  toLeft=-1;
				}
				 else if(CrossPlatformInputManager.GetButton("Actor2DLeftButton"))
				{
                  toLeft=-1;
				}
				 else if(CrossPlatformInputManager.GetButton("Actor2DLeftRunButton"))
				{
                  toLeft=-1;
				}
				
				 if(CrossPlatformInputManager.GetAxis("Joystick_Horizontal")>0.01f)
				 {
                  toRight=1;
				 }
				else if(CrossPlatformInputManager.GetButton("RightButton"))
				{
                  toRight=1;
				}
				else if(CrossPlatformInputManager.GetButton("Actor2DRightButton"))
				{
                  toRight=1;
				}
				 else if(CrossPlatformInputManager.GetButton("Actor2DRightRunButton"))
				{
                  toRight=1;
				}
				
				
				CatchNewJoystickActions();

				}
				
				}
				
			
				
				// Checked even before the scene is loaded. A dead player gets full brake and no
				// steering.
				if(HumanType.Singleton)
				{
				if(HumanType.Singleton.Alive==false)
				{
                accelerate=0;
				brake=1;
				toLeft=0;
				toRight=0;
				}
				}
			

		if(accelerate>0)
		{
			vp.SetAccel(accelerate);
		}
		else
		{
		  vp.SetAccel(0);
		}
		
		if(brake>0)
		{
			vp.SetBrake(brake);
		}
		else
		{
			vp.SetBrake(0);
		}
		
		// Left wins when both are set; for example, pressing the left and right buttons together
		// steers -1.
		if(toLeft<0)
		{
			vp.SetSteer(toLeft);
		}		
		else if(toRight>0)
		{
			vp.SetSteer(toRight);
		}
		else
		{
			vp.SetSteer(0);
		}
		
		vp.SetEbrake(0);
		
		vp.SetBoost(false);

		

	}
}
}
