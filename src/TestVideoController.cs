using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Test screen that loads one clip from Resources and offers play, pause and scrubbing.
/// </summary>
public class TestVideoController : MonoBehaviour {

    private float ratioAdelantarRetroceder = 4.0f;
    private float ratioAdelantarRetrocederContinuo = 0.2f;

    private Text textoCargando;

    private VideoPlayer vidPlayer;

    public VideoClip vidClip;

    public bool soyBtnAdelandar;
    public bool soyBtnRetroceder;

    private bool deteniendovideo = false;

    private int framesAAdelantarRetroceder = 48;

    // Use this for initialization
    void Start ()
    {
        vidPlayer = GameObject.Find("VideoPlayer").GetComponent<VideoPlayer>();

        // The path is relative to a Resources folder. If the asset is missing, the as-cast leaves
        // the clip null.
        vidClip = Resources.Load("AnimationTest/IMMCOK") as VideoClip;

        textoCargando = GameObject.Find("Text_cargando").GetComponent<Text>();
        textoCargando.gameObject.SetActive(true); //Mostrar mensaje de "Cargando"

        //Comienza la carga del video (en una coroutine)
        StartCoroutine(PreparandoVideo());
    }
	
	// Update is called once per frame
	void Update () {
	}

    //INTERACCIÓN JUGADOR CON VIDEO
    //Funciones de inicio y pausa de video, sin deboucing
    public void PlayVideo()
    {
        vidPlayer.playbackSpeed = 1.0f;
        vidPlayer.Play();
    }

    public void PausarVideo()
    {
        vidPlayer.Pause();
    }

    //función para avanzar un poco más rápido, sin debouncing
    public void AdelantarVideoDeFormaContinua()
    {
       
        // The seek is added on top of speeding up playback, so each call jumps 0.2 s ahead while
        // playing at 5x speed.
        vidPlayer.playbackSpeed = 5.0f;
        vidPlayer.Play();
        vidPlayer.time += ratioAdelantarRetrocederContinuo;

    }

    //función para retroceder un poco más rápido, sin debouncing
    public void RetrocederVideoDeFormaContinua()
    {
        vidPlayer.playbackSpeed = 1.0f;
        vidPlayer.Play();
        // Each call steps back 0.2 * 5 = 1 second at normal speed.
        vidPlayer.time -= (ratioAdelantarRetrocederContinuo * 5.0f);
    }

    public void DetenerVideoContinuo()
    {
        StartCoroutine(DetenerVideo());
    }

    public void AdelantarVideo()
    {
    }

    public void RetrocederVideo()
    {
    }

    //FUNCIONES DE CARGA DE VIDEO
    IEnumerator DetenerVideo()
    {
        deteniendovideo = true;
        yield return new WaitForSeconds(0.2f);
        // Preparing again and then pausing after short waits holds the player on its current
        // frame.
        vidPlayer.Prepare();

        yield return new WaitForSeconds(0.1f);
        vidPlayer.Pause();
        deteniendovideo = false;
    }
    IEnumerator PreparandoVideo()
    {
        Debug.Log("Preparando video...");

        //Da tiempo para poder visualizar el mensaje de "cargando"
        yield return new WaitForSeconds(0.25f);

        vidPlayer.clip = vidClip;

        Debug.Log("...Listo");

        vidPlayer.Prepare();

        // The loading message stays visible until the player reports it is prepared, checked every
        // 0.1 s.
        while (vidPlayer.isPrepared == false)
        {
            //Esperando que se prepare el video...
            yield return new WaitForSeconds(0.1f);
        }
        
        //Ya que se está preparando el video, desactiva el mensaje de "Cargando"
        textoCargando.gameObject.SetActive(false);
    }
}
