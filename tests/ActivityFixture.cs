using System;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// An activity's scenes as the start registers them (Scenes.RegisterActivity), opened at its first
// scene and played through the start's commands (Commands), with frames between.
public abstract class ActivityFixture : IDisposable
{
    protected ActivityFixture() => Host.Reset();
    public void Dispose() => Host.Reset();

    protected static void Open(string scene)
    {
        Scenes.RegisterActivity(scene, 0);
        Host.LoadScene(scene);
        Host.Run(1f);
    }

    protected static void Click(string name, float seconds = 0.1f)
    {
        Assert.True(Commands.Click(name), name);
        Host.Run(seconds);
    }

    // A press on the label, a drag over one object and on to another, where it is let go.
    protected static void DragOver(string label, string over, string to)
    {
        GameObject g = Commands.Find(label);
        Camera camera = UnityEngine.Object.FindObjectOfType<MASCameraController>().GetComponent<Camera>();
        Vector3 At(string name) => camera.WorldToScreenPoint(Commands.Find(name).transform.position);
        Host.MouseDown(g, At(label));
        foreach (string name in new[] { over, over, to, to })
        {
            Host.Step();
            Host.MouseDrag(g, At(name));
        }
        Host.Step();
        Host.MouseUp(g, At(to));
    }

    protected static T Get<T>(string name) => Commands.Find(name).GetComponent<T>();
    protected static bool Shown(string name) => Commands.Find(name) != null;
    protected static void NoFaults() => NoFaults(m => false);
    // No exception and no error but those the activity's own code logs in ordinary play.
    protected static void NoFaults(Func<string, bool> logged) => Assert.DoesNotContain(Debug.Messages, m => m.StartsWith("Exception: ") || m.StartsWith("Error: ") && !logged(m));
}
