/*
 * Plays a numbered sequence of video clips from URLs, with play/pause, next and previous controls.
 * ClipsLoader fills urls and totalClips. Start schedules the first clip, hides the loading canvas,
 * and begins a polling check that pauses a clip near its end. To change clips, the code prepares
 * the new URL; DetenerVideo then seeks to 0.2 s, plays for 0.3 s, pauses, and reads the length.
 * Several shared flags track the paused, playing and finished states, and the navigation buttons
 * are disabled while these coroutines run.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class VideoController : MonoBehaviour
{
    private SonidoClickController sonidoClick;

    private TextMeshProUGUI txt_contadorClipActual;

    [SerializeField] private Button[] botones = new Button[3];

    [SerializeField]private Button btnPlay;

    [SerializeField]private Sprite spritePausa;
    [SerializeField]private Sprite spritePlay;

    private GameObject imagenBtnPlay;
    private GameObject imagenBtnPause;

    [SerializeField] private GameObject canvasCargando;
    private VideoPlayer vidPlayer;
    private VideoClip vidClip;

    [SerializeField] public string[] urls;

    [SerializeField] public VideoClip[] clips;

    /// <summary>
    /// Length of the current clip in seconds, refreshed only by LoadVideoClipLenght; the end check
    /// compares the playback time against it.
    /// </summary>
    private double totalClipLength = 0;

    /// <summary>
    /// Set when the previous button has rewound the current clip, so a second press moves to the
    /// previous clip; cleared when play starts.
    /// </summary>
    private bool videoReseteado = false;
    private bool videoEnPausa = true;
    private bool clipReproducciendose = false;
    private bool clipTerminado = false;

    /// <summary>
    /// Index into urls of the clip loaded in the player; the bounds checks in the load coroutines
    /// keep it between 0 and urls.Length - 1.
    /// </summary>
    private int currentClip = 0;

    public int totalClips;
    
    private bool haciendoPlay = false;
    private bool deteniendovideo = false;

    void Start()
    {
        sonidoClick = GameObject.Find("SonidosAnimVideo").GetComponent<SonidoClickController>();
        txt_contadorClipActual = GameObject.Find("txt_contador_clipActual").GetComponent<TextMeshProUGUI>();

        vidPlayer = GameObject.Find("VideoPlayer").GetComponent<VideoPlayer>();
        canvasCargando = GameObject.Find("Canvas_Carga");
        imagenBtnPlay = GameObject.Find("Canvas_animacion").transform.GetChild(0).GetChild(0).gameObject;
        imagenBtnPause = GameObject.Find("Canvas_animacion").transform.GetChild(0).GetChild(1).gameObject;

        imagenBtnPause.SetActive(false);

        // These delays set the startup order. ClipsLoader fills urls at 1 s, the first clip loads
        // at 2 s, the loading canvas hides at 2.5 s, and the end check starts at 3 s.
        Invoke("SetearPrimerClip", 2f);

        Invoke("ApagarCanvasCargandoVideo", 2.5f);

        Invoke("CheckFinClipTimer", 3f);
    }
    void Update()
    {
    }

    private void CheckFinClipTimer()
    {
        // For a 10 s clip, once the time reaches 9.7 s the clip is paused and marked finished, so
        // the next Play restarts it instead of resuming.
        if (clipReproducciendose && totalClipLength <= vidPlayer.time + 0.3f)
        {
            vidPlayer.Pause();
            clipReproducciendose = false;
            clipTerminado = true;
            videoEnPausa = true;
            CambiarSpriteBtnPlayPausa(true);

            if (currentClip < urls.Length)
            {
                clipReproducciendose = false;
                clipTerminado = true;
                videoEnPausa = true;
                CambiarSpriteBtnPlayPausa(true);
            }
        }
        Invoke("CheckFinClipTimer", 0.1f);
    }

    public void CambiarTxtVideoActual(int clipActual)
    {
        // Shows a 1-based counter: clip index 0 of 5 displays 1/5.
        txt_contadorClipActual.text = (clipActual + 1).ToString() + "/" + totalClips.ToString();
    }

    private void DejarClipEnElFinal()
    {
        double totalLength = vidPlayer.length;
        Debug.LogError(totalLength);
        Debug.LogError(vidPlayer.time);
        vidPlayer.time = totalLength - 0.01f;
        StartCoroutine(DetenerVideo());
    }

    private IEnumerator DejarClipEnSuInicio()
    {
        DisableAllButtons();
        yield return new WaitForSecondsRealtime(0.3f);
        // After the seek, DetenerVideo seeks to 0.2 s again, plays for 0.3 s and pauses. The
        // buttons are re-enabled only after that nested coroutine finishes.
        vidPlayer.time = 0.2;
        yield return StartCoroutine(DetenerVideo());
        EnableAllButtons();
    }

    private IEnumerator PlayVideoDelay()
    {
        DisableAllButtons();
        yield return new WaitForSecondsRealtime(0.6f);
        vidPlayer.Play();
        videoEnPausa = false;
        clipTerminado = false;
        clipReproducciendose = true;
        CambiarSpriteBtnPlayPausa(false);
        EnableAllButtons();
    }

    private IEnumerator CargarSiguienteClip()
    {
        DisableAllButtons();
        // At the last clip the check fails, and the only effect is that the buttons are disabled
        // for 0.7 s.
        if (currentClip >= 0 && currentClip < urls.Length - 1)
        {
            sonidoClick.PlaySonidoActual();
            vidPlayer.url = urls[currentClip + 1];
            vidPlayer.Prepare();

            // Waits frame by frame until the new URL is prepared; if preparation never finishes,
            // this loop runs on and the buttons stay disabled.
            while (!vidPlayer.isPrepared)
            {
                yield return new WaitForEndOfFrame();
                Debug.Log("PREPARANDO VIDEO");
            }
            currentClip++;
            CambiarTxtVideoActual(currentClip);
            // DetenerVideo is started, not awaited. It disables the buttons itself and re-enables
            // them after 0.7 s, about when the 0.7 s wait below ends.
            StartCoroutine(DetenerVideo());
            videoEnPausa = true;
            CambiarSpriteBtnPlayPausa(true);
        }
        yield return new WaitForSecondsRealtime(0.7f);
        EnableAllButtons();
        yield return new WaitForSecondsRealtime(0.1f);
    }

    private IEnumerator CargarAnteriorClip()
    {
        DisableAllButtons();
        // On clip 0 the check fails, so going back only disables the buttons for 0.7 s.
        if (currentClip > 0 && currentClip < urls.Length)
        {
            sonidoClick.PlaySonidoActual();
            vidPlayer.url = urls[currentClip - 1];
            vidPlayer.Prepare();
            while (!vidPlayer.isPrepared)
            {
                yield return new WaitForEndOfFrame();
                Debug.Log("PREPARANDO VIDEO");
            }
            currentClip--;
            CambiarTxtVideoActual(currentClip);
            StartCoroutine(DetenerVideo());
            videoEnPausa = true;
            CambiarSpriteBtnPlayPausa(true);
        }
        yield return new WaitForSecondsRealtime(0.7f);
        EnableAllButtons();
        yield return new WaitForSecondsRealtime(0.1f);
    }

    private void LoadVideoClipLenght()
    {
        totalClipLength = vidPlayer.length;
    }

    private void ResetearBotones()
    {
        btnPlay.interactable = true;
        Debug.LogError("Botones reseteados");
    }

    public void SiguienteClip()
    {
        Debug.Log("CARGAR SIGUNTE CLIP!");
        // On the last clip there is no next one: the clip keeps its state.
        if (currentClip >= urls.Length - 1) return;
        clipReproducciendose = false;
        clipTerminado = false;
        StartCoroutine(CargarSiguienteClip());
        CambiarSpriteBtnPlayPausa(true);
    }

    public void ClipAnterior()
    {
        clipTerminado = false;
        clipReproducciendose = false;
        // The first press on a clip that has played rewinds it, and the second press, with
        // videoReseteado still true, loads the previous clip. When vidPlayer.time is 0, the press
        // goes straight to the previous clip.
        if(vidPlayer.time > 0 && !videoReseteado)
        {
            videoReseteado = true;
            StartCoroutine(DejarClipEnSuInicio());
        }
        else
        {
            Debug.LogError("Cargado video anterior");
            StartCoroutine(CargarAnteriorClip());
        }
        videoEnPausa = true;
        CambiarSpriteBtnPlayPausa(true);
    }

    //Cada vez que el usuario darle play al video y sea la primera vez verifica si ya termino el video
    //Si ya termino el video solo darle hacer el play normal, si nno a terminado verificar si esta pausado
    //Si esta en pausa hace un play contnuado pero si sigue en play le da pausa
    public void PlayVideo()
    {
        StartCoroutine(PlayVideoCorrutina());
        
    }

    private IEnumerator PlayVideoCorrutina()
    {
        // haciendoPlay drops any press that arrives during the 0.1 s delay, so a rapid double
        // click toggles only once.
        if (haciendoPlay == false)
        {
            haciendoPlay = true;
            yield return new WaitForSecondsRealtime(0.1f);
            if (!videoEnPausa)
            {
                vidPlayer.Pause();
                videoEnPausa = true;
                clipReproducciendose = false;
                CambiarSpriteBtnPlayPausa(true);
            }
            else
            {
                videoEnPausa = false;
                // A clip stopped by the end check restarts from 0.1 s. Otherwise playback resumes
                // where it paused, and the clip length is read again for the end check.
                if (clipTerminado)
                {
                    videoReseteado = false;
                    vidPlayer.playbackSpeed = 1f;
                    vidPlayer.time = 0.1f;
                    vidPlayer.Play();
                    CambiarSpriteBtnPlayPausa(false);
                    clipReproducciendose = true;
                    clipTerminado = false;
                }
                else
                {
                    LoadVideoClipLenght();
                    videoReseteado = false;
                    vidPlayer.playbackSpeed = 1f;
                    vidPlayer.Play();
                    CambiarSpriteBtnPlayPausa(false);
                    clipReproducciendose = true;
                }

            }
            haciendoPlay = false;
        }
    }

    private void CambiarSpriteBtnPlayPausa(bool cambiarASpritePlay)
    {
        if (cambiarASpritePlay)
        {
            imagenBtnPlay.SetActive(true);
            imagenBtnPause.SetActive(false);
        }
        else
        {
            imagenBtnPlay.SetActive(false);
            imagenBtnPause.SetActive(true);
        }
    }

    private IEnumerator DetenerVideoEnElFinal(VideoClip clip)
    {
        DisableAllButtons();
        double totalLength = vidPlayer.length;
        Debug.LogError(totalLength);
        Debug.LogError(vidPlayer.time);
        vidPlayer.time = totalLength - 0.4f;
        vidPlayer.Play();
        yield return new WaitForSecondsRealtime(0.15f);
        Debug.LogError(vidPlayer.time);
        yield return new WaitForEndOfFrame();
        vidPlayer.Pause();
        yield return new WaitForSecondsRealtime(0.2f);
        EnableAllButtons();
    }

    /// <summary>
    /// Seeks to 0.2 s, plays for 0.3 s of real time and pauses, leaving the player paused on an
    /// early frame. The length read afterwards feeds the end check.
    /// </summary>
    private IEnumerator DetenerVideo()
    {
        DisableAllButtons();
        yield return new WaitForSecondsRealtime(0.4f);
        vidPlayer.time = 0.2f;
        vidPlayer.Play();
        deteniendovideo = true;
        yield return new WaitForSecondsRealtime(0.3f);
        vidPlayer.Pause();
        deteniendovideo = false;
        LoadVideoClipLenght();
        EnableAllButtons();
    }

    /// <summary>
    /// Waits 1 s, prepares the current URL, polls every 0.1 s until it is ready, then hides the
    /// loading canvas.
    /// </summary>
    public IEnumerator PreparandoVideo()
    {
        yield return new WaitForSecondsRealtime(1f);
        vidPlayer.Prepare();
        while (!vidPlayer.isPrepared)
        {
            yield return new WaitForSecondsRealtime(0.1f);
        }
        ApagarCanvasCargandoVideo();
    }

    private void ApagarCanvasCargandoVideo()
    {
        canvasCargando.gameObject.SetActive(false);
    }

    private void SetearPrimerClip()
    {
        // urls must hold at least one entry by the time this runs at 2 s.
        vidPlayer.url = urls[0];
        StartCoroutine(DetenerVideo());
    }

    public void DisableAllButtons()
    {
        foreach(Button b in botones)
        {
            b.interactable = false;
        }
    }

    public void EnableAllButtons()
    {
        foreach (Button b in botones)
        {
            b.interactable = true;
        }
    }

}
