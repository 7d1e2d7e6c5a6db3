// Stand-in for Unity's standard assets cross-platform input: virtual buttons and axes that the
// on-screen controls (here the example or a test) set by name.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
public static class CrossPlatformInputManager
{
 private static readonly HashSet<string> buttons=new HashSet<string>();
 private static readonly Dictionary<string,float> axes=new Dictionary<string,float>();

 public static bool GetButton(string name){return buttons.Contains(name);}
 public static float GetAxis(string name){return axes.TryGetValue(name,out float value) ? value : 0;}
 public static void SetButtonDown(string name){buttons.Add(name);}
 public static void SetButtonUp(string name){buttons.Remove(name);}
 public static void SetAxis(string name,float value){axes[name]=value;}
 internal static void Clear(){buttons.Clear(); axes.Clear();}
}
}
