/*
 * Exercises the launcher's splash and camera scripts on scenes declared directly on the Host, with
 * each test starting from a reset Host.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The launcher's own jobs, each through its scripts on scenes built with the stand-in's host.
public class GestorTests
{
    public GestorTests() => Host.Reset();

    [Fact]
    public void G01_SplashLoadsTheLauncherAfterOneSecond()
    {
        GameObject panel = null;
        Host.AddScene("sc_Splash", () =>
        {
            panel = new GameObject("PanelCarga");
            // Host.Set fills the loader's panelCarga field with the panel while the scene is being
            // built.
            Host.Set(new GameObject("Loader").AddComponent<LoadScene>(), "panelCarga", panel);
        });
        Host.AddScene("sc_Gestor", () => new GameObject("ManagerGestor"));
        Host.SetBuildOrder("sc_Splash", "sc_Gestor");
        Host.LoadScene("sc_Splash");

        // The splash is still loaded at 0.9 s. By 1.1 s sc_Gestor has replaced it, the panel
        // object has survived the change and the loader has been destroyed.
        Host.Run(0.9f);
        Assert.Equal(new[] { "sc_Splash" }, Host.LoadedScenes);
        Host.Run(0.2f);
        Assert.Equal(new[] { "sc_Gestor" }, Host.LoadedScenes);
        Assert.NotNull(GameObject.Find("ManagerGestor"));
        Assert.True(panel);
        Assert.Null(GameObject.Find("Loader"));
    }

    /// <summary>
    /// 1024×768 is narrower than 16:9, so the height becomes (4/3)/(16/9) = 0.75 with 0.125 bars.
    /// 2520×1080 (7:3) is wider, so the width becomes (16/9)/(7/3) ≈ 0.762 with x ≈ 0.119.
    /// </summary>
    [Theory]
    [InlineData(1024, 768, 0f, 0.125f, 1f, 0.75f)]
    [InlineData(2520, 1080, 0.119f, 0f, 0.762f, 1f)]
    public void G16_CameraKeepsSixteenByNine(int width, int height, float x, float y, float w, float h)
    {
        Camera camera = null;
        Host.AddScene("sc_Gestor", () =>
        {
            camera = new GameObject("Main Camera").AddComponent<Camera>();
            camera.gameObject.AddComponent<SetearCamaraAspectRatio>();
        });
        Host.SetScreen(width, height);
        Host.LoadScene("sc_Gestor");
        // One frame lets the camera script apply its rect.
        Host.Step();

        Assert.Equal(x, camera.rect.x, 3);
        Assert.Equal(y, camera.rect.y, 3);
        Assert.Equal(w, camera.rect.width, 3);
        Assert.Equal(h, camera.rect.height, 3);
    }
}
