using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Drives one run of Level 1: five questions, one star per answer, and the end panel after the
/// fifth Continue.
/// </summary>
public class MEDIA_MAS1_GMLevel1 : MonoBehaviour
{   
    [SerializeField] Material matTest2;
    [SerializeField] GameObject parentG_ActCube;

    [Header("General")]
    ChangeScene scene;

    public GameObject G_CanvasLevel;

    [Space]
    [Header("Nivel Info")]
    public int I_RespCorr;
    public int I_NumPreg;

    [Space]
    [Header("Sliders")]
    public TMP_Text Tx_PosX;
    public Slider Sl_XPosition;
    public TMP_Text Tx_PosY;
    public Slider Sl_YPosition;
    public TMP_Text Tx_PosZ;
    public Slider Sl_ZPosition;
    public GameObject G_InsideCube;

    [Space]
    [Header("Preguntas")]
    public int I_ActPreg;
    public GameObject G_ActCube;
    public MEDIA_MAS1_PreguntasL1 Pr_ActPreg;
    public List<MEDIA_MAS1_PreguntasL1> Pr_PreguntasTotalCubos;
    public List<MEDIA_MAS1_PreguntasL1> Pr_PreguntasTriangulos;
    public List<MEDIA_MAS1_PreguntasL1> Pr_PreguntasActual;

    [Space]
    [Header("TexturaCams")]
    public RawImage Ri_ImagenCam;

    [Space]
    [Header("Respuestas")]
    public GameObject G_Continuar;
    public bool B_Responder;
    bool B_Listeners;

    public int I_CubosResp;
    public TMP_InputField If_Cubos;

    [Space]
    public int I_VolumenResp;
    public TMP_InputField If_Volumen; 

    [Space]
    public int I_MedidaResp;
    public TMP_Dropdown Dd_Medida;

    [Space]
    [Header("AnimsRespuestas")]
    public Animator An_RespuestaCorr;
    public Animator An_RespuestaIncorr;
    public Animator An_NivelSup;
    public Animator An_NivelNoSup;

    [Space]
    [Header("Conteo Respuestas")]
    public Sprite Sp_EstrellaMal;
    public Sprite Sp_EstrellaBien;
    public Sprite Sp_EstrellaVacio;
    public List<Image> Im_EstrellasResp;

    [Space]
    [Header("End Level")]
    public GameObject G_EndLevel;
    public GameObject G_RepeatLevel; 
    public GameObject G_NextLevel; // Este GameObject se asigna en la inspeccion los siguientes a nivel 5
    
    [Header("Timer")]
    public GameObject G_Timer;
    public int I_MaxTime;
    public int I_ActTime;
    public bool B_IsTimer;
    public TMP_Text Tx_TimerTx;

    //variable para mapa de memoria
    public GameObject btnResponder_Gameobject;

    #region Metodos de Unity
    void Start()
    {
        // ChangeScene must sit on this same GameObject, or NextLevel and BackToMenu will have
        // nothing to call.
        scene = GetComponent<ChangeScene>();
        Debug.Log("Start");
        StartCoroutine(DelayDeactive(G_CanvasLevel, 2));
        G_Continuar.SetActive(false); // Esto se usa para que aparezca en lugar del boton de Responder cuando ese se apriete

        G_EndLevel.SetActive(false);
    }

    void Update()
    {
        // The handlers are added on the first frame only, so each slider or field change calls
        // its handler once.
        if (B_Listeners) return;
        B_Listeners = true;
        Sl_XPosition.onValueChanged.AddListener(SetXPosition);
        Sl_YPosition.onValueChanged.AddListener(SetYPosition);
        Sl_ZPosition.onValueChanged.AddListener(SetZposition);

        If_Cubos.onEndEdit.AddListener(ResponderCubos);
        If_Volumen.onEndEdit.AddListener(ResponderVolumen);
        Dd_Medida.onValueChanged.AddListener(ResponderMedida);
    }
    #endregion

    #region Metodos Propios
    //// Resetea la posicion del cubo del Slider a su posicion inicial
    void ResetCube()
    {
        G_InsideCube.transform.position = new Vector3(1, 1, 1);
        Tx_PosX.text = "1";
        Tx_PosY.text = "1";
        Tx_PosZ.text = "1";

        Sl_XPosition.value = 1;
        Sl_YPosition.value = 1;
        Sl_ZPosition.value = 1;
    }

    #region SliderFunctions
    public void SetXPosition(float F)
    {
        G_InsideCube.transform.position = new Vector3(F, G_InsideCube.transform.position.y, G_InsideCube.transform.position.z);
        Tx_PosX.text = Sl_XPosition.value.ToString();
    }

    public void SetYPosition(float F)
    {
        G_InsideCube.transform.position = new Vector3(G_InsideCube.transform.position.x, F, G_InsideCube.transform.position.z);
        Tx_PosY.text = Sl_YPosition.value.ToString();
    }

