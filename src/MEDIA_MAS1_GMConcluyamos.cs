/*
 * Controls playback of the "Concluyamos" Animator state with play/pause and fixed-size steps.
 * While playing, Update stores the layer-0 normalized time. The step methods move that stored time
 * by tiempoAdelantarRetrazar, replay the state from it and pause, which also swaps the play and
 * pause icons. G_Canvas is hidden two seconds after Start, and BackToMenu goes to the main menu
 * through ChangeScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS1_GMConcluyamos : MonoBehaviour
{
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private Image image_play;
    [SerializeField]
    private Image image_pausa;

    private AnimatorStateInfo animState;
    private float currentAnimationTimeNormalized;
    private ChangeScene scene;

    public float tiempoAdelantarRetrazar = 0.1f;
    /// <summary>
    /// Starts true, so time is sampled from the first frame.
    /// </summary>
    private bool playing = true;

    public GameObject G_Canvas;

    void Start()
    {
        scene = GetComponent<ChangeScene>();
        Invoke("UnloadCanvas", 2);
    }

    private void Update()
    {
        // Sampled only while playing; steps taken while paused build on the stored time.
        if (playing == true)
        {
            animState = anim.GetCurrentAnimatorStateInfo(0);
            currentAnimationTimeNormalized = animState.normalizedTime;
        }
    }

    public void BackToMenu()
    {
        scene.changeSceneString("MEDIA_MAS1_MainMenu");
    }

    private void UnloadCanvas()
    {
        G_Canvas.SetActive(false);
    }

    /// <summary>
    /// After each press the visible icon shows the action the next press will do: the play icon
    /// while paused and the pause icon while playing.
    /// </summary>
    public void PlayPausa()
    {
        if (playing == true)
        {
            image_pausa.gameObject.SetActive(false);
            image_play.gameObject.SetActive(true);
            anim.speed = 0;
            playing = false;
        }
        else
        {
            image_pausa.gameObject.SetActive(true);
            image_play.gameObject.SetActive(false);
            anim.speed = 1;
            playing = true;
        }
    }

    public void PausarAnimacion()
    {
        image_pausa.gameObject.SetActive(false);
        image_play.gameObject.SetActive(true);
        anim.speed = 0;
        playing = false;
    }

    public void adelantar()
    {
        bool stop=false;
        // With the default 0.1, a forward step from 0.85 goes to 0.95, but from 0.9 or later it
        // only logs, and the animation is neither moved nor paused.
        if (currentAnimationTimeNormalized < 1f-tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized += tiempoAdelantarRetrazar;
        }
        else
        {
            Debug.Log("Ya no se puede adelantar mas");
            stop = true;
        }

        if (stop != true)
        {
            anim.Play("Concluyamos", 0, currentAnimationTimeNormalized);
            PausarAnimacion();
        }
    }

    public void retroceder()
    {
        // Clamps at the start: from 0.05 a back step gives 0.
        if (currentAnimationTimeNormalized > tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized -= tiempoAdelantarRetrazar;
        }
        else
        {
            currentAnimationTimeNormalized = 0;
        }

        anim.Play("Concluyamos", 0, currentAnimationTimeNormalized);

        PausarAnimacion();
    }
}
