using UnityEngine;

namespace MelsaVex.VRSystem
{
/// <summary>
/// Plays the scene's sounds; here the police siren.
/// </summary>
public class SoundHandler : MonoBehaviour
{
 public static SoundHandler Singleton=null;

 public AudioSource policeSiren;

 void Awake()
 {
 Singleton=this;
 }

 public void SetPoliceSirenState(bool state)
 {
 if(state==true && policeSiren.isPlaying==false)
 {
 policeSiren.Play();
 }
 if(state==false && policeSiren.isPlaying==true)
 {
 policeSiren.Stop();
 }
 }
}
}
