/*
 * Steps a level animation (the animSistematizacion state) back and forth in slices of 0.1
 * normalized time, freezing the animator at speed zero after each jump. Update copies the
 * animator's normalized time while it plays, so stepping continues from the paused point, and
 * FinAnimacionNivel hides the canvas that holds the animation.
 */
using UnityEngine;

public class EVRARIA_MAS3_AnimNivel : MonoBehaviour
{
    [SerializeField]
    private GameObject canvasAnimNivel;
    #region declaraciones
    private Animator anim;
    private AnimatorStateInfo animState;
    private AnimationClip clip;
    private float currentAnimationTimeNormalized;
    private float animSpeedMultiplier = 1;
    private bool playing;
    private bool animacionEnReversa;
    private float tiempoAdelantarRetrazar = 0.1f;
    #endregion

    #region START, AWAKE AND UPDATE
    void Awake()
    {
        anim = GetComponent<Animator>();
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
            Debug.Log(currentAnimationTimeNormalized);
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
            // For example, from 0.42 one step back gives 0.32, and anything at or below 0.1 resets
            // to the start.
            currentAnimationTimeNormalized -= tiempoAdelantarRetrazar;
        }
        else
        {
            currentAnimationTimeNormalized = 0;
        }

        anim.Play("animSistematizacion", 0, currentAnimationTimeNormalized);
        PausarAnimacion();
    }
    public void IrAPantallaSiguienteEnLaAnimacion()
    {
        // Near the end, for example at 0.95, the time is not advanced, so the state is replayed at
        // the same point and stays frozen, and no scene change follows.
        if (currentAnimationTimeNormalized < 1f - tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized += tiempoAdelantarRetrazar;
        }
        anim.Play("animSistematizacion", 0, currentAnimationTimeNormalized);
        PausarAnimacion();
    }
    public void FinAnimacionNivel()
    {
        canvasAnimNivel.SetActive(false);
    }

}
