using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// The helpers several activities share (instructions panel, monkey echoes, monkey voice), each
// through its script on a scene built with the stand-in's host.
public class SharedHelpersTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts on a reset host.
    /// </summary>
    public SharedHelpersTests() => Host.Reset();

    [Fact]
    public void ControllerMainMenu_InstructionsPanelClosesAfterHiding()
    {
        GameObject panel = null;
        Button open = null, close = null;
        Animator anim = null;
        Host.AddScene("sc_MainMenu", () =>
        {
            var menu = new GameObject("ControllerMainMenu").AddComponent<ControllerMainMenu>();
            panel = new GameObject("PanelInstrucciones");
            anim = new GameObject("ImagenInstruccion").AddComponent<Animator>();
            anim.transform.SetParent(panel.transform);
            var text = new GameObject("TextoInstruccion").AddComponent<Text>();
            text.transform.SetParent(anim.transform);
            close = new GameObject("BtnCerrar").AddComponent<Button>();
            close.transform.SetParent(anim.transform);
            // The panel starts inactive, so the open click has something to show.
            panel.SetActive(false);
            open = new GameObject("BtnInfo1").AddComponent<Button>();
            Host.Set(menu, "canvasCarga", new GameObject("CanvasCarga"));
            Host.Set(menu, "panelInstrucciones", panel);
            Host.Set(menu, "botonesInformacion", new[] { open });
            Host.Set(menu, "textosInformacion", text);
            Host.Set(menu, "animImagenInstruccion", anim);
            Host.OnClick(open, menu, "BtnSetearInstruccion", 1);
            Host.OnClick(close, menu, "EsconderInstruccion");
        });
        Host.LoadScene("sc_MainMenu");
        Host.Step();

        Assert.True(Host.Click(open));
        Assert.True(panel.activeSelf);
        Assert.True(Host.Click(close));
        // Opening fires mostrar and closing fires esconder, in that order.
        Assert.Equal(new[] { "mostrar", "esconder" }, anim.triggers);
        Host.Run(0.4f);
        Assert.True(panel.activeSelf);
        // The panel is still open at 0.4 seconds and closed by 0.6, so it is switched off some
        // time between the two.
        Host.Run(0.2f);
        Assert.False(panel.activeSelf);
    }

    // Counts how often the object it sits on is switched on.
    class SwitchedOn : MonoBehaviour
    {
        public int times;
        void OnEnable() => times++;
    }

    [Fact]
    public void SonidosManager_EachEchoSwitchedOnOncePerCycle()
    {
        SwitchedOn echo = null, echo2 = null;
        Host.AddScene("sc_Mono", () =>
        {
            echo = new GameObject("SonidoMonoEcho").AddComponent<SwitchedOn>();
            echo2 = new GameObject("SonidoMonoEcho2").AddComponent<SwitchedOn>();
            var sonidos = new GameObject("SonidosManager").AddComponent<SonidosManager>();
            Host.Set(sonidos, "sonidoMonoEcho", echo.gameObject);
            Host.Set(sonidos, "sonidoMonoEcho2", echo2.gameObject);
        });
        Host.LoadScene("sc_Mono");
        Host.Step();
        // Adding SwitchedOn to an active object already runs OnEnable, so the counts are taken
        // after loading and only the difference is checked.
        int before = echo.times, before2 = echo2.times;

        // In 15.5 seconds of play each echo is switched on exactly once.
        Host.Run(15.5f);
        Assert.Equal(1, echo.times - before);
        Assert.Equal(1, echo2.times - before2);
    }

    [Fact]
    public void MonoHablandoManager_PlayClipAudipUnoPlaysTheFirstClip()
    {
        AudioSource source = null;
        MonoHablandoManager mono = null;
        var uno = new AudioClip { name = "MonoHabla1" };
        Host.AddScene("sc_Mono", () =>
        {
            // The AudioSource sits on the same object as MonoHablandoManager, and the test expects
            // the clip to play through it.
            var g = new GameObject("Mono", typeof(AudioSource));
            source = g.GetComponent<AudioSource>();
            mono = g.AddComponent<MonoHablandoManager>();
            Host.Set(mono, "clipsParaUsar", new[] { uno, new AudioClip { name = "MonoHabla2" } });
        });
        Host.LoadScene("sc_Mono");
        Host.Step();

        mono.PlayClipAudipUno(); // an animation event of the monkey's clip
        Assert.True(source.isPlaying);
        // The first entry of clipsParaUsar is the one played.
        Assert.Same(uno, source.clip);
    }
}
