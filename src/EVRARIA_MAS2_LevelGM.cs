using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one level scene: loads up to five questions per level, checks yes/no answers (levels 1 and
/// 2) or label order (level 3), places a star per answer and shows the pass or retry screen.
/// </summary>
public class EVRARIA_MAS2_LevelGM : MonoBehaviour
{
    //Declaraciones.
    #region Cosas Varias
    //Funcionalidades
    ChangeScene ChangeScene;
    EVRARIA_MAS2_GeneralGM GGM;

    //Strings
    [Header("Strings")]
    //Textos de preguntas de Figuras. 0=Cuadrado 1=Circulo 2=Triangulo
    public string[] S_TextoFiguras;
    //Seleccion Respuesta
    public string S_Respuesta;

    //Integers
    [Header("Integers")]
    //Nivel Actual
    public int I_ActLevel;
    //Cantidad de preguntas Total del nivel Actual
    public int I_MaxPreguntas1Y2;
    public int I_MaxPreguntas3;
    //Num de prgunta Actual
    public int I_ActPregunta = 1;
    //Num de respuestas correctas.
    public int I_RespuestasCorrectas;
    // Lista para guardar las respuestas del nivel 3
    public List<int> I_OrdenRespuestasLevel3;
    //Bools
    #region

    //Nueva pregunta
    public bool B_NewPreg = true;
    //No dejar responder hasta que se seleccione alguna respuesta
    [Header("Bool")]
    public bool B_DejarResponder;
    //Bool de seguridad, para que no te deje cambiar de respuesta mientras se actualizan las preguntas
    public bool B_Resetando;
    //Nivel terminado
    public bool B_IsLevelDone;
    #endregion
    //Preguntas
    #region
    //Lista de preguntas
    [Header("Preguntas")]
    public List<EVRARIA_MAS2_Preguntas> Pr_Preguntas;
    //Pregunta Actual
    public EVRARIA_MAS2_Preguntas Pr_ActPregunta;
    #endregion
    //UI
    #region 
    //Lista de imagenes de las preguntas.
    [Header("Images")]
    public List<Image> Im_FigurasPrguntas;
    //Imagenes de los botones de respuesta Si y No
    public Image Im_Button1;
    public Image Im_Button2;

    //Sprites de los botones de respuestas
    [Header("Sprites")]
    public Sprite Sp_NormalButton;
    public Sprite Sp_SelectedButton;

    //Textos de la UI.
    [Header("TMP_Texts")]
    public TMP_Text T_TextoPreguntaFigura;
    #endregion
    //Gameobject
    #region  
    //Gameobjects de las respuestas
    [Header("GameObjects")]
    public GameObject G_Respuestas;
    //GameObject para organizar los iconos de respuestas correctas
    public GameObject G_ConteoCorrectas;
    public GameObject G_ConteoPosLevel;
    public GameObject G_ConteoPosChange;
    //Iconos de respuestas correctas/falsas. [0]=Correcta [1]=Falsa
    public GameObject[] G_IconosRespuesta;
    //Pantalla de carga falsa
    public GameObject G_PantallaDeCargaFalsa;
    //GameObject de los niveles
    public GameObject G_Level1_2;
    public GameObject G_Level3;

    //Canvas's de Pasar Nivel / Reinicar nivel
    public GameObject G_ChangeLevel;
    public GameObject G_Levels;
    public GameObject G_RepeatButton;
    public GameObject G_NextLevelButton;
    public GameObject G_BackToMenuButton;

    //Animaciones de Respuestas Correctas/Falsas
    public GameObject G_AnimCorrect;
    public GameObject G_AnimMal;

    //Textos N:Superado
    public GameObject G_NivelSup;
    public GameObject G_NivelNoSup;

    //Espacios de Respuestas para nivel 3
    public EVRARIA_MAS2_EspacioRes G_Espacio1;
    public EVRARIA_MAS2_EspacioRes G_Espacio2;

    //Funcionalidad nivel 3
    // Lista de fondos
    public List <GameObject> G_Fondos;
    // OB para habilitar la accion del OB2
    public GameObject G_NextPregIfMal;
    //Boton responder
    public GameObject G_buttonResponder;
    // Etiqueta 1 (level 3)
    public EVRARIA_MAS2_Etiquetas etiqueta1;
    // Etiqueta 2 (level 3)
    public EVRARIA_MAS2_Etiquetas etiqueta2;
    #endregion
    public GameObject estrellaInvisibleHolder;
    #endregion
    // Etiqueta del nivel 3
    [Header("Etiquetas")]
    public GameObject[] G_Etiquetas; 
    //Funciones de Start
    #region Funciones de Start
    private void Start()
    {
        foreach (GameObject G in G_Fondos)
        {
            G.SetActive(false);
        }
        ChangeScene = GetComponent<ChangeScene>();

        // The general manager must exist in the scene with this tag before Start runs, or this
        // line throws.
        GGM = GameObject.FindGameObjectWithTag("Level/GGM").GetComponent<EVRARIA_MAS2_GeneralGM>();

        //Inicializamos los canvas que no deben estar activos al empezar.
        G_AnimCorrect.SetActive(false);
        G_AnimMal.SetActive(false);
        G_NivelSup.SetActive(false);

        //Seteamos el nivel actual que seleccions en el menu.
        I_ActLevel = GGM.I_LevelSelected - 1;

        //Invocamos de cargar el nivel.
        Invoke("StartLevel", 2);

        //Nos aseguramos de tener activo la lista de Niveles y desactivados los canvas de cambiar de nivel o repetir.
        G_Levels.SetActive(true);
        G_ChangeLevel.SetActive(false);

        //Invocamos la configuracion del Nivel.
        StartCoroutine(ConfigNivel());
    }

    private void StartLevel()
    {
        G_PantallaDeCargaFalsa.SetActive(false);
    }
    #endregion
    private void Update()
    {
        // Si se encuentra en el nivel 3, declarar si se deja responder
        if (I_ActLevel == 3)
        {
            // Answering in level 3 is allowed only once both slots hold a label; 0 marks an empty
            // slot, so a value of 0 can never be a real label id.
            if ( I_OrdenRespuestasLevel3.Count == 2 && !I_OrdenRespuestasLevel3.Contains(0) )
            {
                B_DejarResponder = true;
                
            }
            else
            {
                B_DejarResponder = false;
            }
        }
    }

    //Leer toda la lista de reppuestas y preguntas.
    private void AñadirPreguntas()
    {
        Pr_Preguntas.Clear();

        // Questions are Resources assets named "N{level}_P{n}", for example "N2_P4"; a missing
        // asset is added as null and fails when picked.
        if (I_ActLevel != 3)
        {
            for (int i = 1; i <= I_MaxPreguntas1Y2; i++)
            {
                Debug.Log("Load N" + I_ActLevel + "_P" + i);
                Pr_Preguntas.Add(Resources.Load<EVRARIA_MAS2_Preguntas>("N" + I_ActLevel + "_P" + i));
            }
        }
        else if (I_ActLevel == 3)
        {
            for (int i = 1; i <= I_MaxPreguntas3; i++)
            {
                Pr_Preguntas.Add(Resources.Load<EVRARIA_MAS2_Preguntas>("N" + I_ActLevel + "_P" + i));
            }
        }
    }

  
    //Seleccionar pregunta Random
    private void SeleccionarPregunta()
    {
        // Picks at random and removes the pick, so no question repeats within a level; an empty
        // list makes Range return 0 and the indexer throws.
        Pr_ActPregunta = Pr_Preguntas[UnityEngine.Random.Range(0, Pr_Preguntas.Count)];
        Pr_Preguntas.Remove(Pr_ActPregunta);
    }


    //Setear una pregunta
    private void SetearPregunta()
    {
        //Nivel 3, Setear fondos
        for (int i = 0; i < I_ActLevel; i++)
        {
            G_Fondos[i].SetActive(true);
        }
        //Setear  Imagenes de las figuras de las preguntas.
        if (Pr_ActPregunta.Sp_Figuras != null)
        {
            for (int i = 0; i < Im_FigurasPrguntas.Count; i++)
            {
                // Sp_Figuras must have at least as many sprites as there are tagged question
                // images.
                Im_FigurasPrguntas[i].sprite = Pr_ActPregunta.Sp_Figuras[i];
            }
        }


        //Nivel 3, Setear Etiquetas
        if (I_ActLevel == 3)
        {
            for (int i = 0; i < G_Etiquetas.Length; i++)
            {
                // Label texts map by index to the order FindGameObjectsWithTag returned, which
                // Unity does not guarantee.
                G_Etiquetas[i].GetComponentInChildren<TMP_Text>().text = Pr_ActPregunta.S_TextoEtiquetas[i];
            }
        }
    }

    //Seleccionar una de las respuestas y cambiar los sprites
    public void SelcRespuesta1()
    {
        // A choice is taken only while a question is open; ResponderCR clears B_NewPreg so the
        // answer cannot change during feedback.
        if (B_NewPreg)
        {
            S_Respuesta = "Es";
            if (Sp_NormalButton != null)
            {
                Im_Button1.sprite = Sp_SelectedButton;
                Im_Button2.sprite = Sp_NormalButton;
            }
            B_DejarResponder = true;
        }
    }

    public void SelcRespuesta2()
    {
        if (B_NewPreg)
        {
            S_Respuesta = "No Es";
            if (Sp_NormalButton != null)
            {
                Im_Button2.sprite = Sp_SelectedButton;
                Im_Button1.sprite = Sp_NormalButton;
            }
            B_DejarResponder = true;
        }
    }

    //Responder preguntas
    public void Responder()
    {
        StartCoroutine(ResponderCR());
    }

    /// <summary>
    /// Each answer replaces placeholder child I_ActPregunta-1 of the star row with a right or wrong
    /// icon at the same sibling index, so the row keeps five slots in question order.
    /// </summary>
    public IEnumerator ResponderCR()
    {
        if (B_DejarResponder)
        {
            // Both flags drop before the two-second wait so repeated presses cannot score the same
            // question twice.
            B_NewPreg = false;
            B_DejarResponder = false; 
            if (I_ActLevel != 3)
            {
                if (Pr_ActPregunta.S_RespuestaCorrecta == S_Respuesta)
                {
                    //Animacion Correcto
                    G_buttonResponder.SetActive(false);
                    G_AnimCorrect.SetActive(true);
                    G_AnimCorrect.GetComponent<Animator>().Play("GoodAnim");
                    yield return new WaitForSeconds(2);

                    //Codigo Responder.
                    G_AnimCorrect.SetActive(false);
                    I_RespuestasCorrectas++;

                    Vector3 posDest = G_ConteoCorrectas.transform.position;

                    // Destroy takes effect at frame end, so the new star inserted at the same
                    // index ends up in that slot.
                    Destroy(G_ConteoCorrectas.transform.GetChild(I_ActPregunta - 1).gameObject);

                    Debug.Log(I_ActPregunta);

                    GameObject Estrella = Instantiate(G_IconosRespuesta[0], posDest, Quaternion.identity, G_ConteoCorrectas.transform);
                    Estrella.transform.SetSiblingIndex(I_ActPregunta - 1);

                    S_Respuesta = null;
                    I_ActPregunta++;

                    StartCoroutine(ConfigPreguntas());
                }
                else
                {
                    G_buttonResponder.SetActive(false);
                    G_AnimMal.SetActive(true);
                    G_AnimMal.GetComponent<Animator>().Play("WrongAnim");
                    yield return new WaitForSeconds(2);

                    //Codigo Responder.
                    G_AnimMal.SetActive(false);
                    Vector3 posDest = G_ConteoCorrectas.transform.position;

                    Destroy(G_ConteoCorrectas.transform.GetChild(I_ActPregunta - 1).gameObject);

                    Debug.Log(I_ActPregunta);

                    GameObject Estrella = Instantiate(G_IconosRespuesta[1], posDest, Quaternion.identity, G_ConteoCorrectas.transform);
                    Estrella.transform.SetSiblingIndex(I_ActPregunta - 1);

                    // A wrong answer does not advance here; the player moves on through NextPreg
                    // from this button.
                    G_NextPregIfMal.SetActive(true);
                }

            }
            else //Nivel 3
            {
                etiqueta1.sePuedeMoverEtiqueta = false;
                etiqueta2.sePuedeMoverEtiqueta = false;
                // Both slots must match the question's expected order exactly; partial matches
                // count as wrong.
                if (I_OrdenRespuestasLevel3[0] == Pr_ActPregunta.I_OrdenRespuestas[0] && I_OrdenRespuestasLevel3[1] == Pr_ActPregunta.I_OrdenRespuestas[1])
                {
                    //Animacion Correcto
                    G_buttonResponder.SetActive(false);
                    G_AnimCorrect.SetActive(true);
                    G_AnimCorrect.GetComponent<Animator>().Play("GoodAnim");
                    yield return new WaitForSeconds(2);

                    //Codigo Responder.
                    G_AnimCorrect.SetActive(false);
                    I_RespuestasCorrectas++;

                    Vector3 posDest = G_ConteoCorrectas.transform.position;

                    Destroy(G_ConteoCorrectas.transform.GetChild(I_ActPregunta - 1).gameObject);

                    Debug.Log(I_ActPregunta);

                    GameObject Estrella = Instantiate(G_IconosRespuesta[0], posDest, Quaternion.identity, G_ConteoCorrectas.transform);
                    Estrella.transform.SetSiblingIndex(I_ActPregunta - 1);

                    I_ActPregunta++;

                    StartCoroutine(ConfigPreguntas());

                    // Luego de responder resetear lista de respuestas
                    I_OrdenRespuestasLevel3[0] = 0; I_OrdenRespuestasLevel3[1] = 0;
                    // Resetear los espacios de etiquetas
                    
                    StartCoroutine(EspacioEtiquetasVacio());
                }
                else
                {
                    G_buttonResponder.SetActive(false);
                    Debug.Log("AHHHHH");
                    G_AnimMal.SetActive(true);
                    G_AnimMal.GetComponent<Animator>().Play("WrongAnim");
                    yield return new WaitForSeconds(2);

                    //Codigo Responder.
                    G_AnimMal.SetActive(false);
                    Vector3 posDest = G_ConteoCorrectas.transform.position;

                    Destroy(G_ConteoCorrectas.transform.GetChild(I_ActPregunta - 1).gameObject);

                    Debug.Log(I_ActPregunta);

                    GameObject Estrella = Instantiate(G_IconosRespuesta[1], posDest, Quaternion.identity, G_ConteoCorrectas.transform);
                    Estrella.transform.SetSiblingIndex(I_ActPregunta - 1);

                    G_NextPregIfMal.SetActive(true);
                }
            }
        }
    }
    public void NextPreg() 
    {
        if (I_ActLevel != 3)
        {
            S_Respuesta = null;
            I_ActPregunta++;
            StartCoroutine(ConfigPreguntas());
        }
        else
        {
            I_ActPregunta++;
            StartCoroutine(ConfigPreguntas());
            // Luego de responder resetear lista de respuestas
            I_OrdenRespuestasLevel3[0] = 0; I_OrdenRespuestasLevel3[1] = 0;
            // Resetear los espacios de etiquetas

            StartCoroutine(EspacioEtiquetasVacio());
            G_buttonResponder.SetActive(true);
        }

        G_NextPregIfMal.SetActive(false);
    }

    /// <summary>
    /// The slots are cleared one after another with a 0.1 s gap.
    /// </summary>
    private IEnumerator EspacioEtiquetasVacio()
    {
        G_Espacio1.NullEtiqueta();
        yield return new WaitForSeconds(.1f);
        G_Espacio2.NullEtiqueta();
    }

    #region CORUTINAS
    /// <summary>
    /// Expects I_ActLevel to hold the level index (0 to 2) on entry and leaves it holding the level
    /// number (1 to 3).
    /// </summary>
    private IEnumerator ConfigNivel() //Esta corutina se llama cada vez que cambia el nivel.
    {
        //------------------------------
        //Setear el texto de figuras en el nivel actual
        T_TextoPreguntaFigura.text = S_TextoFiguras[I_ActLevel];
        I_ActLevel++;
        //------------------------------

        //Añadir la cantidad de preguntas del nivel actual.
        AñadirPreguntas();

        //Activar/desactivar los gameobjects de los niveles.
        //LEVELS 1 y 2
        if (I_ActLevel != 3)
        {
            G_Level1_2.SetActive(true);
            G_Level3.SetActive(false);
        }
        else //LEVEL 3
        {
            G_Level1_2.SetActive(false);
            G_Level3.SetActive(true);
        }

        Im_FigurasPrguntas.Clear();

        // Waits so the level objects just activated are found by the tag search below.
        yield return new WaitForSeconds(.1f);


        //Encontrar los GameObject con etiqueta de las Image de las preguntas y ordenarlas en una lista.  
        GameObject[] G_temp = GameObject.FindGameObjectsWithTag("Level/Image/Preguntas");
        foreach (GameObject G_buscador in G_temp)
        {
            Im_FigurasPrguntas.Add(G_buscador.GetComponent<Image>());
        }

        if (GameObject.FindGameObjectsWithTag("Level/Etiquetas")!=null)
        {
            G_Etiquetas = GameObject.FindGameObjectsWithTag("Level/Etiquetas");
        }
        StartCoroutine(ConfigPreguntas());
        yield return new WaitForSeconds(0);
    }

    private IEnumerator ConfigPreguntas() //Esta corutina se llama cada vez que cambia la pregunta.
    {
        // Each level has five questions; the sixth call shows the result screen instead.
        if (I_ActPregunta <= 5)
        {
            //Activar script arrastrar imagenes si esta en nivel 3
            if(I_ActLevel == 3)
            {
                G_buttonResponder.SetActive(true);
                etiqueta1.sePuedeMoverEtiqueta = true;
                etiqueta2.sePuedeMoverEtiqueta = true;
            }

            yield return new WaitForSeconds(.1f);

            //Seleccionar una pregunta de la lista que acabamos de crear antes. (SI)
            SeleccionarPregunta();

            //Setear la pregunta
            SetearPregunta();

            // B_Resetando is only true for a single frame.
            B_Resetando = true;
            B_NewPreg = true;

            yield return new WaitForSeconds(0f);

            B_Resetando = false;

            yield return new WaitForSeconds(.1f);

            if (I_ActLevel == 3)
            {
                // Returns both labels to their starting parents for the new question.
                etiqueta1.gameObject.transform.parent = etiqueta1.G_OriginalParent.transform;
                etiqueta2.gameObject.transform.parent = etiqueta2.G_OriginalParent.transform;

                etiqueta1.NullThing();
                etiqueta2.NullThing();
            }
        }
        else 
        {
            if (I_ActLevel < 3)
            {
                I_ActPregunta = 1;

                G_BackToMenuButton.SetActive(true);
                G_ChangeLevel.SetActive(true);

                B_IsLevelDone = true;

                // Passing needs at least 3 of 5 correct; repeating is always offered.
                if (I_RespuestasCorrectas < 3)
                {
                    G_NivelNoSup.SetActive(true);
                    G_NivelSup.SetActive(false);

                    G_RepeatButton.SetActive(true);
                    G_NextLevelButton.SetActive(false);
                }
                else
                {
                    G_NivelNoSup.SetActive(false);
                    G_NivelSup.SetActive(true);

                    G_RepeatButton.SetActive(true);
                    G_NextLevelButton.SetActive(true);
                }
            }
            else
            {
                G_ChangeLevel.SetActive(true);
                B_IsLevelDone = true;
                G_BackToMenuButton.SetActive(true);

                if (I_RespuestasCorrectas < 3)
                {
                    G_NivelNoSup.SetActive(true);
                    G_NivelSup.SetActive(false);

                    G_RepeatButton.SetActive(true);
                }
                else
                {
                    G_NivelNoSup.SetActive(false);
                    G_NivelSup.SetActive(true);

                    G_RepeatButton.SetActive(true);
                }
                // Level 3 is the last, so there is never a next level button.
                G_NextLevelButton.SetActive(false);
            }
        }
    }
    #endregion
    //Esta funcion pasa al siguiente nivel.
    //btn
    public void NextLevel()
    {
        StartCoroutine(NextLevelCR());
    }
    
    private IEnumerator NextLevelCR()
    {
        //Desactivar las cosas necesarias.
        G_NivelNoSup.SetActive(false);
        G_NivelSup.SetActive(false);

        G_PantallaDeCargaFalsa.SetActive(true);

        I_ActPregunta = 1;
        I_RespuestasCorrectas = 0;

        // The old stars are destroyed and five empty placeholders rebuilt, which the answer code
        // indexes by question number.
        foreach (Transform T_PosCont in G_ConteoCorrectas.transform)
        {
            Destroy(T_PosCont.gameObject);
        }
        InstanciarEstrellasInvisiblesHolder();
        G_ChangeLevel.SetActive(false);
        B_IsLevelDone = false;

        StartCoroutine(ConfigNivel());

        yield return new WaitForSeconds(1);

        G_PantallaDeCargaFalsa.SetActive(false);
    }

    //Esta funcion va a reiniciar el nivel.
    //btn
    public void RepeatLevel()
    {
        I_ActPregunta = 1;
        I_RespuestasCorrectas = 0;

        foreach (Transform T_PosCont in G_ConteoCorrectas.transform)
        {
            Destroy(T_PosCont.gameObject);
        }
        InstanciarEstrellasInvisiblesHolder();

        G_ChangeLevel.SetActive(false);
        B_IsLevelDone = false;

        // ConfigNivel adds one back, so the same level loads again.
        I_ActLevel--;

        StartCoroutine(ConfigNivel());
    }
    void InstanciarEstrellasInvisiblesHolder()
    {
        for (int i = 0; i < 5; i++)
        {
            Instantiate(estrellaInvisibleHolder, G_ConteoCorrectas.transform);
        }
    }

    public void BackToMenu()
    {
        // The general manager is destroyed before going back, so the menu scene works with its own
        // copy.
        Destroy(GGM.gameObject);
        ChangeScene.changeSceneString("EVRARIA_MAS2_MainMenu");
    }
}
