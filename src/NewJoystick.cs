using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// The on-screen joystick on the left half of the screen: a touch there gives its offset from where it
/// began, scaled to -1..1 by radius (in pixels).
/// </summary>
public class NewJoystick : MonoBehaviour
{
 public static NewJoystick Singleton=null;

 public float radius=100;

 public Vector2 JoystickInput;

 private Vector2 beginPosition;

 void Awake()
 {
 Singleton=this;
 }

 void Update()
 {
 JoystickInput=new Vector2(0,0);
 for(int i=0;i<Input.touchCount;i++)
 {
 Touch touch=Input.GetTouch(i);
 if(touch.position.x<(Screen.width/2))
 {
  if(touch.phase==TouchPhase.Began)
  {
  beginPosition=touch.position;
  }
  JoystickInput.x=Mathf.Clamp((touch.position.x-beginPosition.x)/radius,-1,1);
  JoystickInput.y=Mathf.Clamp((touch.position.y-beginPosition.y)/radius,-1,1);
 }
 }
 }
}
}
