using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The launcher's clip viewer (ClipsLoader, VideoController) and the test video screen
/// (TestVideoController), built with the object names and fields those scripts look up.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The viewer of the open activity's clips, made in the scene being built (the host scene
    /// sc_MAS). ClipsLoader takes the activity from ManagerGestor and its clips Clip_0 to
    /// Clip_(numeroDeClips-1) .webm from the data folder's Resources/(codigo)/. Returns its root.
    /// </summary>
    public static GameObject BuildClipViewer(int numeroDeClips)
    {
        var root = new GameObject("Clips");
        var video = Child(root, "VideoPlayer", typeof(VideoPlayer), typeof(VideoController)).GetComponent<VideoController>();
        Host.Set(Child(root, "ClipsLoader").AddComponent<ClipsLoader>(), "numeroDeClipsPorCargar", numeroDeClips);
        Child(root, "SonidosAnimVideo", typeof(SonidoClickController));

        // VideoController takes the play and pause pictures from Canvas_animacion's first child.
        var canvas = Child(root, "Canvas_animacion", typeof(Canvas));
        var play = Child(canvas, "BtnPlay", typeof(Button));
        Child(play, "ImgPlay", typeof(Image));
        Child(play, "ImgPausa", typeof(Image));
        var anterior = Child(canvas, "BtnAnterior", typeof(Button));
        var siguiente = Child(canvas, "BtnSiguiente", typeof(Button));
        Child(canvas, "txt_contador_clipActual", typeof(TextMeshProUGUI));
        var carga = Child(root, "Canvas_Carga", typeof(Canvas));
        Child(carga, "TxtCargando", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>().text = "Cargando...";

        Host.Set(video, "botones", new[] { anterior, play, siguiente });
        Host.Set(video, "btnPlay", play);
        Host.Set(video, "canvasCargando", carga);
        Host.OnClick(play.GetComponent<Button>(), video, "PlayVideo");
        Host.OnClick(anterior.GetComponent<Button>(), video, "ClipAnterior");
        Host.OnClick(siguiente.GetComponent<Button>(), video, "SiguienteClip");
        return root;
    }

    /// <summary>
    /// The test video screen. Its clip is the asset Resources/AnimationTest/IMMCOK (a stand-in clip
    /// is registered when there is none). Returns the object named VideoPlayer.
    /// </summary>
    public static GameObject BuildTestVideo()
    {
        if (Resources.Load("AnimationTest/IMMCOK") == null)
            Host.AddResource("AnimationTest/IMMCOK", new VideoClip { name = "IMMCOK" });
        var player = new GameObject("VideoPlayer", typeof(VideoPlayer), typeof(TestVideoController));
        var test = player.GetComponent<TestVideoController>();
        var canvas = new GameObject("Canvas_video", typeof(Canvas));
        Child(canvas, "Text_cargando", typeof(Text)).GetComponent<Text>().text = "Cargando...";
        Host.OnClick(Child(canvas, "BtnPlay", typeof(Button)).GetComponent<Button>(), test, "PlayVideo");
        Host.OnClick(Child(canvas, "BtnPausa", typeof(Button)).GetComponent<Button>(), test, "PausarVideo");
        return player;
    }
}
