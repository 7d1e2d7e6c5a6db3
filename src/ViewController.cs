/*
 * Rotates this object toward a target yaw and pitch each frame through Slerp. In 2D scenes the yaw
 * is locked to the main actor's TargetRotation2D. In 3D it follows touch drags on the right half
 * of the screen or, in VR, the gyro, relative to a base yaw taken from the main camera. Start must
 * run first, because it stores the 3D yaw limits that Update puts back after leaving 2D.
 */
using UnityEngine;

namespace MelsaVex.VRSystem
{
public class ViewController : MonoBehaviour
{

	public float sensitivity = 2f;
	public float minimumX = -360f;
	public float maximumX = 360f;

	
	public float minimumY = -85f;
	public float maximumY = 85f;

	public float rotationX = 0f;
	private float rotationY = 0f;
	private float minimumX3D;
	private float maximumX3D;
	
	/// <summary>
	/// Base rotation for 3D mode. When a main camera exists, Start replaces it with that camera's
	/// yaw alone.
	/// </summary>
	private Quaternion originalRotation;
	private Transform myTransform;
	
    private float sensitivityAmt=4f;
	
	 // Use this for initialization
     void Start () 
     { 
     if(GetComponent<Rigidbody>()) 
     {		
		  // Keeps physics from rotating the body, so only this script turns it.
		  GetComponent<Rigidbody>().freezeRotation = true;
     }

     myTransform=transform;

     originalRotation = myTransform.localRotation;
       
	 if(Camera.main)
     {
      Vector3 newOriginalRotation=new Vector3(0,Camera.main.transform.eulerAngles.y,0);
      originalRotation.eulerAngles=newOriginalRotation;
     }
   
     sensitivityAmt=sensitivity;
     minimumX3D=minimumX;
     maximumX3D=maximumX;
     }

	// Update is called once per frame
	void Update () 
	{
     if(TotalHandler.Singleton)
     {
      if(TotalHandler.Singleton.MainActor)
      {
       // In 2D both limits are set to the target angle; back in 3D the kept limits are put back.
       if(TotalHandler.Singleton.sceneIn2D==true)
	   {
	    minimumX=TotalHandler.Singleton.MainActor.TargetRotation2D;
	    maximumX=TotalHandler.Singleton.MainActor.TargetRotation2D;
		rotationX=TotalHandler.Singleton.MainActor.TargetRotation2D;
		Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
		
		// Dividing by timeScale keeps the Slerp speed unchanged in slow motion; while paused
		// (timeScale 0) the view is left as it is, as in 3D.
		if(Time.timeScale>0)
		{
		myTransform.rotation =Quaternion.Slerp(myTransform.rotation,xQuaternion * yQuaternion,MainDefines.MOUSE_LOOK_SMOOTH_SPEED*Time.smoothDeltaTime*60/Time.timeScale);
		}

	   }
	   else if(Time.timeSinceLevelLoad>1)
	   {
	   // 3D input is ignored for the first second after a level loads and while paused.
	   if(Time.timeScale>0)
	   {
		 if(GeneralConfig.VR_ENABLED==false)
		 {
		 int i=0;
		 while (i < Input.touchCount) 
		 {
			if(Input.GetTouch(i).phase == TouchPhase.Moved && Input.touchCount>0)
			{
				// Only drags on the right half of the screen turn the view. The move is scaled by
				// timeScale, so slow motion turns it less.
				if(Input.GetTouch(i).position.x>(Screen.width/2))
				{
				Touch touch = Input.GetTouch(i);
				rotationX=rotationX+MainDefines.MOUSE_LOOK_SPEED*touch.deltaPosition.x*sensitivityAmt*Time.timeScale;
				}
			}
			++i;
		 }
		 }
		 
		 if(GeneralConfig.VR_ENABLED==true)
		 {
		 // In VR, the gyro's rotation rate around y turns the view against the sign of that rate.
		 rotationX=rotationX-4*MainDefines.MOUSE_LOOK_SPEED*Input.gyro.rotationRateUnbiased.y;
		 }
		
		
		minimumX=minimumX3D;
		maximumX=maximumX3D;
		rotationX=ClampAngle(rotationX, minimumX, maximumX);
		rotationY=ClampAngle(rotationY, minimumY, maximumY);
		
		Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
		
		// At 60 fps, smoothDeltaTime*60 is about 1, so each frame covers the fraction
		// MOUSE_LOOK_SMOOTH_SPEED of the remaining way to the target.
		myTransform.rotation =Quaternion.Slerp(myTransform.rotation, originalRotation * xQuaternion * yQuaternion,MainDefines.MOUSE_LOOK_SMOOTH_SPEED*Time.smoothDeltaTime*60/Time.timeScale);
		}
		}
		}
		}

	}
	
	
/// <summary>
/// Wraps the angle with the C# remainder, which keeps its sign, then clamps it. For example, 370
/// becomes 10, and -450 becomes -90, which the default pitch limits clamp to -85.
/// </summary>
public static float ClampAngle(float angle, float min, float max) 
{
    angle = angle % 360;

    if ((angle >= -360f) && (angle <= 360f)) 
		{
		if (angle < -360f) 
			{
			  angle += 360f;
			}
			
		if (angle > 360f) 
		  {
			angle -= 360f;
		  }
	 }
	return Mathf.Clamp (angle, min, max);
}

}
}
