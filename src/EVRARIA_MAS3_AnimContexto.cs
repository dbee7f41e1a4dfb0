/*
 * Lets the user step through one context animation in fixed slices. The animator starts frozen at
 * speed zero, and each back or forward call jumps the AnimacionContexto state to a normalized time
 * and freezes it there. While playing, Update keeps the stored time in step with the animator, so
 * stepping resumes from where playback was paused. Stepping past the last slice loads the main
 * menu scene through managerEscena.
 */
using UnityEngine;

public class EVRARIA_MAS3_AnimContexto : MonoBehaviour
{
    public float tiempoAdelantarRetrazar = 0.1f;
    float animSpeedMultiplier = 1;
    public ChangeScene managerEscena;

    #region declaraciones
    private Animator anim;
    private AnimatorStateInfo animState;
    private AnimationClip clip;
    private float currentAnimationTimeNormalized;
    private bool playing;
    private bool animacionEnReversa;
    #endregion

    #region START, AWAKE AND UPDATE
    void Awake()
    {
        anim = GetComponent<Animator>();
        // Freezing here means nothing advances until PlayAnimacion restores a non-zero speed.
        PausarAnimacion();
    }
    void Start()
    {

    }
    void Update()
    {
        if (playing)
        {
            animState = anim.GetCurrentAnimatorStateInfo(0);
            currentAnimationTimeNormalized = animState.normalizedTime;
        }
    }
    #endregion

    #region PLAY AND PAUSE
    public void ActivarAnimacion()
    {
        playing = true;
        anim.SetTrigger("IniciarAnimacion");
    }
    public void PlayAnimacion()
    {
        playing = true;
        anim.speed = 1*animSpeedMultiplier;
    }
    public void PausarAnimacion()
    {
        playing = false;
        anim.speed = 0;
    }
    #endregion

    public void IrAPantallaAnteriorEnLaAnimacion()
    {
        //Si a la animacion le queda más que tiempoAdelantarRetrazar se retrocede, sino el normalizado vale 0
        if (currentAnimationTimeNormalized > (tiempoAdelantarRetrazar))
        {
            // With the default step of 0.1, a time of 0.35 goes to 0.25, while 0.05 is clamped to
            // 0 by the else branch.
            currentAnimationTimeNormalized -= tiempoAdelantarRetrazar;
        }
        else
        {
            currentAnimationTimeNormalized = 0;
        }

        anim.Play("AnimacionContexto", 0, currentAnimationTimeNormalized);
        PausarAnimacion();
    }
    public void IrAPantallaSiguienteEnLaAnimacion()
    {
        bool finAnimacion = false;
        // Forward only moves while a whole step fits below 1: at 0.85 the time becomes 0.95, but
        // from 0.95 the call ends the sequence instead.
        if (currentAnimationTimeNormalized < 1f - tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized += tiempoAdelantarRetrazar;
        }
        else
        {
            Debug.Log("Ya no se puede adelantar mas");
            finAnimacion = true; 
        }
        if (!finAnimacion)
        { 
            anim.Play("AnimacionContexto", 0, currentAnimationTimeNormalized);
            PausarAnimacion();
        }
        else
        {
            FinAnimacionContexto();
        }
    }
    public void FinAnimacionContexto()
    {
        Debug.Log("SISTEMATIZACIÓN TERMINADA");
        managerEscena.changeSceneString("EVRARIA_MAS3_MainMenu");
    }
}
