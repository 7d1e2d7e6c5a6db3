using MelsaVex.VRSystem;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// Each test starts on a new example scene, with the settings at their defaults, and feeds it the
/// example's commands.
/// </summary>
public abstract class SceneTest
{
 protected SceneTest()
 {
 GeneralConfig.VR_ENABLED=false;
 MainDefines.BLOOD_ENABLED=true;
 ExampleScene.Build();
 }

 protected static void Play(params string[] lines)
 {
 foreach(string line in lines)
 {
 string output=ExampleScene.Run(line);
 Assert.True(output==null || output.StartsWith("frame"),output);
 }
 }
}
