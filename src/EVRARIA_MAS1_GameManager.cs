/*
 * Runs one level of a view-identification exercise: for each situation it picks a figure and a
 * viewpoint, spawns the figure prefab, places the view arrow, loads three option images A, B and C
 * from disk, and scores the option the player picks. Start launches a coroutine that finds scene
 * objects by name, reads the level from a Nivel1 or Nivel2 tag and shows the first situation.
 * Answer buttons call SetearRespuesta and then VerificarRespuesta, which records the score and
 * hands off to EsperandoParaSetearSiguienteSituacion. That coroutine waits for PresionarContinuar
 * after a wrong answer, pauses, then shows the next situation until five are done, when
 * TerminarNivel plays the end animation. The correct option of the current situation is kept in
 * respuestaEsperada, and vistasQueHanAparecido carries the views already used across picks so they
 * do not repeat within a cycle.
 */
using System.Collections.Generic;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class EVRARIA_MAS1_GameManager : MonoBehaviour
{
    /// <summary>
    /// Label text of the btn_Responder button, reached through its first child in
    /// ReferenciasYSetearNivelPrimeraVez.
    /// </summary>
    private Text textoBtnResponder;
    /// <summary>
    /// Set only after a wrong answer; EsperandoParaSetearSiguienteSituacion polls it and
    /// PresionarContinuar clears it.
    /// </summary>
    private bool esperandoAQueBtnContinuarSeaPresionado = false; //Este controla que el player apriete el botón de continuar
    /// <summary>
    /// Index 0 is shown while the player can answer and index 1 while a Continue press is awaited;
    /// PrenderApagarBotonesResponderContinuar switches between them.
    /// </summary>
    [SerializeField] private GameObject[] botonesResponderContinuar = new GameObject[2];
    /// <summary>
    /// One holder per option, in A, B, C order; each receives the sprite loaded for its option.
    /// </summary>
    [SerializeField] private EVRARIA_MAS1_CambiarImagenRespuesta[] imagenHolder = new EVRARIA_MAS1_CambiarImagenRespuesta[3];
    /// <summary>
    /// Base folder for the option images; set in Awake and used by SetearImagenesRespuestas to
    /// build file URLs.
    /// </summary>
    private string AppPath = "";
    public GameObject ManagerGestor;

    public Transform parentFigura;

    /// <summary>
    /// Filled by name in ReferenciasYSetearNivelPrimeraVez in A, B, C order; the Button components
    /// are disabled during the pause between situations.
    /// </summary>
    private UnityEngine.UI.Button[] botonesRespuestas = new UnityEngine.UI.Button[3];
    private UnityEngine.UI.Image[] imagenesBotonesRespuesta = new Image[3];
    private UnityEngine.UI.Image imagenRespuesta;
    /// <summary>
    /// SinSetearTodavia marks that no option has been chosen yet.
    /// </summary>
    private enum Respuestas { A, B, C, SinSetearTodavia };
    /// <summary>
    /// Correct option of the situation on screen, compared against respuesta in VerificarRespuesta.
    /// </summary>
    private Respuestas respuestaEsperada;
    private Respuestas respuesta;

    /// <summary>
    /// Stays 0 if neither level tag is found, in which case SetearSituacion only logs an error.
    /// </summary>
    private int nivelActual;
    
    /// <summary>
    /// Counts finished situations; reaching five ends the level, and the value before each
    /// increment picks the box to paint in imagenesRespuestas.
    /// </summary>
    private int situacionesRealizadas = 0;
    private int situacionesCorrestas = 0;
    private int situacionesIncorrectas = 0;

    private UnityEngine.UI.Text txtNivelActual;

    //--------DEBUG------------
    private const float timeDebug = 0.001f;
    private float timerDebug = timeDebug;
    private int iteracionesDebug = 0;
    /// <summary>
    /// Used by SiguienteNivel to set the Nivel2 verification tag before the scene reloads.
    /// </summary>
    public MEDIA_MAS1_MainMenuBtnsManager managerBotones;
    /// <summary>
    /// Holds the first level-2 view that VistaRepetidaDebug sees; 0 means none has been recorded
    /// yet.
    /// </summary>
    private int vistaAnterior = 0;
    /// <summary>
    /// Level, figure and view typed into the debug input fields; each is 0 if its field is not a
    /// whole number.
    /// </summary>
    private int nivelDebug = 0;
    private int figuraDebug = 0;
    private int vistaDebug = 0;
    [SerializeField] private UnityEngine.UI.InputField inputFieldNivel;
    [SerializeField] private UnityEngine.UI.InputField inputFieldFigura;
    [SerializeField] private UnityEngine.UI.InputField inputFieldVista;
    //-------------------------

    //------------------------- Vistas

    //Posibles Vistas
    private enum enumVistas {frente, ladoDerecho, arriba, ladoIzquierdo}

    /// <summary>
    /// Arrow objects indexed by view minus one; SetearGameObjectVista turns on only the one for the
    /// current view.
    /// </summary>
    [SerializeField] private GameObject[] vistas = new GameObject[4];

    [Space]
    [SerializeField] private UnityEngine.UI.Text textoVista;
    //-------------------------

    private GameObject figuraActual;

    //-------- RANDOM --------
    private List<int> vistasQuePuedenAparecerNivel1 = new List<int>{1, 2, 3};
    /// <summary>
    /// Only the Count of these candidate lists is used, as the upper bound of the random view draw.
    /// </summary>
    private List<int> vistasQuePuedenAparecerNivel2 = new List<int>{1, 2, 3, 4, 5, 6};
    /// <summary>
    /// Views already used in the current cycle. The list is shared by every call to
    /// ElegirSituacionSegunNivel and is serialized, so it shows in the Inspector.
    /// </summary>
    [SerializeField] private List<int> vistasQueHanAparecido = new List<int>();
    //------------------------

    //-------- CUADRADOS DE RESPUESTAS -------
    private bool respuestaActualCorrecta = false;
    [SerializeField] private Sprite sprRespuestaCorrecta;
    [SerializeField] private Sprite sprRespuestaIncorrecta;
    /// <summary>
    /// One box per situation in order; ActualizarBoxRespuestas paints box n with the correct or
    /// incorrect sprite for situation n.
    /// </summary>
    [SerializeField] private Image[] imagenesRespuestas = new Image[5];
    //----------------------------------------
    
    //--------Animaciones y cosas estéticas-------
    private bool finalizandoSituacion = false;
    [Space]
    [SerializeField] private Animator animCanvasFinNivel;
    [SerializeField] private Animator animCanvasBuenasMalas;
    [SerializeField] private GameObject placeHolderAnimacionesCorrecta;
    [SerializeField] private GameObject placeHolderAnimacionesIncorrecta;
    //-------------------------------------------

    private List<EVRARIA_MAS1_Situaciones> situacionesNivel1 = new List<EVRARIA_MAS1_Situaciones>()
    {
        new EVRARIA_MAS1_Situaciones{figura = 1, vista = 1, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-4.09f, -2.67f, 0.91f)},
        new EVRARIA_MAS1_Situaciones{figura = 1, vista = 2, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.C, posDeFlecha = new Vector3(-1.76f, -2.09f, 2.61f)},
        new EVRARIA_MAS1_Situaciones{figura = 1, vista = 3, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-2.85f, 1.5f, 0.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 2, vista = 1, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-2.0f, 0.0f, -3.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 2, vista = 2, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-0.34f, 0.77f, -2.9f)},
        new EVRARIA_MAS1_Situaciones{figura = 2, vista = 3, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-2.5f, 1.6f, 0.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 3, vista = 1, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.C, posDeFlecha = new Vector3(-1.7f, -0.6f, -3.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 3, vista = 2, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(0.92f, 0.33f, -3.4f)},
        new EVRARIA_MAS1_Situaciones{figura = 3, vista = 3, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.B, posDeFlecha = new Vector3(-2.0f, 0.7f, 0.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 4, vista = 1, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-2.4f, -0.6f, -3.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 4, vista = 2, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.B, posDeFlecha = new Vector3(0.17f, 0.85f, -4.19f)},
        new EVRARIA_MAS1_Situaciones{figura = 4, vista = 3, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.B, posDeFlecha = new Vector3(-2.5f, 1.35f, 0.0f)}
    };
    /// <summary>
    /// Each entry ties a figure and view pair to its correct option and the world position of the
    /// view arrow, and ForElegirDatos returns the first entry matching the pair. Level 1 holds
    /// every figure 1 to 4 with every view 1 to 3. Level 2 gives each of figures 1 to 8 two views,
    /// and every view 1 to 6 appears at least once.
    /// </summary>
    private List<EVRARIA_MAS1_Situaciones> situacionesNivel2 = new List<EVRARIA_MAS1_Situaciones>()
    {
        new EVRARIA_MAS1_Situaciones{figura = 1, vista = 1, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.C, posDeFlecha = new Vector3(-2.6f, 0.0f, -1.85f)},
        new EVRARIA_MAS1_Situaciones{figura = 1, vista = 4, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-5f, 0.0f, 0.66f)},
        new EVRARIA_MAS1_Situaciones{figura = 2, vista = 3, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.C, posDeFlecha = new Vector3(-2.5f, 1.88f, 0.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 2, vista = 4, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.B, posDeFlecha = new Vector3(-4.5f, 0.0f, 0.66f)},
        new EVRARIA_MAS1_Situaciones{figura = 3, vista = 6, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-1.6f, 0.0f, 2.8f)},
        new EVRARIA_MAS1_Situaciones{figura = 3, vista = 5, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-2.6f, -2.5f, 0.7f)},
        new EVRARIA_MAS1_Situaciones{figura = 4, vista = 2, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(0.0f, -0.5f, 0.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 4, vista = 6, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-2.7f, 0.0f, 3.4f)},
        new EVRARIA_MAS1_Situaciones{figura = 5, vista = 2, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(0.37f, -0.2f, -1.3f)},
        new EVRARIA_MAS1_Situaciones{figura = 5, vista = 3, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.C, posDeFlecha = new Vector3(-2.3f, 1.3f, 0.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 6, vista = 6, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-3.2f, -0.3f, 5.2f)},
        new EVRARIA_MAS1_Situaciones{figura = 6, vista = 5, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-2.85f, -2.0f, 0.7f)},
        new EVRARIA_MAS1_Situaciones{figura = 7, vista = 5, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-2.85f, -2.0f, 0.7f)},
        new EVRARIA_MAS1_Situaciones{figura = 7, vista = 1, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.C, posDeFlecha = new Vector3(-2.35f, 0.0f, -2.92f)},
        new EVRARIA_MAS1_Situaciones{figura = 8, vista = 3, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.C, posDeFlecha = new Vector3(-2.3f, 1.3f, 0.0f)},
        new EVRARIA_MAS1_Situaciones{figura = 8, vista = 4, respuestaCorrectaSituacion = EVRARIA_MAS1_Situaciones.RespuestaCorrecta.A, posDeFlecha = new Vector3(-5.0f, -0.4f, 1.25f)}

    };
    /// <summary>
    /// Awake runs before Start, so AppPath is settled before the start coroutine builds the first
    /// image URL.
    /// </summary>
    public void Awake()
    {        
        //--------Poniendo En Target en GestorManager--------
        ManagerGestor = GameObject.Find("ManagerGestor");
        // Default path; on macOS the data folder is moved under /Resources/Data, so the image URLs
        // built below use that instead.
        AppPath = Application.dataPath;
        // Without a ManagerGestor object, or for any platform string other than MAC_OSX, AppPath
        // stays Application.dataPath.
        if(ManagerGestor)
        {
            string plataforma = ManagerGestor.GetComponent<GestorManagerController>().Plataforma;
            switch (plataforma)
            {
                case "WINDOWS":
                    break;
                case "MAC_OSX":
                    AppPath = Application.dataPath + "/Resources/Data";
                    break;
            }
        }
    }
    /// <summary>
    /// Waits 0.4 s before looking up scene objects by name, then sets the level from whichever tag
    /// is found first, checking Nivel1 before Nivel2. It fills the answer button arrays in A, B, C
    /// order and clears any chosen option, and a second 0.2 s wait comes before SetearSituacion
    /// shows the first situation. Each Find here expects its object to exist, because a component
    /// is read from the result straight away.
    /// </summary>
    private IEnumerator ReferenciasYSetearNivelPrimeraVez()
    {
        yield return new WaitForSeconds(0.4f);
        
        //Setear Referencias
        textoBtnResponder = GameObject.Find("btn_Responder").transform.GetChild(0).GetComponent<Text>();
        parentFigura = GameObject.Find("EVRARIA_MAS1_ParentFigura").transform;
        txtNivelActual = GameObject.Find("txt_NivelActual").GetComponent<UnityEngine.UI.Text>();

        //Setear Nivel
        if(GameObject.FindWithTag("Nivel1"))
        {
            Debug.Log("NIVEL 1");
            nivelActual = 1;
        }
        else if(GameObject.FindWithTag("Nivel2"))
        {
            Debug.Log("NIVEL 2");
            nivelActual = 2;
        }
        else
        {
            Debug.LogError("ERROR");
        }
        // Shows, for example, Nivel 2; shows Nivel 0 if no tag was found.
        txtNivelActual.text = "Nivel " + nivelActual.ToString();

        
        imagenesBotonesRespuesta[0] = GameObject.Find("btn_AlternativaA").GetComponent<Image>();
        imagenesBotonesRespuesta[1] = GameObject.Find("btn_AlternativaB").GetComponent<Image>();
        imagenesBotonesRespuesta[2] = GameObject.Find("btn_AlternativaC").GetComponent<Image>();

        botonesRespuestas[0] = GameObject.Find("btn_AlternativaA").GetComponent<UnityEngine.UI.Button>();
        botonesRespuestas[1] = GameObject.Find("btn_AlternativaB").GetComponent<UnityEngine.UI.Button>();
        botonesRespuestas[2] = GameObject.Find("btn_AlternativaC").GetComponent<UnityEngine.UI.Button>();

        imagenRespuesta = GameObject.Find("Image_Respuesta").GetComponent<Image>();
        
        ResetearRespuesta();

        //Doble Chequeo
        yield return new WaitForSeconds(0.2f);
        
        SetearSituacion(nivelActual);
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ReferenciasYSetearNivelPrimeraVez());
    }

    // Update is called once per frame
    void Update()
    {
        if(timerDebug < 0.0f)
        {
            timerDebug = timeDebug;
            iteracionesDebug++;
        }
    }

    /// <summary>
    /// From level 1 it sets the Nivel2 tag through managerBotones and reloads the shared level
    /// scene, where ReferenciasYSetearNivelPrimeraVez picks the level by tag. From level 2 it moves
    /// to the transition scene, and any other nivelActual changes nothing. The scene loader is
    /// looked up by the name SceneManager each time.
    /// </summary>
    public void SiguienteNivel()
    {
        ChangeScene SceneManager = GameObject.Find("SceneManager").GetComponent<ChangeScene>();
        if(nivelActual == 1)
        {
            
            managerBotones.CambiarTagVerificadorNivel("Nivel2");
            SceneManager.changeSceneString("EVRARIA_MAS1_Nivel1Y2");
        }
        else if(nivelActual == 2)
        {
            SceneManager.changeSceneString("EVRARIA_MAS1_Transitorio");
        }
    }
    //************************** Debugeo Situaciones **************

    private void VistaRepetidaDebug(EVRARIA_MAS1_Situaciones sit)
    {
        // vistaAnterior is set only while it is 0, so each later level-2 pick is compared with the
        // first view recorded; a match is logged as an error together with its view and figure.
        if(vistaAnterior == 0)
        {
            vistaAnterior = sit.vista;
        }
        else
        {
            if(vistaAnterior == sit.vista)
            {
                Debug.LogError("VISTA SE REPITIO");
                Debug.Log("Vista: " + sit.vista + " Figura: " + sit.figura);
            }
        }
    }
    //************************************************************
    private void TesteoElegirSituaciones()
    {
        // Draws 1000 rounds of five level-2 situations and keeps each round's view sequence unless
        // the checks below match it to an earlier one, then logs every kept sequence and their
        // count. The shared vistasQueHanAparecido is cleared after each round so every round
        // starts a fresh cycle. The local array of the same name hides that field inside the loop,
        // hence the this. prefix.
        List<int[]> vistasPrevios = new List<int[]>();
        for(int i = 0; i < 1000; i++)
        {
            int[] vistasQueHanAparecido = new int[5];
            for(int j = 0; j < 5; j++)
            {
                EVRARIA_MAS1_Situaciones temp = ElegirSituacionSegunNivel(2);
                vistasQueHanAparecido[j] = temp.vista;
            }
            this.vistasQueHanAparecido.Clear();
            bool equalArray = false;

            if(vistasPrevios.Count > 0)
            {
                for(int z = 0; z < vistasPrevios.Count; z++)
                {
                    if(vistasPrevios[z] == vistasQueHanAparecido)
                    {
                        equalArray = true;
                    }
                }
            }

            if(!equalArray)
            {
                if(!vistasPrevios.Contains(vistasQueHanAparecido))
                {
                    vistasPrevios.Add(vistasQueHanAparecido);
                }
            }
        }
        for(int i = 0; i < vistasPrevios.Count; i++)
        {
            Debug.Log(vistasPrevios[i][0] + ", " + vistasPrevios[i][1] + ", " + vistasPrevios[i][2] + ", " + vistasPrevios[i][3] + ", " + vistasPrevios[i][4]);
        }

        
        Debug.Log("Cantidad de Arreglos en Lista de Arreglo: " +vistasPrevios.Count);
        
    }

    /// <summary>
    /// Loads only the three option images for the stored debug level, figure and view; the figure
    /// prefab, the arrow and the expected answer stay as they were.
    /// </summary>
    public void CargarNivel1SegunDebug()
    {
        SetearImagenesRespuestas(nivelDebug, figuraDebug, vistaDebug);
    }

    /// <summary>
    /// valor selects the input field to read: 1 for level, 2 for figure, 3 for view; any other
    /// value only logs.
    /// </summary>
    public void SetearValoresCargarNivel1SegunDebug(int valor)
    {
        switch (valor)
        {
            case 1:
                nivelDebug = AyudanteTryParse(inputFieldNivel.text);
                break;
            case 2:
                figuraDebug = AyudanteTryParse(inputFieldFigura.text);
                break;
            case 3:
                vistaDebug = AyudanteTryParse(inputFieldVista.text);
                break;
            default:
                Debug.Log("Error");
                break;
        }
    }

    /// <summary>
    /// Returns the parsed number, or 0 when int.TryParse rejects the text; for example "12" gives
    /// 12 and "1a" gives 0.
    /// </summary>
    private int AyudanteTryParse(string txtParse)
    {
        int toReturn;
        
        if(int.TryParse(txtParse, out toReturn))
        {
            return toReturn;
        }
        else
        {
            return 0;
        }
        
    }
    
    //*********************************** Setear Situaciones **************************
    
    
    private IEnumerator RutinaSetearImagenesRespuestas(string url, Image imagenObjeto, EVRARIA_MAS1_CambiarImagenRespuesta holderImagenRespuesta)
    {
        // Loads one option image from a file URL as a texture and wraps it in a sprite with its
        // pivot at the bottom-left corner. On success the sprite replaces the button's shown image
        // through overrideSprite and is also handed to the holder. On a network or HTTP error only
        // the error is logged, and the image that was shown before stays.
        url += ".png";
        using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(url))
        {
            yield return uwr.SendWebRequest();

            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.LogError(uwr.error);
            }
            else
            {
                var texture = DownloadHandlerTexture.GetContent(uwr);
                Sprite sprTemp = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.0f, 0.0f));
                imagenObjeto.overrideSprite = sprTemp;
                holderImagenRespuesta.sprAUsar = sprTemp;
            }
        }
    }
    private void SetearImagenesRespuestas(int nivel, int figura, int vista)
    {
        string txtUrl = "file://" + AppPath + "/Resources/EVRARIA_MAS1/Image_";

        //Vista
        txtUrl += "N" + nivel.ToString() + "_F" + figura.ToString() + "_V" + vista.ToString();
        // i picks the file suffix together with the button image and holder at the same index: 0
        // is A, 1 is B and 2 is C.
        for(int i = 0; i < 3; i++)
        {
            string tempUrl = txtUrl;
            switch(i)
            {
                case 0:
                    tempUrl += "_A";
                    break;
                case 1:
                    tempUrl += "_B";
                    break;
                case 2:
                    tempUrl += "_C";
                    break;
                default:
                    Debug.LogError("Error Al Cargar los Archivos");
                    break;
            }
            Debug.Log(tempUrl);
            StartCoroutine(RutinaSetearImagenesRespuestas(tempUrl, imagenesBotonesRespuesta[i], imagenHolder[i]));
        }
    }
    
    /// <summary>
    /// Loads the Resources prefab EVRARIA_MAS1_Prefabs/Prefab_N plus level plus _F plus figure, for
    /// example Prefab_N1_F3. It instantiates the prefab, shifts it by resX and resY from the prefab
    /// position and places it under parentFigura. Levels 1 and 2 both shift it by one unit on x,
    /// and any other level leaves it at the prefab position.
    /// </summary>
    private void SetearPrefabFigura(int nivel, int figura)
    {
        string texto = "EVRARIA_MAS1_Prefabs/Prefab_";

        texto += "N" + nivel.ToString() + "_F" + figura.ToString();
        GameObject temp;
        temp = Resources.Load<GameObject>(texto);
        float resX;
        float resY;

        if(nivel == 1)
        {
            resX = 1.0f;
            resY = 0f;
        }
        else if(nivel == 2)
        {
            resX = 1.0f;
            resY = 0f;
        }
        else
        {
            resX = 0f;
            resY = 0f;
        }
        Transform tempTransform = GameObject.Instantiate(temp).GetComponent<Transform>();
        tempTransform.position += new Vector3(resX, resY, 0f); 
        // The parent is assigned after the shift; setting transform.parent keeps the world
        // position, so the offset is preserved.
        tempTransform.parent = parentFigura;
    }

    /// <summary>
    /// Hides the arrow slots, then shows the one for this view and moves it to posFlecha in world
    /// space. The view number counts from 1, so view 3 uses vistas[2], and it must lie between 1
    /// and the length of vistas.
    /// </summary>
    private void SetearGameObjectVista(int vista, Vector3 posFlecha)
    {
        for(int i = 0; i < 6; i++)
        {
            if(vistas[i] != null)
            {
                vistas[i].SetActive(false);
            }
        }
        vistas[vista-1].SetActive(true);
        vistas[vista-1].transform.position = posFlecha;

    }

    /// <summary>
    /// Maps view numbers 1 to 6 to the label shown to the player; any other value only logs an
    /// error and keeps the previous label.
    /// </summary>
    private void SetearTextoVista(int vista)
    {
        switch(vista)
        {
            case 1:
                textoVista.text = "VISTA DESDE EL FRENTE";
                break;
            case 2:
                textoVista.text = "VISTA DESDE EL LADO DERECHO";
                break;
            case 3:
                textoVista.text = "VISTA DESDE ARRIBA";
                break;
            case 4:
                textoVista.text = "VISTA DESDE EL LADO IZQUIERDO";
                break;
            case 5:
                textoVista.text = "VISTA DESDE ABAJO";
                break;
            case 6:
                textoVista.text = "VISTA DESDE ATRÁS";
                break;
            default:
                Debug.LogError("ERROR AL SETEAR EL TEXTO DE LA VISTA ACTUAL");
                break;
        }
    }
    
    /// <summary>
    /// Removes the figure tagged FiguraActual, then picks a situation for the level and applies it
    /// in order: option images, figure prefab, arrow, expected answer and view label. Destroy takes
    /// effect at the end of the frame, so the old and the new figure exist together until then.
    /// </summary>
    private void SetearSituacion(int nivel)
    {

        if(GameObject.FindWithTag("FiguraActual"))
        {
            Destroy(GameObject.FindWithTag("FiguraActual"));
        }
        
        switch(nivel)
        {
            case 1:
                Debug.Log("INTENTANDO SETEAR SITUACION NIVEL 1");
                EVRARIA_MAS1_Situaciones situacionNivel1Actual = ElegirSituacionSegunNivel(1);
                SetearImagenesRespuestas(1, situacionNivel1Actual.figura, situacionNivel1Actual.vista);
                SetearPrefabFigura(1, situacionNivel1Actual.figura);
                SetearGameObjectVista(situacionNivel1Actual.vista, situacionNivel1Actual.posDeFlecha);
                SetearRespuestaEsperada(situacionNivel1Actual);
                SetearTextoVista(situacionNivel1Actual.vista);
                break;
            case 2:
                Debug.Log("INTENTANDO SETEAR SITUACION NIVEL 2");
                EVRARIA_MAS1_Situaciones situacionNivel2Actual = ElegirSituacionSegunNivel(2);
                SetearImagenesRespuestas(2, situacionNivel2Actual.figura, situacionNivel2Actual.vista);
                SetearPrefabFigura(2, situacionNivel2Actual.figura);
                SetearGameObjectVista(situacionNivel2Actual.vista, situacionNivel2Actual.posDeFlecha);
                SetearRespuestaEsperada(situacionNivel2Actual);
                SetearTextoVista(situacionNivel2Actual.vista);
                break;
            default:
                Debug.LogError("ERROR AL SETEAR NIVEL");
                break;
        }
        
    }
    private void SetearRespuestaEsperada(EVRARIA_MAS1_Situaciones sit)
    {
        int valRespuesta = (int)sit.respuestaCorrectaSituacion;
        respuestaEsperada = (Respuestas)valRespuesta;
    }
    /// <summary>
    /// Draws a view that has not been used in the current cycle, then a random figure, and returns
    /// the table entry for that pair. Unity's integer Random.Range excludes its upper bound, so
    /// level 1 draws views 1 to 3 and figures 1 to 4, and level 2 draws views 1 to 6 and figures 1
    /// to 8. Returns null for an unknown level or after 100 passes of the outer loop without a
    /// match.
    /// </summary>
    private EVRARIA_MAS1_Situaciones ElegirSituacionSegunNivel(int nivel)
    {
        int debugLoopTimes = 0;
        EVRARIA_MAS1_Situaciones situacion = null;
        bool situacionEncontrada = false;
        switch(nivel)
        {
            case 1:
                // A full cycle empties the list; for example, after views [2, 3, 1] have been
                // used, the next call starts fresh.
                if(vistasQueHanAparecido.Count >= vistasQuePuedenAparecerNivel1.Count)
                {
                    vistasQueHanAparecido.Clear();
                }
                if(vistasQueHanAparecido.Count < 4)
                {
                    // Redraws while the drawn view is already used. Every figure 1 to 4 has an
                    // entry for views 1 to 3, so the first unused view drawn yields a situation
                    // straight away.
                    while(situacionEncontrada == false && debugLoopTimes < 100)
                    {
                        int tempRandom = UnityEngine.Random.Range(1, vistasQuePuedenAparecerNivel1.Count + 1);
                        if(!vistasQueHanAparecido.Contains(tempRandom))
                        {
                            vistasQueHanAparecido.Add(tempRandom);

                            //Elegir Figura es 1, 2, 3 o 4.
                            int figuraTemp = UnityEngine.Random.Range(1, 5);
                            situacion = ForElegirDatos(nivel, figuraTemp, tempRandom);

                            if(situacion != null)
                            {
                                situacionEncontrada = true;
                                return situacion;
                            }
                        }
                        // Reached only when no situation was returned in this pass; more than two
                        // used views empties the cycle.
                        if(vistasQueHanAparecido.Count > 2)
                        {
                            vistasQueHanAparecido.Clear();
                        }
                        debugLoopTimes++;
                    }
                }
                break;
            case 2:
                // Six used views complete a level-2 cycle and empty the list.
                if(vistasQueHanAparecido.Count >= vistasQuePuedenAparecerNivel2.Count)
                {
                    vistasQueHanAparecido.Clear();
                }
                if(vistasQueHanAparecido.Count < 7)
                {
                    while(situacionEncontrada == false && debugLoopTimes < 100)
                    {
                        int tempRandom = UnityEngine.Random.Range(1, vistasQuePuedenAparecerNivel2.Count + 1);

                        if(!vistasQueHanAparecido.Contains(tempRandom))
                        {
                            vistasQueHanAparecido.Add(tempRandom);
                            // Retries figures for the drawn view until one of them has an entry;
                            // every view 1 to 6 has at least one entry in situacionesNivel2, so a
                            // match exists.
                            while(situacion == null && debugLoopTimes < 100)
                            {
                                int figuraTemp = UnityEngine.Random.Range(1, 9);
                                situacion = ForElegirDatos(nivel, figuraTemp, tempRandom);
                                if(situacion != null)
                                {
                                    situacionEncontrada = true;
                                    return situacion;
                                }
                            }
                        }
                        // Reached only when the drawn view was already used; more than five used
                        // views empties the cycle.
                        if(vistasQueHanAparecido.Count > 5)
                        {
                            vistasQueHanAparecido.Clear();
                        }
                        debugLoopTimes++;
                    }
                    Debug.Log("recorcholis");
                }
                break;
            default:
                Debug.LogError("ERROR AL ELEGIR SITUACIÓN");
                break;
        }
        return null;
    }
    /// <summary>
    /// Searches the level's table from the start and returns the first entry with this figure and
    /// view, or null when the pair is absent or the level is unknown. Level-2 matches also pass
    /// through VistaRepetidaDebug.
    /// </summary>
    private EVRARIA_MAS1_Situaciones ForElegirDatos(int nivel, int figura,  int vista)
    {
        switch(nivel)
        {
            case 1:
                for(int i = 0; i < situacionesNivel1.Count; i++)
                {
                    if(situacionesNivel1[i].figura == figura && situacionesNivel1[i].vista == vista)
                    {
                        return situacionesNivel1[i];
                    }
                }
                break;
            case 2:
                for(int i = 0; i < situacionesNivel2.Count; i++)
                {
                    if(situacionesNivel2[i].figura == figura && situacionesNivel2[i].vista == vista)
                    {
                        VistaRepetidaDebug(situacionesNivel2[i]);
                        return situacionesNivel2[i];
                    }
                }
                break;
            default:
                Debug.LogError("ERROR EN ForElegirDatos");
                break;
        }
        return null;
    }
    /// <summary>
    /// Called with 1, 2 or 3 for options A, B and C; any other value logs an error and keeps the
    /// previous choice.
    /// </summary>
    public void SetearRespuesta(int resp)
    {
        switch(resp)
        {
            case 1:
                respuesta = Respuestas.A;
                break;
            case 2:
                respuesta = Respuestas.B;
                break;
            case 3:
                respuesta = Respuestas.C;
                break;
            default:
                Debug.LogError("ERROR AL SETEAR LA RESPUESTA ACTUAL");
                break;

        }
    }
    private void ResetearRespuesta()
    {
        respuesta = Respuestas.SinSetearTodavia;
    }
    
    /// <summary>
    /// Plays FinBueno only when correct answers strictly outnumber wrong ones, for example 3 to 2;
    /// a result of 2 to 3 plays FinMalo.
    /// </summary>
    private void TerminarNivel()
    {
        Debug.Log("INTENTANDO TERMINAR NIVEL");
        if(situacionesCorrestas > situacionesIncorrectas)
        {
            animCanvasFinNivel.SetTrigger("FinBueno");
        }
        else
        {
            animCanvasFinNivel.SetTrigger("FinMalo");
        }
    }
    private void TerminarSituacion()
    {
        //Se hace algo con la respuesta        
        Debug.Log("TERMINANDO SITUACION");
        
        // finalizandoSituacion blocks a second submission until
        // EsperandoParaSetearSiguienteSituacion clears it after its pause, and the count check
        // stops anything after the fifth situation. The box is painted with the index from before
        // the increment, so the first situation fills box 0. The animation coroutine runs
        // alongside the one that waits to show the next situation.
        if(!finalizandoSituacion && situacionesRealizadas < 5)
        {
            finalizandoSituacion = true;
            //actualizar box
            ActualizarBoxRespuestas(respuestaActualCorrecta, situacionesRealizadas);

            //Aumentar Situacion Actual
            situacionesRealizadas+=1;

            //Resetear Respuesta
            ResetearRespuesta();

            //Corrutina para setear siguiente situación
            StartCoroutine(EsperandoParaSetearSiguienteSituacion(2.0f, nivelActual));
            StartCoroutine(AnimacionesRespuesta(respuestaActualCorrecta, 0.1f, 2f));
        }
    }
    /// <summary>
    /// Does nothing until an option has been chosen. The score is counted here, before
    /// TerminarSituacion checks its guard, and only a wrong answer sets the wait for Continue.
    /// </summary>
    public void VerificarRespuesta()
    {
        if(respuesta != Respuestas.SinSetearTodavia)
        {
            if(respuesta == respuestaEsperada)
            {
                respuestaActualCorrecta = true;
                //Hacer algo si es correcto
                Debug.Log("CORRECTO");
                SumarPuntaje(true);
            }
            else
            {
                respuestaActualCorrecta = false;
                //Hacer algo si es incorrecto
                Debug.Log("INCORRECTO");
                esperandoAQueBtnContinuarSeaPresionado = true;
                SumarPuntaje(false);
            }
            TerminarSituacion();
        }
    }

    private void SumarPuntaje(bool correcto)
    {
        if(correcto)
        {
            situacionesCorrestas++;
        }
        else
        {
            situacionesIncorrectas++;
        }
    }
    /// <summary>
    /// preguntaActual must be below the length of imagenesRespuestas; with a larger value every box
    /// stays unchanged.
    /// </summary>
    private void ActualizarBoxRespuestas(bool respuestaCorrecta, int preguntaActual)
    {
        if(respuestaCorrecta && preguntaActual < imagenesRespuestas.Length)
        {
            imagenesRespuestas[preguntaActual].sprite = sprRespuestaCorrecta;
        }
        else if(!respuestaCorrecta && preguntaActual < imagenesRespuestas.Length)
        {
            imagenesRespuestas[preguntaActual].sprite = sprRespuestaIncorrecta;
        }
    }
    /// <summary>
    /// After a wrong answer it shows Continue in place of Responder and polls every 0.1 s until
    /// PresionarContinuar clears the flag; after a right answer the loop is skipped. It then
    /// disables the answer buttons, waits time seconds, clears finalizandoSituacion, and either
    /// shows the next situation or ends the level after five. Finally it clears the chosen option
    /// and the answer image, re-enables the buttons, hides the first child of each button and shows
    /// Responder again.
    /// </summary>
    private IEnumerator EsperandoParaSetearSiguienteSituacion(float time, int nivel)
    {
        //Cosas a hacer antes de recalcular
        
        PrenderApagarBotonesResponderContinuar(respuestaActualCorrecta);
        while(esperandoAQueBtnContinuarSeaPresionado)
        {
            yield return new WaitForSeconds(0.1f);
        }
        

        // Disabling the Button components stops the player from choosing new options during the
        // pause.
        for(int i = 0; i< botonesRespuestas.Length; i++)
        {
            botonesRespuestas[i].enabled = false;
        }

        //Ya aquí ocurre la situación
        yield return new WaitForSeconds(time);
        
        finalizandoSituacion = false;
        //Setear Situación
        if(situacionesRealizadas < 5)
        {
            SetearSituacion(nivel);
        }
        else
        {
            Debug.Log("ya alcancé el máximo de situaciones posibles en este nivel " + situacionesRealizadas);
            TerminarNivel();
        }


        //Resetear la respuesta que se eligió
        respuesta = Respuestas.SinSetearTodavia;
        imagenRespuesta.overrideSprite = null;
        for(int i = 0; i< botonesRespuestas.Length; i++)
        {
            botonesRespuestas[i].enabled = true;
            if(botonesRespuestas[i].transform.GetChild(0).gameObject.activeInHierarchy)
            {
                botonesRespuestas[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        //Resetear Botones de responder/continuar
        PrenderApagarBotonesResponderContinuar(true);
    }
    /// <summary>
    /// Releases the wait in EsperandoParaSetearSiguienteSituacion; when no wrong answer is pending,
    /// the flag is already false and nothing changes.
    /// </summary>
    public void PresionarContinuar()
    {
        esperandoAQueBtnContinuarSeaPresionado = false;
    }
    private void PrenderApagarBotonesResponderContinuar(bool prenderResponder)
    {
        if(prenderResponder)
        {
            botonesResponderContinuar[0].SetActive(true);
            botonesResponderContinuar[1].SetActive(false);
        }
        else
        {
            botonesResponderContinuar[0].SetActive(false);
            botonesResponderContinuar[1].SetActive(true);
        }
    }
    //*************** Animaciones *************
    private IEnumerator AnimacionesRespuesta(bool respuesta, float timeParaIniciar, float timeParaFinalizar)
    {
        // Fires timeParaIniciar seconds after the answer: Buena for a right answer and Mala for a
        // wrong one, on animCanvasBuenasMalas.
        yield return new WaitForSeconds(timeParaIniciar);
        if(respuesta)
        {
            animCanvasBuenasMalas.SetTrigger("Buena");
        }
        else
        {
            animCanvasBuenasMalas.SetTrigger("Mala");
        }
        yield return new WaitForSeconds(timeParaFinalizar);
    }
}
