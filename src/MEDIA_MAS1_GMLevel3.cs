/*
 * Runs a five-question quiz in which the player sets a fill height with a slider, types a volume
 * and picks a unit, and each answer is scored. setCasos picks which questions appear. ResetLevel
 * shows question 1, and each BotonContinuar goes through NextPregunta, SelectPregunta,
 * ConfigPregunta and ConfigValSliders to build the next question from a MEDIA_MAS1_PreguntasL3
 * asset. BotonResponder compares the stored answer with the asset and starts a coroutine that
 * marks a star and shows the continue button. I_NumPreg is shared state: it indexes both casos and
 * the star images. After question five, three or more correct answers show the pass panel, and
 * fewer show the repeat panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class MEDIA_MAS1_GMLevel3 : MonoBehaviour
{
    /// <summary>
    /// Transform parent for each instantiated figure prefab; parent_fill holds the fill prefab.
    /// </summary>
    [SerializeField] private GameObject parent_figura;
    [SerializeField] private GameObject parent_fill;
    

    [Header("General")]
    private ChangeScene scene;
    public GameObject G_CanvasLevel;

    [Space]
    [Header("Level Info")]
    public int I_RespCorr;
    public int I_NumPreg;
    
    [Space]
    [Header("Sliders")]
    public TMP_Text Tx_ActAlturaFill;
    public float F_ActAlturaFill;
    public Slider Sl_AlturaFill;

    [Space]
    [Header("Preguntas")]
    public int I_ActPreg;
    public MEDIA_MAS1_PreguntasL3 Pr_ActPreg;
    /// <summary>
    /// casos stores indices into this list, so it must hold at least 14 assets, grouped as 0–5,
    /// 6–11 and 12–13.
    /// </summary>
    public List<MEDIA_MAS1_PreguntasL3> Pr_PreguntasTotal;
    public List<MEDIA_MAS1_PreguntasL3> Pr_PreguntasActual;
    /// <summary>
    /// Five question indices in play order; SelectPregunta reads entry I_NumPreg-1.
    /// </summary>
    public List<int> casos;

    [Space]
    [Header("Info Figura")]
    public float F_Altura;
    public TMP_Text Tx_AlturaFig;

    public float F_CubosBase;
    public TMP_Text Tx_CubosBaseFig;

    public RawImage Ri_FigCam;
    public GameObject G_ActFig;
    public GameObject G_ActFill;

    [Space]
    [Header("Respuesta")]
    public GameObject G_Continuar;
    /// <summary>
    /// Set by BotonResponder and cleared 2.3 s later by the result coroutine, so presses made while
    /// a result plays are ignored.
    /// </summary>
    public bool B_Responder;
    bool B_Listeners;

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
    public GameObject G_NextLevel;
    public GameObject G_VolverANivel;

    [Space]
    [Header("Conteo Respuestas")]
    public Sprite Sp_EstrellaMal;
    public Sprite Sp_EstrellaBien;
    public Sprite Sp_EstrellaVacio;
    /// <summary>
    /// Indexed by I_NumPreg-1, so it needs one image for each of the five questions.
    /// </summary>
    public List<Image> Im_EstrellasResp;
    
    public GameObject Pi;

    public GameObject btnResponder_Gameobject;

    // Start is called before the first frame update
    void Start()
    {
        // NextLevel and BackToMenu need a ChangeScene component on this same GameObject.
        scene = GetComponent<ChangeScene>();

        // The level canvas stays visible for 2 seconds and is then hidden.
        StartCoroutine(DelayDeactive(G_CanvasLevel, 2f));
        G_Continuar.SetActive(false);
        G_EndLevel.SetActive(false);
        Pi.SetActive(false);

        setCasos();
    }
    
    /// <summary>
    /// Builds five distinct indices into Pr_PreguntasTotal, in this order: 0 (question 1, which the
    /// scene and ResetLevel show), one more from 0–5, two from 6–11 and one from 12–13. Each loop
    /// runs until the list reaches its target count, so a duplicate draw is simply redrawn.
    /// </summary>
    private void setCasos(){
        casos = new List<int> { 0 };

        //prisma - piramide | 0 a 5 | cant = 6
        int i = 0;
        do{
            // The integer overload of Random.Range excludes its maximum, so x is 0 to 5.
            int x = Random.Range(0, 6);
            if(!casos.Contains(x)){
                casos.Add(x);
                i++;
                print("añadir primer tipo "+i);
            }
        }while(casos.Count < 2);

        //tronco | 6 a 11 | cant = 6
        do{
            int x = Random.Range(6, 12);
            if(x == 12){
                x = 11;
            }
            if(!casos.Contains(x)){
                casos.Add(x);
                i++;
                print("añadir Segundo tipo "+i);
            }
        }while(casos.Count < 4);

        //Cilindros | 12 a 13 | cant = 2
        do{
            int x = Random.Range(12, 14);
            if(x == 14){
                x = 13;
            }
            if(!casos.Contains(x)){
                casos.Add(x);
                i++;
                print("añadir Cilindros tipo "+i);
            }
        }while(casos.Count < 5);
    }

    // Update is called once per frame
    void Update()
    {
        // The handlers are added on the first frame only, so each change calls its handler once.
        if (B_Listeners) return;
        B_Listeners = true;

        Sl_AlturaFill.onValueChanged.AddListener(AlturaFill);

        If_Volumen.onEndEdit.AddListener(ResponderVolumen);

        Dd_VolumenMedida.onValueChanged.AddListener(ResponderMedidaVolumen);
    }

    /// <summary>
    /// The slider works in tenths of a centimetre. A value of 35 sets the fill's y scale to 3.5 and
    /// shows "3.5 cm". A value of 0 hides the fill instead.
    /// </summary>
    private void AlturaFill(float F){

        if(F == 0){
            G_ActFill.SetActive(false);
            Tx_ActAlturaFill.text = "0 cm";
        }else{
            G_ActFill.SetActive(true);
            G_ActFill.transform.localScale = new Vector3
            (G_ActFill.transform.localScale.x, 
            F / 10, 
            G_ActFill.transform.localScale.z);

            Tx_ActAlturaFill.text = (Sl_AlturaFill.value/10).ToString();
            Tx_ActAlturaFill.text += " cm";
        }
    }

    private void NextPregunta(){
        If_Volumen.text = null;
        // Clearing the text by code calls no handler, so the stored answer is cleared here.
        F_VolumenResp = 0;

        // Setting the dropdown value by code raises onValueChanged when the value changes, so
        // ResponderMedidaVolumen also resets I_VolumenMedidaResp to 0.
        Dd_VolumenMedida.value = 0;

        SelectPregunta();
    }

    /// <summary>
    /// Destroys the previous figure and fill, moves I_NumPreg on by one and loads the asset at
    /// casos[I_NumPreg-1]. After ResetLevel sets I_NumPreg to 1, the first call reads casos[1].
    /// </summary>
    private void SelectPregunta()
    {
        Destroy(G_ActFig);
        Destroy(G_ActFill); 

        I_NumPreg++;

        // When the working list is empty, it is refilled from the full list and the first asset is
        // dropped from it.
        if(Pr_PreguntasActual.Count == 0){
            CopyList(Pr_PreguntasTotal, Pr_PreguntasActual);
            Pr_PreguntasActual.Remove(Pr_PreguntasTotal[0]);
        }

        Debug.Log(" pregunta [" + I_NumPreg + "]: " + casos[I_NumPreg-1] + ".");
        
        if(I_NumPreg == 5){
            Debug.Log("Pregunta 5");
        }
        Pr_ActPreg = Pr_PreguntasTotal[casos[I_NumPreg-1]];
        Pr_PreguntasActual.Remove(Pr_ActPreg);

        ConfigPregunta();
    }

    /// <summary>
    /// Needs Pr_ActPreg to be set already. It builds the figure and its hidden fill, writes the
    /// height and base area labels, and then resets the slider.
    /// </summary>
    private void ConfigPregunta()
    {
        Ri_FigCam.texture = Pr_ActPreg.Rt_CamImage;
        G_ActFig = Instantiate(Pr_ActPreg.G_Figura, parent_figura.transform);

        G_ActFill = Instantiate(Pr_ActPreg.G_Fill, parent_fill.transform);
        // The fill stays hidden until the slider moves above 0 (see AlturaFill).
        G_ActFill.SetActive(false);

        Tx_AlturaFig.text = Pr_ActPreg.F_AlturaMax.ToString();
        Tx_AlturaFig.text += " cm";

        Tx_CubosBaseFig.text = Pr_ActPreg.F_Area.ToString();

        // Questions are matched by asset name, so renaming these two assets drops the π unit from
        // their area label.
        if(Pr_ActPreg.name == "N3P13" ||
        Pr_ActPreg.name == "N3P14"){
            Pi.SetActive(true);
            Tx_CubosBaseFig.text += " π cm<sup>2";
        }else{
            Tx_CubosBaseFig.text += " cm<sup>2";
        }
        ConfigValSliders();
    }

    private void ConfigValSliders()
    {
        Tx_ActAlturaFill.text = 0.ToString();
        // The slider range is also in tenths, so an F_AlturaMax of 4.5 gives a maximum of 45.
        Sl_AlturaFill.maxValue = Pr_ActPreg.F_AlturaMax * 10;
        // If the slider was above 0, this raises AlturaFill(0), which hides the fill and writes "0
        // cm".
        Sl_AlturaFill.value = 0;
    }
    
    /// <summary>
    /// Shows Pr_PreguntasTotal[0] directly, which casos[0] holds. Because I_NumPreg becomes 1, the
    /// next SelectPregunta reads casos[1].
    /// </summary>
    public void ResetLevel()
    {
        setCasos();

        Pi.SetActive(false);

        I_NumPreg = 1;
        I_RespCorr = 0;
        // An empty list makes the next SelectPregunta refill it from Pr_PreguntasTotal.
        Pr_PreguntasActual.Clear();

        Pr_ActPreg = Pr_PreguntasTotal[0];
        // Only the figure reference is checked before both objects are destroyed.
        if(G_ActFig != null){
            Destroy(G_ActFig);
            Destroy(G_ActFill);
        }
        
        G_Continuar.SetActive(false);
        G_EndLevel.SetActive(false);

        foreach (Image Im in Im_EstrellasResp)
        {
            Im.sprite = Sp_EstrellaVacio;
        }

        ConfigPregunta();
        StartCoroutine(DelayDeactive(G_CanvasLevel, 2f));
    }

    public void NextLevel()
    {
        scene.changeSceneString("MEDIA_MAS1_Sistematizacion");
    }

    public void BackToMenu()
    {
        scene.changeSceneString("MEDIA_MAS1_MainMenu");
    }

    /// <summary>
    /// An answer is correct only when the parsed volume equals F_Volumen exactly and the dropdown
    /// index equals I_MedidaVolumen. For example, an asset with 12.5 and unit 2 needs "12,5" or
    /// "12.5" typed and dropdown entry 2 selected.
    /// </summary>
    public void BotonResponder()
    {
        if(!B_Responder){
            B_Responder = true;

            if(F_VolumenResp == Pr_ActPreg.F_Volumen && 
            I_VolumenMedidaResp == Pr_ActPreg.I_MedidaVolumen){
                
                StartCoroutine(RespuestaCorr());
            }
            else{
                StartCoroutine(RespuestaIncorr());
            }
            // The answer button stays hidden until BotonContinuar shows it again.
            btnResponder_Gameobject.SetActive(false);
        }
    }

    IEnumerator RespuestaCorr()
    {
        An_RespuestaCorr.Play("1");

        I_RespCorr++;

        // The star for the current question is the one at I_NumPreg-1, so question 1 uses image 0.
        Im_EstrellasResp[I_NumPreg - 1].sprite = Sp_EstrellaBien;

        yield return new WaitForSeconds(2.3f);

        B_Responder = false;
        G_Continuar.SetActive(true);
    }

    IEnumerator RespuestaIncorr()
    {
        An_RespuestaIncorr.Play("1");
        
        Im_EstrellasResp[I_NumPreg - 1].sprite = Sp_EstrellaMal;

        yield return new WaitForSeconds(2.3f);

        B_Responder = false;
        G_Continuar.SetActive(true);
    }

    IEnumerator NivelSup()
    {
        An_NivelSup.Play("1");

        yield return new WaitForSeconds(2.5f);

        G_NextLevel.SetActive(true);
        G_EndLevel.SetActive(true);

        G_RepeatLevel.SetActive(false);
        G_VolverANivel.SetActive(false);
    }

    IEnumerator NivelNoSup()
    {
        An_NivelNoSup.Play("1");

        yield return new WaitForSeconds(2.5f);

        G_NextLevel.SetActive(false);
        G_EndLevel.SetActive(true);

        G_RepeatLevel.SetActive(true);
    }

    /// <summary>
    /// Before question five it loads the next question. At question five it ends the level. Either
    /// way it hides the continue button and shows the answer button again.
    /// </summary>
    public void BotonContinuar(){

        if(I_NumPreg < 5){
            NextPregunta();
        }else if(I_NumPreg == 5){
            // Passing needs at least 3 of the 5 answers correct.
            if(I_RespCorr >= (3)){
                StartCoroutine(NivelSup());
            }else{
                StartCoroutine(NivelNoSup());
            }
        }

        G_Continuar.SetActive(false);

        btnResponder_Gameobject.SetActive(true);
    }

    public void ResponderVolumen(string S){
        // Commas become dots so that "2,5" and "2.5" both parse to 2.5 under the invariant
        // culture. If parsing fails, TryParse stores 0.
        string S2 = S.Replace(",",".");
        float.TryParse(S2, NumberStyles.Float, CultureInfo.InvariantCulture, out F_VolumenResp);
    }

    public void ResponderMedidaVolumen(int I){
        I_VolumenMedidaResp = I;
    }

    /// <summary>
    /// Appends every item of L1 to L2 without clearing L2 first.
    /// </summary>
    private void CopyList(List<MEDIA_MAS1_PreguntasL3> L1, List<MEDIA_MAS1_PreguntasL3> L2){
        for (int i = 0; i < L1.Count; i++)
        {
            L2.Add(L1[i]);
        }
    }

    /// <summary>
    /// Shows G at once and hides it after T seconds.
    /// </summary>
    IEnumerator DelayDeactive(GameObject G, float T){
        G.SetActive(true);
        yield return new WaitForSeconds(T);
        G.SetActive(false);
    }
}
