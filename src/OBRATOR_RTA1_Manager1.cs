/*
 * Runs a counting mini-game of five rounds, one per object type, which the player picks from shelf
 * buttons. iniciarJuego fades out and waits on the FadeController. Comenzarjuego then picks a
 * random preset case whose group sizes add up to numeroContar, shuffles which group gets which
 * size, and activates that many objects through SetColumnas, recording them in Seleccionados. The
 * player types a count, and getInput and checkAnswer compare it with numeroContar over two
 * attempts, updating buenas, malas and the round's star. MostrarResultado and ApagarResultado then
 * either reopen the input or lead through volverInicio back to the shelves, until juego reaches 5
 * and NivelFinalizado shows the end panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;


public class OBRATOR_RTA1_Manager1 : MonoBehaviour
{

    /// <summary>
    /// Key of the running round ("cuerdas", "peluches", "munecas", "autos" or "baldes");
    /// volverInicio clears it and uses the copy passed to it to find which shelf and ticket to
    /// mark.
    /// </summary>
    public string JuegoActual;

    /// <summary>
    /// Plural noun used in the wrong-answer message, for example "Hay 17 osos de peluches".
    /// </summary>
    public string elemento;
    /// <summary>
    /// buenas counts only answers that were right on the first attempt, while malas counts every
    /// wrong answer, so a round solved on the second try adds 1 to malas and nothing to buenas;
    /// NivelFinalizado compares the two.
    /// </summary>
    public int buenas = 0;
    public int malas = 0;
    /// <summary>
    /// Index of the current round, used as the star index in EvaluarEstrella and increased in
    /// volverInicio; when it reaches 5 the level ends.
    /// </summary>
    public int juego;


    /// <summary>
    /// emepezarDenuevo does nothing unless this is above zero; Comenzarjuego and emepezarDenuevo
    /// set it back to 0.
    /// </summary>
    public int acciones;

    public int numeroContar; // el numero de elemenyos especificos de un conjunto de opciones [VIDEO 2]

    /// <summary>
    /// Last parsed answer; 0 stands for empty or non-numeric input, which checkAnswer ignores.
    /// </summary>
    public int respuesta;

    /// <summary>
    /// Becomes true once the round's answer is right; ApagarResultado uses it to leave the round,
    /// and volverInicio uses it to choose ticket or cross.
    /// </summary>
    public bool RespuestaEvaluada;
    /// <summary>
    /// tachar and arrastrar are interaction modes that activaTachar and activaArrastrar keep from
    /// both being on.
    /// </summary>
    public bool tachar;
    public bool arrastrar;

    public TextMeshProUGUI txtPregunta;

    /// <summary>
    /// Answer attempts left in the round; Comenzarjuego sets it to 2 each round, so the initial 1
    /// only holds before the first round. A value below 2 at a correct answer means a miss came
    /// first.
    /// </summary>
    public int intentos = 1;
    /// <summary>
    /// Remaining uses of emepezarDenuevo in the round, reset to 2 by Comenzarjuego.
    /// </summary>
    public int intentosOrdenar = 2;

    [SerializeField] private GameObject imagenCelebracionConfetti;
    [SerializeField] private GameObject imagenIntentaloDeNuevo;
    [SerializeField] private GameObject imagenIncorrecto;



    public Sprite spriteEstrellaNeutra;
    public Sprite spriteEstrellaConseguida;
    public Sprite spriteEstrellaNoConseguida;

    /// <summary>
    /// One star image per round, indexed by juego.
    /// </summary>
    public Image[] estrellasGFX;



    /// <summary>
    /// Object pools per group. SetColumnas activates the first N items of a list, so each list must
    /// hold at least the largest size its setCasos method can assign: 6 for cuerdas and autos, 5
    /// for peluches, 4 for munecas and 3 for baldes.
    /// </summary>
    public List<GameObject> Grupo1Cuerdas = new List<GameObject>();
    public List<GameObject> Grupo2Cuerdas = new List<GameObject>();
    public List<GameObject> Grupo3Cuerdas = new List<GameObject>();
    public List<GameObject> Grupo4Cuerdas = new List<GameObject>();

    public List<GameObject> Columna1Peluches = new List<GameObject>();
    public List<GameObject> Columna2Peluches = new List<GameObject>();
    public List<GameObject> Columna3Peluches = new List<GameObject>();
    public List<GameObject> Columna4Peluches = new List<GameObject>();

    public List<GameObject> Fila1Munecas = new List<GameObject>();
    public List<GameObject> Fila2Munecas = new List<GameObject>();
    public List<GameObject> Fila3Munecas = new List<GameObject>();
    public List<GameObject> Fila4Munecas = new List<GameObject>();

    public List<GameObject> Fila1Autos = new List<GameObject>();
    public List<GameObject> Fila2Autos = new List<GameObject>();
    public List<GameObject> Fila3Autos = new List<GameObject>();
    public List<GameObject> Fila4Autos = new List<GameObject>();
    public List<GameObject> Fila5Autos = new List<GameObject>();

    public List<GameObject> Grupo1Baldes = new List<GameObject>();
    public List<GameObject> Grupo2Baldes = new List<GameObject>();
    public List<GameObject> Grupo3Baldes = new List<GameObject>();
    public List<GameObject> Grupo4Baldes = new List<GameObject>();
    public List<GameObject> Grupo5Baldes = new List<GameObject>();

    /// <summary>
    /// Every object activated by SetColumnas in the current round; emepezarDenuevo and volverInicio
    /// reset and lock exactly these.
    /// </summary>
    public List<GameObject> Seleccionados = new List<GameObject>();
    /// <summary>
    /// Filled in Start with the five type containers so they can be shown or hidden together.
    /// </summary>
    public List<GameObject> Contenedores = new List<GameObject>();
    /// <summary>
    /// volverInicio reads indexes 1 to 5 of BotonesEstantes for the five types, so it needs at
    /// least six entries; ticketsBotones is read at 0 to 4.
    /// </summary>
    public List<GameObject> BotonesEstantes = new List<GameObject>();
    public List<GameObject> ticketsBotones = new List<GameObject>();
    /// <summary>
    /// Index 0 is shown on the shelf screen and index 1 during a round.
    /// </summary>
    public List<GameObject> fondos = new List<GameObject>();

    public GameObject Interfaz;

    public GameObject Background;
    public GameObject BotonTachar;
    public GameObject BotonArrastrar;

    public GameObject BotonContinuar;

    public GameObject fadeObject;

    public GameObject canvasFinJuego;

    public TMP_InputField inputRespuesta;
    public TextMeshProUGUI textoIncorrecta;
    public Image miniatura;
    public Sprite SprCuerda;
    public Sprite SprAuto;
    public Sprite SprPeluche;
    public Sprite SprMuneca;
    public Sprite SprBalde;

    public GameObject panelGanaste;
    public GameObject panelPerdiste;

    public Sprite SpritePresionado;
    public Sprite SpriteNoPresionado;



    public GameObject ContenedorCuerdas;
    public GameObject ContenedorPeluches;
    public GameObject ContenedorMunecas;
    public GameObject ContenedorAutos;
    public GameObject ContenedorBaldes;

    public GameObject contenedorBotones;

    public Sprite cross;
    public Sprite ticket;

    public Sprite fondo;
    public Sprite fondoAdentro;

    /// <summary>
    /// Hides the answer UI and the continue button until a round starts, and appends the five
    /// containers to Contenedores, adding to whatever it already holds.
    /// </summary>
    void Start()
    {
        Interfaz.SetActive(false);
        BotonContinuar.SetActive(false);

        Contenedores.Add(ContenedorCuerdas);
        Contenedores.Add(ContenedorPeluches);
        Contenedores.Add(ContenedorMunecas);
        Contenedores.Add(ContenedorAutos);
        Contenedores.Add(ContenedorBaldes);
    }

    /// <summary>
    /// Returns to the shelf screen with only fondos[0] visible and every shelf button active; a
    /// shelf made non-interactable by volverInicio stays that way, since SetActive does not touch
    /// interactable.
    /// </summary>
    public void Inicio()
    {
        deactivateExeptOne(fondos, 0);
        activateObjects(BotonesEstantes, true);
    }




    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so caso is 19 to 23, and it doubles as the
    /// expected answer. Each case lists four group sizes that sum to it, for example 20 is 5+6+3+6.
    /// </summary>
    public void setCasosCuerdas()
    {
        Debug.Log("Casos cuerdas");
        int caso = Random.Range(19,24);

        numeroContar = caso;

        List<int> GrupoResp = new List<int>();

        Debug.Log(caso);

        switch (caso)
        {
            case 19:
                GrupoResp.Add(6);
                GrupoResp.Add(5);
                GrupoResp.Add(2);
                GrupoResp.Add(6);
                
                break;
            case 20:
                GrupoResp.Add(5);
                GrupoResp.Add(6);
                GrupoResp.Add(3);
                GrupoResp.Add(6);
                break;
            case 21:
                GrupoResp.Add(5);
                GrupoResp.Add(6);
                GrupoResp.Add(5);
                GrupoResp.Add(5);
                break;
            case 22:
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(4);
                GrupoResp.Add(6);
                break;
            case 23:
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(5);
                break;
        }

        // Builds a random order of the indexes 0 to 3 by drawing until each has appeared once, so
        // every size in GrupoResp is used exactly once and the total stays numeroContar.
        int cont = 0;
        List<int> randomPos = new List<int>();
        do
        {
            int pos = Random.RandomRange(0, 4);
            if (!randomPos.Contains(pos))
            {
                randomPos.Add(pos);
                cont++;
            }
        } while (cont < 4);

        foreach (int value in randomPos)
        {
            Debug.Log("[" + value + "] = " + GrupoResp[value]);
        }

        // For example, with case 19 and randomPos 2,0,3,1, the four groups get 2, 6, 6 and 5
        // strings, which sum to 19.
        SetColumnas(Grupo1Cuerdas, GrupoResp[randomPos[0]], true);
        SetColumnas(Grupo2Cuerdas, GrupoResp[randomPos[1]], true);
        SetColumnas(Grupo3Cuerdas, GrupoResp[randomPos[2]], true);
        SetColumnas(Grupo4Cuerdas, GrupoResp[randomPos[3]], true);

        // Saca un caso al azar
        // Segun ese caso, los casos han sido calculados manualmente, por lo que la respuesta siempre es buena

        Debug.Log(numeroContar);


    } 

    /// <summary>
    /// Same scheme with cases 14 to 18 over four columns, for example 15 is 2+4+4+5.
    /// </summary>
    public void setCasosPeluches()
    {
        Debug.Log("Casos peluches");
        int caso = Random.Range(14, 19);

        numeroContar = caso;

        List<int> GrupoResp = new List<int>();

        Debug.Log(caso);

        switch (caso)
        {
            case 14:
                Debug.Log("caso_14");
                GrupoResp.Add(5);
                GrupoResp.Add(2);
                GrupoResp.Add(5);
                GrupoResp.Add(2);
                break;
            case 15:
                Debug.Log("caso_15");
                GrupoResp.Add(2);
                GrupoResp.Add(4);
                GrupoResp.Add(4);
                GrupoResp.Add(5);
                break;
            case 16:
                Debug.Log("caso_16");
                GrupoResp.Add(5);
                GrupoResp.Add(4);
                GrupoResp.Add(2);
                GrupoResp.Add(5);
                break;
            case 17:
                Debug.Log("caso_17");
                GrupoResp.Add(5);
                GrupoResp.Add(4);
                GrupoResp.Add(3);
                GrupoResp.Add(5);
                break;
            case 18:
                Debug.Log("caso_18");
                GrupoResp.Add(5);
                GrupoResp.Add(4);
                GrupoResp.Add(4);
                GrupoResp.Add(5);
                break;
        }

        int cont = 0;
        List<int> randomPos = new List<int>();
        do
        {
            int pos = Random.RandomRange(0, 4);
            if (!randomPos.Contains(pos))
            {
                randomPos.Add(pos);
                cont++;
            }
        } while (cont < 4);


        // Each column takes one size from the shuffled order, and column sizes range from 2 to 5.
        SetColumnas(Columna1Peluches, GrupoResp[randomPos[0]], true);
        SetColumnas(Columna2Peluches, GrupoResp[randomPos[1]], true);
        SetColumnas(Columna3Peluches, GrupoResp[randomPos[2]], true);
        SetColumnas(Columna4Peluches, GrupoResp[randomPos[3]], true);



        // Saca un caso al azar
        // Segun ese caso, los casos han sido calculados manualmente, por lo que la respuesta siempre es buena

        Debug.Log(numeroContar);


    } 

    /// <summary>
    /// Here caso runs from 1 to 5 and only selects a preset, so numeroContar is set inside each
    /// case; for example case 2 gives 4+3+4+1 = 12.
    /// </summary>
    public void setCasosMunecas()
    {
        Debug.Log("Casos muñecas");
        int caso = Random.Range(1, 6);

        List<int> GrupoResp = new List<int>();

        Debug.Log(caso);

        switch (caso)
        {
            case 1:
                numeroContar = 7;
                GrupoResp.Add(1);
                GrupoResp.Add(2);
                GrupoResp.Add(1);
                GrupoResp.Add(3);
                break;
            case 2:
                numeroContar = 12;
                GrupoResp.Add(4);
                GrupoResp.Add(3);
                GrupoResp.Add(4);
                GrupoResp.Add(1);
                break;
            case 3:
                numeroContar = 16;
                GrupoResp.Add(4);
                GrupoResp.Add(4);
                GrupoResp.Add(4);
                GrupoResp.Add(4);
                break;
            case 4:
                numeroContar = 13;
                GrupoResp.Add(3);
                GrupoResp.Add(4);
                GrupoResp.Add(4);
                GrupoResp.Add(2);
                break;
            case 5:
                numeroContar = 11;
                GrupoResp.Add(2);
                GrupoResp.Add(4);
                GrupoResp.Add(3);
                GrupoResp.Add(2);
                break;
        }
        int cont = 0;
        List<int> randomPos = new List<int>();
        do
        {
            int pos = Random.RandomRange(0, 4);
            if (!randomPos.Contains(pos))
            {
                randomPos.Add(pos);
                cont++;
            }
        } while (cont < 4);

        foreach (int value in randomPos)
        {
            Debug.Log("[" + value + "] = " + GrupoResp[value]);
        }

        // Rows take sizes from 1 to 4, so each row list needs four dolls.
        SetColumnas(Fila1Munecas, GrupoResp[randomPos[0]], true);
        SetColumnas(Fila2Munecas, GrupoResp[randomPos[1]], true);
        SetColumnas(Fila3Munecas, GrupoResp[randomPos[2]], true);
        SetColumnas(Fila4Munecas, GrupoResp[randomPos[3]], true);

        
        
        // Saca un caso al azar
        // Segun ese caso, los casos han sido calculados manualmente, por lo que la respuesta siempre es buena

        Debug.Log(numeroContar);


    }

    /// <summary>
    /// Cases 26 to 30 are spread over five rows, so the shuffle draws from 0 to 4 and runs until
    /// five indexes are taken; case 30 puts 6 cars in every row.
    /// </summary>
    public void setCasosAutos()
    {
        Debug.Log("Casos Autos");
        int caso = Random.Range(26,31);

        numeroContar = caso;

        List<int> GrupoResp = new List<int>();

        Debug.Log(caso);

        switch (caso)
        {
            case 26:
                GrupoResp.Add(6);
                GrupoResp.Add(4);
                GrupoResp.Add(6);
                GrupoResp.Add(4);
                GrupoResp.Add(6);
                break;
            case 27:
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(4);
                GrupoResp.Add(5);
                GrupoResp.Add(6);
                break;
            case 28:
                GrupoResp.Add(6);
                GrupoResp.Add(4);
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                break;
            case 29:
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(5);
                GrupoResp.Add(6);
                break;
            case 30:
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                GrupoResp.Add(6);
                break;
        }
        int cont = 0;
        List<int> randomPos = new List<int>();
        do
        {
            int pos = Random.RandomRange(0, 5);
            if (!randomPos.Contains(pos))
            {
                randomPos.Add(pos);
                cont++;
            }
        } while (cont < 5);

        SetColumnas(Fila1Autos, GrupoResp[randomPos[0]], true);
        SetColumnas(Fila2Autos, GrupoResp[randomPos[1]], true);
        SetColumnas(Fila3Autos, GrupoResp[randomPos[2]], true);
        SetColumnas(Fila4Autos, GrupoResp[randomPos[3]], true);
        SetColumnas(Fila5Autos, GrupoResp[randomPos[4]], true);



        // Saca un caso al azar
        // Segun ese caso, los casos han sido calculados manualmente, por lo que la respuesta siempre es buena

        Debug.Log(numeroContar);


    }

    

    /// <summary>
    /// Cases 9 to 13 over five groups with sizes from 1 to 3, for example 9 is 1+2+3+2+1.
    /// </summary>
    public void setCasosBaldes()
    {
        Debug.Log("Casos Tarros");
        int caso = Random.Range(9,14);

        numeroContar = caso;

        List<int> GrupoResp = new List<int>();

        Debug.Log(caso);

        switch (caso)
        {
            case 9:
                GrupoResp.Add(1);
                GrupoResp.Add(2);
                GrupoResp.Add(3);
                GrupoResp.Add(2);
                GrupoResp.Add(1);
                break;
            case 10:
                GrupoResp.Add(1);
                GrupoResp.Add(2);
                GrupoResp.Add(3);
                GrupoResp.Add(3);
                GrupoResp.Add(1);
                break;
            case 11:
                GrupoResp.Add(3);
                GrupoResp.Add(2);
                GrupoResp.Add(3);
                GrupoResp.Add(2);
                GrupoResp.Add(1);
                break;
            case 12:
                GrupoResp.Add(3);
                GrupoResp.Add(3);
                GrupoResp.Add(3);
                GrupoResp.Add(2);
                GrupoResp.Add(1);
                break;
            case 13:
                GrupoResp.Add(2);
                GrupoResp.Add(2);
                GrupoResp.Add(3);
                GrupoResp.Add(3);
                GrupoResp.Add(3);
                break;
        }

        int cont = 0;
        List<int> randomPos = new List<int>();
        do
        {
            int pos = Random.RandomRange(0, 5);
            if (!randomPos.Contains(pos))
            {
                randomPos.Add(pos);
                cont++;
            }
        } while (cont < 5);


        SetColumnas(Grupo1Baldes, GrupoResp[randomPos[0]], true);
        SetColumnas(Grupo2Baldes, GrupoResp[randomPos[1]], true);
        SetColumnas(Grupo3Baldes, GrupoResp[randomPos[2]], true);
        SetColumnas(Grupo4Baldes, GrupoResp[randomPos[3]], true);
        SetColumnas(Grupo5Baldes, GrupoResp[randomPos[4]], true);



        // Saca un caso al azar
        // Segun ese caso, los casos han sido calculados manualmente, por lo que la respuesta siempre es buena

        Debug.Log(numeroContar);


    } 

    /// <summary>
    /// Activates the first cantidad objects of lista and records them in Seleccionados so later
    /// resets and disables reach them. The do-while runs at least once, so a cantidad of 0 still
    /// activates lista[0]. lista must hold at least cantidad items. Every object needs an
    /// OBRATOR_RTA1_Tachable component.
    /// </summary>
    public void SetColumnas(List<GameObject> lista, int cantidad, bool active)
    {
        Debug.Log("activar " + cantidad + " veces");
        int ite = 0;
        do
        {
            Debug.Log("activar " + ite);
            lista[ite].SetActive(active);
            lista[ite].GetComponent<OBRATOR_RTA1_Tachable>().checktachado();
            Seleccionados.Add(lista[ite]);
            ite++;
        } while (ite < cantidad);
    }

    /// <summary>
    /// Turning tachar on forces arrastrar off, while turning it off leaves arrastrar as it is;
    /// checkButtons then redraws both buttons.
    /// </summary>
    public void activaTachar(bool resp)
    {
        tachar = resp;
        if (tachar)
        {
            arrastrar = false;
        }
        checkButtons();
    }

    /// <summary>
    /// Mirror of activaTachar: turning arrastrar on forces tachar off.
    /// </summary>
    public void activaArrastrar(bool resp)
    {
        arrastrar = resp;
        if (arrastrar)
        {
            tachar = false;
        }
        checkButtons();

    }

    /// <summary>
    /// Derives both button sprites from the flags alone, so it can be called after any change to
    /// them.
    /// </summary>
    public void checkButtons()
    {
        if (arrastrar)
        {
            BotonArrastrar.GetComponent<Image>().sprite = SpritePresionado;
        }
        else
        {
            BotonArrastrar.GetComponent<Image>().sprite = SpriteNoPresionado;
        }

        if (tachar)
        {
            BotonTachar.GetComponent<Image>().sprite = SpritePresionado;
        }
        else
        {
            BotonTachar.GetComponent<Image>().sprite = SpriteNoPresionado;
        }
    }

    /// <summary>
    /// Restarts the player's work in the round. Nothing happens until acciones is above zero; after
    /// that acciones is cleared even when no resets remain. With intentosOrdenar at 2 the player
    /// gets two resets, and each one clears both modes and returns every object in Seleccionados to
    /// uncrossed, outside the chest and at its initial position.
    /// </summary>
    public void emepezarDenuevo()
    {

        if (acciones > 0)
        {
            acciones = 0;

            if (intentosOrdenar > 0)
            {
                intentosOrdenar--;
                tachar = false;
                arrastrar = false;

                BotonArrastrar.GetComponent<Image>().sprite = SpriteNoPresionado;
                BotonTachar.GetComponent<Image>().sprite = SpriteNoPresionado;

                resetLista(Seleccionados);

            }
            else
            {
                Debug.Log("No tienes mas intentos");
            }

        }
        else
        {
            Debug.Log("Aun no haces nada");
        }

    }

    /// <summary>
    /// Each object must carry both OBRATOR_RTA1_Tachable and OBRATOR_RTA1_DragSprite. Pinicial is the
    /// position the object returns to.
    /// </summary>
    public void resetLista(List<GameObject> Lista)
    {
        foreach (GameObject objeto in Lista)
        {
            objeto.GetComponent<OBRATOR_RTA1_Tachable>().tachado = false;
            objeto.GetComponent<OBRATOR_RTA1_Tachable>().checktachado();
            objeto.GetComponent<OBRATOR_RTA1_DragSprite>().enCofre = false;
            objeto.transform.position = objeto.GetComponent<OBRATOR_RTA1_Tachable>().Pinicial;
        }
    }

    /// <summary>
    /// Locks the objects of a finished round by disabling their Button and OBRATOR_RTA1_DragSprite
    /// components, while the objects themselves stay active in the hierarchy; both components must
    /// be present.
    /// </summary>
    public void deactivatetLista(List<GameObject> Lista)
    {
        foreach (GameObject objeto in Lista)
        {
            objeto.GetComponent<Button>().enabled = false;
            objeto.GetComponent<OBRATOR_RTA1_DragSprite>().enabled = false;
        }
    }


    /// <summary>
    /// Empty or non-numeric text becomes 0, which checkAnswer treats as no answer, so it costs no
    /// attempt.
    /// </summary>
    public void getInput()
    {
        if (!int.TryParse(inputRespuesta.text, out respuesta))
        {
            respuesta = 0;
        }

        Debug.Log("Respuesta " + respuesta);

        checkAnswer(respuesta);
    }

    /// <summary>
    /// Only stores the value; it does not call checkAnswer.
    /// </summary>
    public void setRespuesta(int resp)
    {
        respuesta = resp;
    }


    /// <summary>
    /// Zero is ignored with a log message and the input stays open. A match on the first attempt
    /// raises buenas and sets the star. A match on the second attempt ends the round as solved
    /// without touching buenas or the star, so the star keeps the not-achieved sprite from the
    /// earlier miss. Each miss lowers intentos, adds to malas and marks the star as not achieved.
    /// </summary>
    public void checkAnswer(int value)
    {

        if (value != 0)
        {
            if (value == numeroContar)
            {
                Debug.Log("Ganaste");

                // intentos starts at 2 and only misses lower it, so a value below 2 here means
                // this is the second attempt.
                if (intentos < 2)
                {
                    RespuestaEvaluada = true;

                    StartCoroutine(MostrarResultado(true));

                }
                else
                {
                    buenas += 1;

                    StartCoroutine(MostrarResultado(true));
                    
                    // Si esa respuesta es la correcta a la primera
                    EvaluarEstrella(true);

                    RespuestaEvaluada = true;


                }



            }
            else
            {
                RespuestaEvaluada = false;

                Debug.Log("Intenta denuevo..." + intentos);

                // Trace: going from 2 to 1 shows the try-again image and later reopens the input;
                // going from 1 to 0 shows the incorrect image and leaves only the continue button.
                intentos--;
                malas += 1;
                EvaluarEstrella(false);
                StartCoroutine(MostrarResultado(false));


            }

            // The input is hidden while the result plays; ApagarResultado decides whether to show
            // it again.
            Interfaz.SetActive(false);

        }
        else
        {
            Debug.Log("Ingresa un número");
        }

    }


    /// <summary>
    /// Starts a fade and defers Comenzarjuego until FadeController reports fadeFinished.
    /// </summary>
    public void iniciarJuego(string seleccion)
    {

        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeComienzo(seleccion));

    }

    /// <summary>
    /// Polls fadeFinished every 0.12 seconds. The loop body runs first, so there is always at least
    /// one wait even when the fade has already finished. The question text is cleared before
    /// waiting.
    /// </summary>
    public IEnumerator waitFadeComienzo(string seleccion)
    {

        Debug.Log("Esperar el fade");
        txtPregunta.text = "";

        do
        {
            yield return new WaitForSeconds(0.12f);
        } while (fadeObject.GetComponent<FadeController>().fadeFinished == false);


        Comenzarjuego(seleccion);
    }

    /// <summary>
    /// Resets the per-round state before building the scene: two answer attempts, two resets and no
    /// evaluated answer. All containers are activated, and then the chosen one again. An unknown
    /// seleccion only sets up this shared state and builds no objects.
    /// </summary>
    public void Comenzarjuego(string seleccion)
    {
        BotonContinuar.SetActive(false);

        JuegoActual = seleccion;

        acciones = 0;
        intentosOrdenar = 2;

        Interfaz.SetActive(true);

        intentos = 2; // dos intentos exactos !
        RespuestaEvaluada = false;

        deactivateExeptOne(fondos, 1);
        activateObjects(BotonesEstantes, false);
        activateObjects(Contenedores, true);
        // Objects from earlier rounds drop out of tracking here, after volverInicio has already
        // reset and locked them.
        Seleccionados = new List<GameObject>();

        switch (seleccion)
        {
            case "cuerdas":
                elemento = "cuerdas";

                ContenedorCuerdas.SetActive(true);
                
                setCasosCuerdas();
                miniatura.sprite = SprCuerda;
                txtPregunta.text = "¿Cuántas cuerdas hay?";
                break;

            case "peluches":
                elemento = "osos de peluches";

                ContenedorPeluches.SetActive(true);
                
                setCasosPeluches();
                miniatura.sprite = SprPeluche;
                txtPregunta.text = "¿Cuántos osos de peluches hay?";
                break;

            case "munecas":
                elemento = "muñecas";

                ContenedorMunecas.SetActive(true);

                setCasosMunecas();
                miniatura.sprite = SprMuneca;
                txtPregunta.text = "¿Cuántas muñecas hay?";
                break;

            case "autos":
                elemento = "autitos";

                ContenedorAutos.SetActive(true);
                setCasosAutos();
                miniatura.sprite = SprAuto;
                txtPregunta.text = "¿Cuántos autitos hay?";
                break;

            case "baldes":
                elemento = "tarros con bloques";
                
                
                ContenedorBaldes.SetActive(true);
                setCasosBaldes();
                miniatura.sprite = SprBalde;
                txtPregunta.text = "¿Cuántos tarros con bloques hay?";
                break;

            default:
                break;
        }

    }





    /// <summary>
    /// Hides every result image and then picks the next step: a solved round fades back to the
    /// shelves, and an unsolved one reopens the input while attempts remain or shows the continue
    /// button once they are gone.
    /// </summary>
    private void ApagarResultado()
    {
        imagenCelebracionConfetti.SetActive(false);
        imagenIntentaloDeNuevo.SetActive(false);
        imagenIncorrecto.SetActive(false);




        if (RespuestaEvaluada)
        {

            fadeObject.GetComponent<FadeController>().BeginFade(0);
            StartCoroutine(waitFadeInicio(JuegoActual));
        }
        else
        {
            if (intentos > 0)
            {
                // Te queda otro intento
                Interfaz.SetActive(true);
            }
            else
            {
                // Ya no te quedan más intentos
                BotonContinuar.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Leaves a failed round the same way ApagarResultado leaves a solved one; RespuestaEvaluada is
    /// still false here, so volverInicio marks the shelf with the cross.
    /// </summary>
    public void btnContinuar()
    {
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeInicio(JuegoActual));
        BotonContinuar.SetActive(false);
    }




    /// <summary>
    /// Shows one image for 2.5 seconds and then calls ApagarResultado. For a miss it reads intentos
    /// after checkAnswer has lowered it, so 1 means try again and 0 means out of attempts, and the
    /// message states the real count.
    /// </summary>
    private IEnumerator MostrarResultado(bool respuestaFueCorrecta)
    {
        Debug.Log("Mostrar resultado");
        if (respuestaFueCorrecta)
        {
            Debug.Log("Correcta");
            imagenCelebracionConfetti.SetActive(true);
            yield return new WaitForSeconds(2.5f);
            ApagarResultado();
            
        }
        else
        {
            textoIncorrecta.text = "Hay " + numeroContar + " " + elemento;
            Debug.Log("Incorrecta");

            if (intentos > 0)
            {
                imagenIntentaloDeNuevo.SetActive(true);

            }
            else
            {
                imagenIncorrecto.SetActive(true);
            }

            yield return new WaitForSeconds(2.5f);
            ApagarResultado();
        }
    }

    /// <summary>
    /// Sets the current round's star through overrideSprite; if juego is past the end of the array,
    /// only an error is logged.
    /// </summary>
    private void EvaluarEstrella(bool respuestaCorrecta)
    {
        int situacionActual = juego;
        Debug.LogWarning("situacion: " + situacionActual);
        if (estrellasGFX.Length > situacionActual)
        {
            if (respuestaCorrecta)
            {
                Debug.Log("IntentandoSetearEstrella");
                estrellasGFX[situacionActual].overrideSprite = spriteEstrellaConseguida;
            }
            else
            {
                Debug.LogError("Estrella No Conseguida");
                estrellasGFX[situacionActual].overrideSprite = spriteEstrellaNoConseguida;
            }

        }
        else
        {
            Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
        }

    }






    /// <summary>
    /// Same polling as waitFadeComienzo, followed by volverInicio with the round key.
    /// </summary>
    public IEnumerator waitFadeInicio(string seleccion)
    {
        Debug.Log("Esperar el fade");
        txtPregunta.text = "";


        do
        {
            yield return new WaitForSeconds(0.12f);
        } while (fadeObject.GetComponent<FadeController>().fadeFinished == false);


        volverInicio(seleccion);
    }

    /// <summary>
    /// Closes the round. juego is raised first, so starting from 0 it is 5 after the fifth round,
    /// and NivelFinalizado then runs instead of the shelf return, leaving that round's objects as
    /// they are.
    /// </summary>
    public void volverInicio(string seleccion)
    {
        JuegoActual = "";
        // The input is reset to "0", which checkAnswer ignores if it is submitted unchanged.
        inputRespuesta.text = "0";
        
        juego += 1;

        if (juego < 5)
        {
            contenedorBotones.SetActive(true);
            activateObjects(Contenedores, false);
            resetLista(Seleccionados);
            deactivatetLista(Seleccionados);
            miniatura.sprite = null;
            // These defaults match the cuerdas case, so an unrecognised key locks the cuerdas
            // shelf and ticket.
            Button btnEstante = BotonesEstantes[1].GetComponent<Button>();
            GameObject btnTickets = ticketsBotones[0];
            switch (seleccion)
            {
                case "cuerdas":
                    btnEstante = BotonesEstantes[1].GetComponent<Button>();
                    btnTickets = ticketsBotones[0];
                    break;

                case "peluches":
                    btnEstante = BotonesEstantes[2].GetComponent<Button>();
                    btnTickets = ticketsBotones[1];
                    break;

                case "munecas":
                    btnEstante = BotonesEstantes[3].GetComponent<Button>();
                    btnTickets = ticketsBotones[2];
                    break;

                case "autos":
                    btnEstante = BotonesEstantes[4].GetComponent<Button>();
                    btnTickets = ticketsBotones[3];
                    break;

                case "baldes":
                    btnEstante = BotonesEstantes[5].GetComponent<Button>();
                    btnTickets = ticketsBotones[4];
                    break;
                default:
                    break;
            }

            // The played shelf stays visible but cannot be picked again.
            btnEstante.interactable = false;

            // A ticket when the round was solved on either attempt, a cross when both attempts
            // failed.
            if (RespuestaEvaluada)
            {
                btnTickets.GetComponent<Image>().sprite = ticket;
            }
            else
            {
                btnTickets.GetComponent<Image>().sprite = cross;
            }




            Inicio();

        }
        else
        {
            Debug.Log("Juego Terminado");
            NivelFinalizado();
        }



    }




    /// <summary>
    /// Shows the end canvas and hides the panel that does not apply. More buenas than malas keeps
    /// panelGanaste; a tie or fewer keeps panelPerdiste. For example, buenas 3 and malas 3 hides
    /// panelGanaste.
    /// </summary>
    private void NivelFinalizado()
    {
        Debug.Log(buenas + "buenas y " + malas + " malas.");
        canvasFinJuego.SetActive(true);

        if (buenas > malas)
        {
            panelPerdiste.SetActive(false);
            
        }
        else
        {
            panelGanaste.SetActive(false);
        }
        
    }

    public void activateObjects(List<GameObject> Lista, bool value)
    {
        foreach(GameObject objeto in Lista)
        {
            objeto.SetActive(value);
        }
    }

    /// <summary>
    /// Unlike Inicio, this also shows contenedorBotones and leaves fondos unchanged.
    /// </summary>
    public void activateEstanteButtons()
    {
        contenedorBotones.SetActive(true);
        activateObjects(BotonesEstantes, true);
    }

    /// <summary>
    /// Shows only the object at indice; an index outside the list hides all of them.
    /// </summary>
    public void deactivateExeptOne(List<GameObject> lista, int indice)
    {
        int i = 0;
        foreach (GameObject objeto in lista)
        {
            if (indice == i){
                objeto.SetActive(true);
            }
            else
            {
                objeto.SetActive(false);
            }
            i++;
        }
    }
}