    public void SetZposition(float F)
    {
        G_InsideCube.transform.position = new Vector3(G_InsideCube.transform.position.x, G_InsideCube.transform.position.y, F);
        Tx_PosZ.text = Sl_ZPosition.value.ToString();
    }
    #endregion

    // Limpia las respuestas y selecciona una nueva pregunta al azar
    void NextPregunta()
    {
        If_Cubos.text = null;
        If_Volumen.text = null;
        // Clearing the text by code calls no handler, so the stored answers are cleared here.
        I_CubosResp = 0;
        I_VolumenResp = 0;
        Dd_Medida.value = 0;

        SelectPregunta();
    }

    // Selecciona una pregunta de forma Random, le saca el atributo a las preguntas ya usadas
    void SelectPregunta()
    {
        Destroy(G_ActCube);

        I_NumPreg++;

        // From the fourth question on, the current pool is refilled from the triangle list before
        // every pick, so those questions can repeat.
        if(I_NumPreg >= 4 && Pr_PreguntasTriangulos.Count != 0) 
        {
            Pr_PreguntasActual.Clear();
            CopyList(Pr_PreguntasTriangulos, Pr_PreguntasActual);
        }

        // On an empty pool it refills from the cube list, but leaves out entry 0, which ResetLevel
        // always uses as the first question.
        if(Pr_PreguntasActual.Count == 0)
        {
            CopyList(Pr_PreguntasTotalCubos, Pr_PreguntasActual);
            Pr_PreguntasActual.Remove(Pr_PreguntasTotalCubos[0]);
        }

        // Rounding a value in [-0.5, Count-0.5) gives an index from 0 to Count-1. With Count 3,
        // -0.4 becomes 0 and 2.4 becomes 2.
        I_ActPreg = (int)Mathf.Round(UnityEngine.Random.Range(-0.5f, Pr_PreguntasActual.Count-0.5f)); 

        Pr_ActPreg = Pr_PreguntasActual[I_ActPreg];
        // Removing the pick from the pool keeps it from coming up again until the pool is
        // refilled.
        Pr_PreguntasActual.Remove(Pr_ActPreg);

        ConfigPregunta();
    }

    // Con la pregunta seleccionada, se le asignan los atributos a ella y se cambia la camara
    void ConfigPregunta()
    {
        if (G_ActCube != null)
        {
            Destroy(G_ActCube);    
        }
        Debug.Log("ConfigPreg");
        
        // The first question runs with no countdown. Every later question turns the timer on and
        // starts a new countdown.
        if (I_NumPreg != 1)
        {
            G_Timer.SetActive(true);
            SetTimer();
        }
        else
        {
            G_Timer.SetActive(false);
        }

        Ri_ImagenCam.texture = Pr_ActPreg.Rt_CamImage;
        G_ActCube = Instantiate(Pr_ActPreg.G_CubeObject);
        // The copy is parented after it is made, so it keeps its world position rather than its
        // local one.
        G_ActCube.transform.parent = parentG_ActCube.transform;
        ConfigValSliders();

        Debug.Log("AllDone");
    }

    // Configura los valores de los slider para la pregunta seleccionada
    void ConfigValSliders()
    {
        // The slider values are set before the max. If the old max is below 1, setting it to 1
        // first could be clamped.
        G_InsideCube.transform.position = new Vector3(1, 1, 1);

        Tx_PosX.text = "1";
        Sl_XPosition.value = 1;
        Sl_XPosition.maxValue = Pr_ActPreg.I_MaxSliderX;

        Tx_PosY.text = "1";
        Sl_YPosition.value = 1;
        Sl_YPosition.maxValue = Pr_ActPreg.I_MaxSliderY;

        Tx_PosZ.text = "1";
        Sl_ZPosition.value = 1;
        Sl_ZPosition.maxValue = Pr_ActPreg.I_MaxSliderZ;
    }

    //Pasas los datos del nivel a 0 y se selecciona una nueva pregunta
    public void ResetLevel()
    {
        Debug.Log("Reset");

        // Question 1 is loaded straight from entry 0, without SelectPregunta, so the count starts
        // at 1, not 0.
        I_NumPreg = 1;
        I_RespCorr = 0;
        Pr_PreguntasActual.Clear();
        Pr_ActPreg = Pr_PreguntasTotalCubos[0];

        G_Continuar.SetActive(false);
        G_EndLevel.SetActive(false);
        foreach (Image item in Im_EstrellasResp)
        {
            item.sprite = Sp_EstrellaVacio;
        }
        
        ConfigPregunta();
        StartCoroutine(DelayDeactive(G_CanvasLevel, 2));
    }

    //Cambio de escena
    public void NextLevel() 
    {
        // The name must match a scene that is included in the build.
        scene.changeSceneString("MEDIA_MAS1_Level2");
    }

    //Cambio de escena
    public void BackToMenu() 
    {
        scene.changeSceneString("MEDIA_MAS1_MainMenu");
    }

