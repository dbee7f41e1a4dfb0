using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Drives one run of Level 2: the pupil fills a figure to a height, then gives area and volume with
/// their units.
/// </summary>
public class MEDIA_MAS1_GMLevel2 : MonoBehaviour
{   
    [SerializeField] GameObject parent_figura;
    [SerializeField] GameObject parent_fill;

    [Header("General")]
    ChangeScene scene;

    public GameObject G_CanvasLevel;

    [Space]
    [Header("Level Info")]
    public int I_RespCorr;
    public int I_NumPreg;

    [Space]
    [Header("Sliders")]
    public TMP_Text Tx_ActAlturaFill;
    public int I_ActAlturaFill;
    public Slider Sl_AlturaFill;

    [Space]
    [Header("Preguntas")]
    public int I_ActPreg;
    public MEDIA_MAS1_PreguntasL2 Pr_ActPreg;
    public List<MEDIA_MAS1_PreguntasL2> Pr_PreguntasTotal;
    public List<MEDIA_MAS1_PreguntasL2> Pr_PreguntasActual;

    [Space]
    [Header("Info Figura")]
    public int I_Altura;
    public TMP_Text Tx_AlturaFig;
    public float F_CubosBase;
    public TMP_Text Tx_CubosBaseFig;
    public RawImage Ri_FigCam;
    public GameObject G_ActFig;
    public GameObject G_ActFill;

    [Space]
    [Header("Respuesta")]
    public GameObject G_Continuar;
    public bool B_Responder;
    bool B_Listeners;

    [Space]
    public float F_AreaResp;
    public TMP_InputField If_Area;

    [Space]
    public int I_AreaMedidaResp;
    public TMP_Dropdown Dd_AreaMedida;

    [Space]
    public float F_VolumenResp;
    public TMP_InputField If_Volumen; 

    [Space]
    public int I_VolumenMedidaResp;
    public TMP_Dropdown Dd_VolumenMedida;

    [Space]
    [Header("Animaciones")]
    public Animator An_RespuestaCorr;
    public Animator An_RespuestaIncorr;
    public Animator An_NivelSup;
    public Animator An_NivelNoSup;

    [Space]
    [Header("EndLevel")]
    public GameObject G_EndLevel;
    public GameObject G_RepeatLevel; 
    public GameObject G_NextLevel; // Este GameObject se asigna en la inspeccion los siguientes a nivel 5
    [Space]
    [Header("Conteo Respuestas")]
    public Sprite Sp_EstrellaMal;
    public Sprite Sp_EstrellaBien;
    public Sprite Sp_EstrellaVacio;
    public List<Image> Im_EstrellasResp;

    //variable para mapa de memoria
    public GameObject btnResponder_Gameobject;

    #region Metodos de Unity
    void Start()
    {
        scene = GetComponent<ChangeScene>();

        StartCoroutine(DelayDeactive(G_CanvasLevel, 2));
        G_Continuar.SetActive(false); // Esto se usa para que aparezca en lugar del boton de Responder cuando ese se apriete

        G_EndLevel.SetActive(false);
    }

    void Update()
    {
        // The handlers are added on the first frame only, as in Level 1, so each change calls the
        // handler once.
        if (B_Listeners) return;
        B_Listeners = true;
        Sl_AlturaFill.onValueChanged.AddListener(AlturaFill);
        
        If_Area.onEndEdit.AddListener(ResponderArea);
        Dd_AreaMedida.onValueChanged.AddListener(ResponderMedidaArea);

        If_Volumen.onEndEdit.AddListener(ResponderVolumen);
        Dd_VolumenMedida.onValueChanged.AddListener(ResponderMedidaVolumen);
    }
    #endregion

    #region Metodos Propios
    void AlturaFill(float F)
    {
        // At height 0 the fill is hidden, not scaled to 0, so no flat mesh is left showing.
        if (F == 0)
        {
            G_ActFill.SetActive(false);
            Tx_ActAlturaFill.text = "0 cm";
        }
        else
        {
            G_ActFill.SetActive(true);
            // Only the Y scale follows the slider, so the fill height equals the slider value in
            // local units.
            G_ActFill.transform.localScale = new Vector3 (G_ActFill.transform.localScale.x, F, G_ActFill.transform.localScale.z);
            Tx_ActAlturaFill.text = Sl_AlturaFill.value.ToString();
            Tx_ActAlturaFill.text += " cm";
        }
    }

    // Limpia las respuestas y selecciona una nueva pregunta al azar
    void NextPregunta()
    {
        If_Area.text = null;
        If_Volumen.text = null;
        // Clearing the text by code calls no handler, so the stored answers are cleared here.
        F_AreaResp = 0;
        F_VolumenResp = 0;
        Dd_AreaMedida.value = 0;
        Dd_VolumenMedida.value = 0;

        SelectPregunta();
    }

