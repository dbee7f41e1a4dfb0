/*
 * Steps a paused Animator through the state "Animacion" one small slice at a time. Start pauses
 * it, and ActivarAnimacion fires the start trigger and turns tracking on. While playing, Update
 * stores the layer-0 normalized time. The two step methods move that stored time back or forward,
 * replay the state from it and pause again. Stepping past the end switches to "New State" and
 * resumes playback.
 */
using UnityEngine;

public class EVRARIA_RTA2_AnimSistematizacion : MonoBehaviour
{
    [SerializeField]
    private Animator anim;
    /// <summary>
    /// Step size in normalized time, where 1 is one full pass of the clip.
    /// </summary>
    private float tiempoAdelantarRetrazar = 0.016f;

    private float animSpeedMultiplier = 1f;

    private AnimatorStateInfo animState;
    private AnimationClip clip;
    private float currentAnimationTimeNormalized;
    private bool playing;
    private bool animacionEnReversa;

    private void Start()
    {
        PausarAnimacion();
    }

    void Update()
    {

        // Time is only read while playing, so steps taken while paused build on the last stored
        // value, not on a fresh Animator reading.
        if (playing == true)
        {
            animState = anim.GetCurrentAnimatorStateInfo(0);
            currentAnimationTimeNormalized = animState.normalizedTime;
            Debug.Log(currentAnimationTimeNormalized);
        }
    }

    public void ActivarAnimacion()
    {
        playing = true;
        anim.SetTrigger("IniciarAnimacion");
    }

    public void PlayAnimacion()
    {
        playing = true;
        anim.speed = 1f;
    }

    public void PausarAnimacion()
    {
        playing = false;
        anim.speed = 0f;
    }

    public void IrAPantallaAnteriorEnLaAnimacion()
    {
        // Clamps at the start: from 0.01 a back step gives 0 instead of -0.006.
        if (currentAnimationTimeNormalized > tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized -= tiempoAdelantarRetrazar;
        }
        else
        {
            currentAnimationTimeNormalized = 0;
        }

        anim.Play("Animacion", 0, currentAnimationTimeNormalized);

        PausarAnimacion();
    }

    public void IrAPantallaSiguienteEnLaAnimacion()
    {
        // Below 0.984 the time advances by 0.016 and the animation stays paused; from 0.984 on it
        // leaves the clip for "New State" and plays instead.
        if (currentAnimationTimeNormalized < 1f - tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized += tiempoAdelantarRetrazar;
        }
        else
        {
            anim.Play("New State");
            PlayAnimacion();
            return;
        }

        anim.Play("Animacion", 0, currentAnimationTimeNormalized);
       
           PausarAnimacion();
    }

    public void IrAMenuPrincipal()
    {
        GameObject.Find("sceneManager").GetComponent<ChangeScene>().changeSceneString("EVRARIA_RTA2_MainMenu");
    }
}
