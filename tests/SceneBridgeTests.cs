/*
 * Checks the bridge scripts that start the launcher: one asks for the AutoUpdate level, and the
 * others add scripts to their object by name, from SceneData.assembly when set or else from the
 * running process.
 */
using UnityEngine;
using Xunit;

// Scripts that a code update would bring, named as the bridges ask for them.
public class AutoUpdate : MonoBehaviour { }
public class UpdateApk : MonoBehaviour { }
public class UpdateResourceToSD : MonoBehaviour { }
public class OutLog : MonoBehaviour { }

public class SceneBridgeTests : SceneTest
{
    [Fact]
    public void StartAsksForTheAutoUpdateLevel()
    {
        new GameObject().AddComponent<codeUpdateTest>();
        Player.Frame();
        Assert.Equal("AutoUpdate", Application.loadedLevelName);
    }

    [Fact]
    public void BridgeAddsScriptsFromTheLoadedAssembly()
    {
        // Points the lookup at this test assembly, which holds the empty classes above.
        SceneData.assembly = typeof(AutoUpdate).Assembly;
        GameObject root = new GameObject();
        root.AddComponent<autoUpdateDll>();
        Player.Frame();
        Assert.NotNull(root.GetComponent<AutoUpdate>());
        Assert.NotNull(root.GetComponent<UpdateApk>());
        Assert.NotNull(root.GetComponent<UpdateResourceToSD>());
    }

    [Fact]
    public void BridgeWithoutAssemblyFindsScriptsInProcessAndLogsMissingOnes()
    {
        GameObject root = new GameObject();
        root.AddComponent<GameMainDll>();
        Player.Frame();
        // No LoginAinmation2 class exists, so it is only logged, while the other scripts are still
        // added.
        Assert.Contains("SceneBaseDll.addScript type is null : LoginAinmation2", logs);
        Assert.NotNull(root.GetComponent<OutLog>());
    }
}
