/*
 * Steps the AnimacionSistematizacion state through normalized time in slices of
 * tiempoAdelantarRetrazar, freezing the animator after every jump, and tracks the played time in
 * Update only while playing. Continuous playback runs at a quarter of normal speed. The forward
 * button's interactable flag is the only extra state: stepping back always re-enables it, and
 * FinAnimacionContexto loads the main menu scene through managerEscena.
 */
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_MAS3_AnimSistematizacion : MonoBehaviour
{
    public float tiempoAdelantarRetrazar = 0.1f;
    float animSpeedMultiplier = 1;
    public ChangeScene managerEscena;

    #region declaraciones
    private Animator anim;
    private AnimatorStateInfo animState;
    private AnimationClip clip;
    private float currentAnimationTimeNormalized;
    public Button btn_adelantar;
    private bool playing;
    private bool animacionEnReversa;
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
        // At quarter speed, a clip that lasts 8 seconds at normal speed takes 32 seconds here.
        anim.speed = 0.25f * animSpeedMultiplier;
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
            currentAnimationTimeNormalized -= tiempoAdelantarRetrazar;
        }
        else
        {
            currentAnimationTimeNormalized = 0;
        }

        anim.Play("AnimacionSistematizacion", 0, currentAnimationTimeNormalized);
        PausarAnimacion();
        // Any step back leaves room to move forward again, so the button is made usable here.
        btn_adelantar.interactable = true;
    }
    public void IrAPantallaSiguienteEnLaAnimacion()
    {
        // With a step of 0.1, times below 0.9 advance by one step, for example from 0.7 to 0.8,
        // while from 0.9 upward the time stays put.
        if (currentAnimationTimeNormalized < 1f - tiempoAdelantarRetrazar)
        {
            currentAnimationTimeNormalized += tiempoAdelantarRetrazar;
        }
        else
        {
            // At the end the forward button is disabled until a step back enables it again.
            btn_adelantar.interactable = false;
        }
        anim.Play("AnimacionSistematizacion", 0, currentAnimationTimeNormalized);
        PausarAnimacion();
    }
    public void FinAnimacionContexto()
    {
        //a fin de la animacion de sistematizacion vuelvo al menu principal
        Debug.Log("SISTEMATIZACIÓN TERMINADA");
        managerEscena.changeSceneString("EVRARIA_MAS3_MainMenu");
    }
}