    // Selecciona una pregunta de forma Random, le saca el atributo a las preguntas ya usadas
    void SelectPregunta()
    {
        Destroy(G_ActFig);
        Destroy(G_ActFill);

        I_NumPreg++;

        // The pool refills from the full list but drops entry 0, which is always the first
        // question after ResetLevel.
        if(Pr_PreguntasActual.Count == 0)
        {
            CopyList(Pr_PreguntasTotal, Pr_PreguntasActual);
            Pr_PreguntasActual.Remove(Pr_PreguntasTotal[0]);
        }

        // This maps to an index from 0 to Count-1. For example, with Count 4 the range [-0.5, 3.5)
        // rounds to 0 through 3.
        I_ActPreg = (int)Mathf.Round(UnityEngine.Random.Range(-0.5f, Pr_PreguntasActual.Count-0.5f)); 

        Pr_ActPreg = Pr_PreguntasActual[I_ActPreg];
        Pr_PreguntasActual.Remove(Pr_ActPreg);

        ConfigPregunta();
    }

    // Con la pregunta seleccionada, se le asignan los atributos a ella y se cambia la camara
    void ConfigPregunta()
    {
        Ri_FigCam.texture = Pr_ActPreg.Rt_CamImage;

        // Both objects are made under their set parents, so they take those parents' local space.
        G_ActFig = Instantiate(Pr_ActPreg.G_Figura, parent_figura.transform);
        G_ActFill = Instantiate(Pr_ActPreg.G_Fill, parent_fill.transform);
        G_ActFill.SetActive(false);
        
        Tx_AlturaFig.text = Pr_ActPreg.I_AlturaMax.ToString();
        Tx_AlturaFig.text += " cm";
        Tx_CubosBaseFig.text = Pr_ActPreg.F_CubosBase.ToString();

        ConfigValSliders();
    }

    // Configura los valores de los slider para la pregunta seleccionada
    void ConfigValSliders()
    {
        Tx_ActAlturaFill.text = "0 cm";
        // The max is set before the value, so the value of 0 is set within the new range.
        Sl_AlturaFill.maxValue = Pr_ActPreg.I_AlturaMax;
        Sl_AlturaFill.value = 0;
    }

    //Pasas los datos del nivel a 0 y se selecciona una nueva pregunta
    public void ResetLevel()
    {
        I_NumPreg = 1;
        I_RespCorr = 0;
        Pr_PreguntasActual.Clear();
        Pr_ActPreg = Pr_PreguntasTotal[0];

        // G_ActFill is only destroyed when G_ActFig exists, since the two are always made
        // together.
        if(G_ActFig != null)
        {
            Destroy(G_ActFig);
            Destroy(G_ActFill);
        }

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
        scene.changeSceneString("MEDIA_MAS1_Level3");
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
            B_Responder = true;

            // The floats are compared for exact equality, so the parsed answer must equal the
            // stored value exactly.
            if(F_AreaResp == Pr_ActPreg.F_Area && F_VolumenResp == Pr_ActPreg.F_Volumen 
            && I_AreaMedidaResp == Pr_ActPreg.I_MedidaArea && I_VolumenMedidaResp == Pr_ActPreg.I_MedidaVolumen)
            {
                StartCoroutine(RespuestaCorr());
            }
            else
            {
                StartCoroutine(RespuestaIncorr());
            }

            // Responder stays hidden until BotonContinuar shows it again.
            btnResponder_Gameobject.SetActive(false);
        }   
    }

    #region Respuesta
    IEnumerator RespuestaCorr()
    {
        An_RespuestaCorr.Play("1");
        I_RespCorr++;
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
        // Questions 1 to 4 move on to the next one. Question 5 shows the result, with three
        // correct answers needed to pass.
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
    public void ResponderArea(string S)
    {
        // Commas become dots and the text is parsed with the invariant culture, so "2,5" and "2.5"
        // both give 2.5. Empty or non-numeric text counts as 0.
        string replacedText = S.Replace(",", ".");
        float.TryParse(replacedText, NumberStyles.Float, CultureInfo.InvariantCulture, out F_AreaResp);
    }

    public void ResponderVolumen(string S)
    {
        string replacedText = S.Replace(",", ".");
        float.TryParse(replacedText, NumberStyles.Float, CultureInfo.InvariantCulture, out F_VolumenResp);
    }

    public void ResponderMedidaArea(int I)
    {
        I_AreaMedidaResp = I;
    }

     public void ResponderMedidaVolumen(int I)
    {
        I_VolumenMedidaResp = I;
    }
    #endregion

    #region Funciones Utiles
    void CopyList(List<MEDIA_MAS1_PreguntasL2> L1, List<MEDIA_MAS1_PreguntasL2> L2)
    {
        for (int i = 0; i < L1.Count; i++)
        {
            L2.Add(L1[i]);
        }
    }

    IEnumerator DelayDeactive(GameObject G, float T)
    {
        G.SetActive(true);
        yield return new WaitForSeconds(T);
        G.SetActive(false);
    }
    #endregion

    #endregion
}
