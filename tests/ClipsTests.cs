/*
 * Checks two video screens. The first is an activity's clip viewer, opened from the library after
 * the activity is installed from the served catalog; the second is the standalone test video scene
 * built from a registered resource. Both tests click buttons through Host and advance simulated
 * time. After each step they check the VideoPlayer's url, time and playing state, plus the counter
 * text and which buttons are interactable.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

// The launcher's clip viewer and test video screen, through their scripts joined as the start
// joins them (Scenes): the clips installed from the catalog server stand-in, the activity opened
// from the library.
public class ClipsTests : LauncherFixture
{
    [Fact]
    public void G13_ActivityClipsPlayThrough()
    {
        Installed(Serve(Sample), "MEDIA_MAS1");
        Scenes.RegisterActivity("MEDIA_MAS1_MainMenu", 2);
        // The library is opened from the launcher's own button, so the real path to the activity
        // is exercised.
        Assert.True(Host.Click(GameObject.Find("BtnBiblioteca")));
        Host.Run(1f);
        var library = UnityEngine.Object.FindObjectOfType<MAS_DespliegueCompleto>();
        var card = library.recuadros.Select(r => r.GetComponent<RecuadroMASController>()).Single(c => c.codigo == "MEDIA_MAS1");
        Assert.True(Host.Click(card.btnActualizar));   // "Ejecutar": sc_MAS, then the activity's scene
        Host.Run(1.5f);
        // The activity's scene loads after sc_MAS, and both stay loaded.
        Assert.Equal(new[] { "sc_MAS", "MEDIA_MAS1_MainMenu" }, Host.LoadedScenes);
        var player = GameObject.Find("VideoPlayer").GetComponent<VideoPlayer>();
        var counter = GameObject.Find("txt_contador_clipActual").GetComponent<TextMeshProUGUI>();
        var carga = GameObject.Find("Canvas_Carga");
        Button play = GameObject.Find("BtnPlay").GetComponent<Button>(), next = GameObject.Find("BtnSiguiente").GetComponent<Button>(),
            previous = GameObject.Find("BtnAnterior").GetComponent<Button>();
        string Clip(int i) => "file://" + data + "/Resources/MEDIA_MAS1/Clip_" + i + ".webm";

        // 3.5 seconds covers the load screen and preparing the first clip.
        Host.Run(3.5f);
        Assert.Equal("1/2", counter.text);
        Assert.Equal(Clip(0), player.url);
        Assert.True(File.Exists(new Uri(player.url).LocalPath));
        Assert.True(player.isPrepared);
        Assert.False(carga.activeSelf);
        // A prepared clip does not start playing on its own.
        Assert.False(player.isPlaying);

        Assert.True(Host.Click(play));
        Host.Run(1f);
        Assert.True(player.isPlaying);
        double time = player.time;
        Assert.True(Host.Click(play));
        Host.Run(0.5f);
        Assert.False(player.isPlaying);
        // After a pause the time may only drift by up to 0.2 seconds past where it stood.
        Assert.InRange(player.time, time, time + 0.2);

        Assert.True(Host.Click(next));
        // While the next clip loads, all three buttons are blocked and a click on play is refused.
        Assert.False(next.interactable || play.interactable || previous.interactable);
        Assert.False(Host.Click(play));
        Host.Run(1.5f);
        Assert.Equal("2/2", counter.text);
        Assert.Equal(Clip(1), player.url);
        Assert.True(next.interactable && play.interactable && previous.interactable);

        Assert.True(Host.Click(play));       // plays to its end, where it stops
        // Running half a second past the clip's length makes sure playback reached the end.
        Host.Run((float)Host.VideoLength + 0.5f);
        Assert.False(player.isPlaying);
        Assert.True(player.time > Host.VideoLength - 0.5);
        // After the clip ends, the play icon is back and the pause icon is gone.
        Assert.True(GameObject.Find("ImgPlay") && !GameObject.Find("ImgPausa"));
        // When the clip is not at its start, the first press of previous rewinds it instead of
        // changing clips.
        Assert.True(Host.Click(previous));   // first press: back to the clip's start
        Host.Run(1.5f);
        Assert.Equal("2/2", counter.text);
        Assert.True(player.time < 1);
        Assert.False(player.isPlaying);
        Assert.True(Host.Click(previous));   // second press: the clip before
        Host.Run(1.5f);
        Assert.Equal("1/2", counter.text);
        Assert.Equal(Clip(0), player.url);
        // Any logged message starting with "Exception" fails the test.
        Assert.Empty(Debug.Messages.FindAll(m => m.StartsWith("Exception")));
    }

    [Fact]
    public void G15_TestVideoPreparesPlaysAndPauses()
    {
        // The clip is given a length so that playback time has room to advance.
        var clip = new VideoClip { name = "IMMCOK", length = 12 };
        Host.AddResource("AnimationTest/IMMCOK", clip);
        Host.AddScene("sc_TestVideo", () => Scenes.BuildTestVideo());
        Host.LoadScene("sc_TestVideo");
        var player = GameObject.Find("VideoPlayer").GetComponent<VideoPlayer>();
        var cargando = GameObject.Find("Text_cargando");

        // A single Step runs one frame, which is before the clip is prepared, so the loading text
        // is still up.
        Host.Step();
        Assert.True(cargando.activeSelf);
        Host.Run(0.5f);
        Assert.Same(clip, player.clip);
        Assert.True(player.isPrepared);
        Assert.False(cargando.activeSelf);

        Assert.True(Host.Click(GameObject.Find("BtnPlay")));
        Host.Run(1f);
        Assert.True(player.isPlaying);
        // One simulated second of playing should put the time at about 1, within a tenth of a
        // second.
        Assert.InRange(player.time, 0.9, 1.1);
        Assert.True(Host.Click(GameObject.Find("BtnPausa")));
        Host.Run(1f);
        Assert.False(player.isPlaying);
        // Pausing freezes time at the same value it had while playing.
        Assert.InRange(player.time, 0.9, 1.1);
    }
}