    //Ya que va a tener bonus de tiempo siempre, ser ademas se fija en los datos ingresados con la pregunta
    public void BotonResponder()
    {
        if (!B_Responder)
        {
            // Turning the flag off lets the Timer loop end on its next tick, so it will not answer
            // a second time.
            B_IsTimer = false;

            B_Responder = true;

            // All three answers must match exactly. A field emptied for a new question counts as 0
            // until the pupil edits it.
            if(I_CubosResp == Pr_ActPreg.I_Cubos && I_VolumenResp == Pr_ActPreg.I_Volumen && I_MedidaResp == Pr_ActPreg.I_Medida)
            {
                StartCoroutine(RespuestaCorr());
            }
            else
            {
                StartCoroutine(RespuestaIncorr());
            }

            // Hides Responder until BotonContinuar shows it again, so one question cannot be
            // answered twice.
            btnResponder_Gameobject.SetActive(false);
        }
    }

    #region Respuesta
    IEnumerator RespuestaCorr()
    {
        An_RespuestaCorr.Play("1");
        I_RespCorr++;
        // The star index is the question number minus 1, so Im_EstrellasResp needs at least five
        // entries.
        Im_EstrellasResp[I_NumPreg-1].sprite = Sp_EstrellaBien;

        yield return new WaitForSeconds(2.3f);
        
        B_Responder = false;

        //Cambia los botones de responder y continuar
        G_Continuar.SetActive(true);
    }

    IEnumerator RespuestaIncorr()
    {
        An_RespuestaIncorr.Play("1");
        Im_EstrellasResp[I_NumPreg-1].sprite = Sp_EstrellaMal;

        yield return new WaitForSeconds(2.3f);
        
        B_Responder = false;

        //Cambia los botones de responder y continuar
        G_Continuar.SetActive(true);
    }
    #endregion

    #region EndLevel
    IEnumerator NivelSup()
    {
        An_NivelSup.Play("1");

        yield return new WaitForSeconds(2.5f);

        G_EndLevel.SetActive(true);
        G_NextLevel.SetActive(true);
        G_RepeatLevel.SetActive(false);
    }
    IEnumerator NivelNoSup()
    {
        An_NivelNoSup.Play("1");

        yield return new WaitForSeconds(2.5f);

        G_EndLevel.SetActive(true);
        G_NextLevel.SetActive(false);
        G_RepeatLevel.SetActive(true);
    }
    #endregion

    //La respuesta lo saca de ese estado y si es el ultimo lleva a la animacion de final del nivel, nivel completo o incompleto
    // A su vez cambia a la proxima pregunta
    public void BotonContinuar()
    {
        // After question 5 nothing new is picked. The end animation runs, and three or more
        // correct answers unlock the next level.
        if (I_NumPreg < 5 )
        {   
            NextPregunta();
        }
        else if (I_NumPreg == 5)
        {
            if(I_RespCorr >= 3)
            {
                StartCoroutine(NivelSup());
            }
            else
            {
                StartCoroutine(NivelNoSup());
            }
        }

        G_Continuar.SetActive(false);
        btnResponder_Gameobject.SetActive(true);
    }
    
    #region Respuestas
    public void ResponderCubos(string S)
    {
        // Only a whole number is taken: a decimal entry, empty text or other text counts as 0.
        string replacedText = S.Replace(".", ",");
        int.TryParse(replacedText, out I_CubosResp);
    }

    public void ResponderVolumen(string S)
    {
        string replacedText = S.Replace(".", ",");
        int.TryParse(replacedText, out I_VolumenResp);
    }

    public void ResponderMedida(int I)
    {
        I_MedidaResp = I;
    }
    #endregion

    #region Timer
    /// <summary>
    /// Counts down once per second while B_IsTimer is set. At exactly 0 it submits whatever answer
    /// is there.
    /// </summary>
    IEnumerator Timer()
    {
        while(B_IsTimer)
        {
            yield return new WaitForSeconds(1.0F);
            I_ActTime--;
            Tx_TimerTx.text = I_ActTime.ToString();
            // The check is for 0 only. If the answer was already sent, the flag ends the loop, so
            // it never goes below.
            if(I_ActTime == 0)
            {
                BotonResponder();
            }
        }
    }

    void SetTimer()
    {
        I_ActTime = I_MaxTime;
        Tx_TimerTx.text = I_ActTime.ToString();
        // Every call starts a new coroutine. Any earlier one still running stops only when it
        // checks the flag after its wait.
        B_IsTimer = true;
        StartCoroutine(Timer());
    }
    #endregion
    
    #region Funciones Utiles
    void CopyList(List<MEDIA_MAS1_PreguntasL1> L1, List<MEDIA_MAS1_PreguntasL1> L2)
    {
        for (int i = 0; i < L1.Count; i++)
        {
            L2.Add(L1[i]);
        }
    }

    /// <summary>
    /// Shows G for T seconds, then hides it. It is used to show the level canvas briefly at the
    /// start and on reset.
    /// </summary>
    IEnumerator DelayDeactive(GameObject G, float T)
    {
        G.SetActive(true);
        yield return new WaitForSeconds(T);
        G.SetActive(false);
    }
    #endregion

    #endregion
}
