using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Xunit;

// How an activity moves between its scenes and fits its camera inside the launcher's sc_MAS.
public class SceneTests
{
    public SceneTests() => Host.Reset();

    // One scene of an activity as the launcher opens it: its VerificadorNivel, SceneManager, cleaner
    // and camera.
    static void Activity(string scene)
    {
        // Host.Set writes lvlActual, the scene name that the activity's VerificadorNivel reports.
        Host.Set(new GameObject("VerificadorNivel").AddComponent<VerificarNivel>(), "lvlActual", scene);
        new GameObject("SceneManager").AddComponent<ChangeScene>();
        new GameObject("Cleaner").AddComponent<ScenesCleaner>();
        new GameObject("MAS_camera", typeof(Camera)).AddComponent<MASCameraController>();
    }

    static void Launcher()
    {
        Host.AddScene("sc_MAS", () =>
        {
            var camera = new GameObject("Main Camera", typeof(Camera));
            // Full screen copies this launcher camera rect, as G11 shows.
            camera.GetComponent<Camera>().rect = new Rect(0.1f, 0f, 0.9f, 1f);
            camera.AddComponent<GestorCameraMASController>();
        });
        Host.AddScene("ACT_Menu", () => Activity("ACT_Menu"));
        Host.AddScene("ACT_Level", () => Activity("ACT_Level"));
        Host.LoadScene("sc_MAS");
        Host.LoadScene("ACT_Menu", LoadSceneMode.Additive);
        // One step lets the new scenes' objects start before a test acts on them.
        Host.Step();
    }

    static void AssertView(float x, float y, float width, float height)
    {
        Rect rect = GameObject.Find("MAS_camera").GetComponent<Camera>().rect;
        // Rect values are floats, so each one is compared within 1e-4.
        Assert.Equal(new[] { x, y, width, height }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => System.Math.Abs(a - b) < 1e-4);
    }

    [Fact]
    public void G12_ChangeSceneKeepsTheNewSceneBesideScMAS()
    {
        Launcher();
        GameObject.Find("SceneManager").GetComponent<ChangeScene>().changeSceneString("ACT_Level");
        Host.Run(0.2f);

        // sc_MAS stays loaded while ACT_Menu is swapped for ACT_Level.
        Assert.Equal(new[] { "sc_MAS", "ACT_Level" }, Host.LoadedScenes);
        Assert.Equal("ACT_Level", GameObject.Find("VerificadorNivel").GetComponent<VerificarNivel>().lvlActual);
        // Only one VerificarNivel remains, so the menu's copy was unloaded together with its
        // scene.
        Assert.Single(Object.FindObjectsOfType<VerificarNivel>());
    }

    [Fact]
    public void ChangeSceneOutsideTheLauncherReplacesTheScene()
    {
        Host.AddScene("ACT_Menu", () => new GameObject("SceneManager").AddComponent<ChangeScene>());
        Host.AddScene("ACT_Level", () => new GameObject("Level"));
        Host.LoadScene("ACT_Menu");
        Host.Step();
        GameObject.Find("SceneManager").GetComponent<ChangeScene>().changeSceneString("ACT_Level");
        Host.Step();

        // Without sc_MAS the change loads in single mode, and the menu scene is gone.
        Assert.Equal(new[] { "ACT_Level" }, Host.LoadedScenes);
    }

    [Fact]
    public void G11_FullScreenSwitchesTheCameraAndIsKeptForTheNextScene()
    {
        Launcher();
        // In windowed mode the activity camera sits in the smaller view inside the launcher.
        AssertView(0.265f, 0.14f, 0.72f, 0.8f);

        GameObject.Find("MAS_camera").GetComponent<MASCameraController>().changueScreen();
        AssertView(0.1f, 0f, 0.9f, 1f);
        Assert.True(Screen.fullScreen);

        GameObject.Find("SceneManager").GetComponent<ChangeScene>().changeSceneString("ACT_Level");
        Host.Run(0.2f);
        // The full-screen view carries over into ACT_Level.
        AssertView(0.1f, 0f, 0.9f, 1f);

        GameObject.Find("MAS_camera").GetComponent<MASCameraController>().setScreen(false);
        AssertView(0.265f, 0.14f, 0.72f, 0.8f);
        // Leaving full screen also stores false in the new scene's VerificarNivel.
        Assert.False(GameObject.Find("VerificadorNivel").GetComponent<VerificarNivel>().EstadoScreenSaved);
    }
}
