/*
 * Runs a five-round ball-counting game. The player picks a sport from the shelf buttons, and after
 * a fade the manager shows one randomly chosen arrangement of that sport's balls and asks how many
 * there are. Control flows iniciarJuego → waitFadeComienzo → Comenzarjuego → a setCasos method,
 * which fixes numeroContar and Seleccionados; then getInput → checkAnswer → MostrarResultado →
 * ApagarResultado, which allows a retry, shows the continue button, or returns through
 * waitFadeInicio → volverInicio. volverInicio marks the sport's shelf button and ticket, and after
 * the fifth round NivelFinalizado compares buenas with malas. Per-round state lives in intentos,
 * RespuestaEvaluada, numeroContar and Seleccionados, while juego, buenas and malas carry across
 * rounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class OBRATOR_RTA1_Manager2 : MonoBehaviour
{   
    public string JuegoActual;
    public string elemento;
    /// <summary>
    /// Counts only rounds answered correctly on the first try; a correct second answer does not add
    /// to it.
    /// </summary>
    public int buenas;
    /// <summary>
    /// Counts every wrong answer, so a single round can add two to this.
    /// </summary>
    public int malas;
    /// <summary>
    /// Number of finished rounds; it is also the star index in EvaluarEstrella, and volverInicio
    /// ends play once it reaches 5.
    /// </summary>
    public int juego;


    /// <summary>
    /// Answers left in the round; Comenzarjuego sets it to 2, and checkAnswer reads a value of 2 as
    /// the first try.
    /// </summary>
    public int intentos = 1;
    /// <summary>
    /// emepezarDenuevo only acts while this is above zero; this class only ever sets it back to
    /// zero.
    /// </summary>
    public int acciones;
    public int respuesta;
    /// <summary>
    /// Expected answer for the current round, hard-coded per case in the setCasos methods rather
    /// than taken from the list's Count.
    /// </summary>
    public int numeroContar;
    /// <summary>
    /// Resets of the shown balls still allowed this round; Comenzarjuego restores it to 2.
    /// </summary>
    public int intentosOrdenar = 2;

    /// <summary>
    /// True once the round is answered correctly; it decides whether ApagarResultado leaves the
    /// round and whether volverInicio shows a ticket or a cross.
    /// </summary>
    public bool RespuestaEvaluada;
    /// <summary>
    /// tachar and arrastrar are kept mutually exclusive by activaTachar and activaArrastrar.
    /// </summary>
    public bool tachar = false;
    public bool arrastrar = false; 
    public TextMeshProUGUI txtPregunta;


    //RespuestaVisual
    [SerializeField]
    private GameObject imagenCelebracionConfetti;
    [SerializeField]
    private GameObject imagenIntentaloDeNuevo;
    [SerializeField]
    private GameObject imagenIncorrecto;
    public Sprite spriteEstrellaNeutra;
    public Sprite spriteEstrellaConseguida;
    public Sprite spriteEstrellaNoConseguida;
    /// <summary>
    /// Indexed by juego, one star per round.
    /// </summary>
    public Image[] estrellasGFX;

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
    public Sprite sprActual;
    public Sprite SprBasquet;
    public Sprite SprTennis;
    public Sprite SprVolley;
    public Sprite SprRugby;
    public Sprite SprFutbol;
    public GameObject panelGanaste;
    public GameObject panelPerdiste;

    //Juego

    public List<GameObject> CuadradoBasquet = new List<GameObject>();
    /// <summary>
    /// Each sport has five lists, one per possible case; their objects need a SpriteRenderer, and
    /// resetLista also expects OBRATOR_RTA1_Tachable and OBRATOR_RTA1_DragSprite on them.
    /// </summary>
    public List<GameObject> ElipseBasquet = new List<GameObject>();
    public List<GameObject> XBasquet = new List<GameObject>();
    public List<GameObject> LineasBasquet = new List<GameObject>();
    public List<GameObject> AsteriscoBasquet = new List<GameObject>();
    public List<GameObject> CuadradoTennis = new List<GameObject>();
    public List<GameObject> ElipseTennis = new List<GameObject>();
    public List<GameObject> XTennis = new List<GameObject>();
    public List<GameObject> LineasTennis = new List<GameObject>();
    public List<GameObject> AsteriscoTennis = new List<GameObject>();
    public List<GameObject> CuadradoVolley = new List<GameObject>();
    public List<GameObject> ElipseVolley = new List<GameObject>();
    public List<GameObject> XVolley = new List<GameObject>();
    public List<GameObject> LineasVolley = new List<GameObject>();
    public List<GameObject> AsteriscoVolley = new List<GameObject>();
    public List<GameObject> CuadradoRugby = new List<GameObject>();
    public List<GameObject> ElipseRugby = new List<GameObject>();
    public List<GameObject> XRugby = new List<GameObject>();
    public List<GameObject> LineasRugby = new List<GameObject>();
    public List<GameObject> AsteriscoRugby = new List<GameObject>();
    public List<GameObject> CuadradoFutbol = new List<GameObject>();
    public List<GameObject> ElipseFutbol = new List<GameObject>();
    public List<GameObject> XFutbol = new List<GameObject>();
    public List<GameObject> LineasFutbol = new List<GameObject>();
    public List<GameObject> AsteriscoFutbol = new List<GameObject>();

    /// <summary>
    /// After a setCasos call this holds the same list object as the chosen case list, not a copy,
    /// so adding to it also changes that case list.
    /// </summary>
    public List<GameObject> Seleccionados = new List<GameObject>();

    public List<GameObject> Contenedores = new List<GameObject>();

    public Sprite SpritePresionado;
    public Sprite SpriteNoPresionado;

    /// <summary>
    /// volverInicio relies on this order: basquet, futbol, rugby, tennis, volley at indexes 0 to 4,
    /// matching ticketsBotones.
    /// </summary>
    public List<GameObject> BotonesEstantes = new List<GameObject>();
    public GameObject Contenedor;

    /// <summary>
    /// Filled once by getAllBalls at Start and hidden again by every Comenzarjuego.
    /// </summary>
    public List<GameObject> TodasLasPelotas;
    public List<GameObject> ticketsBotones = new List<GameObject>();
    public GameObject contenedorBotones;
    public Sprite cross;
    public Sprite ticket;

    public Sprite fondo;
    public Sprite fondoAdentro;
    public GameObject fondoGym;

    // Start is called before the first frame update
    void Start()
    {
        Interfaz.SetActive(false);
        // Runs before anything is hidden because FindGameObjectsWithTag only returns active
        // objects; a ball inactive at this point is never collected.
        getAllBalls();
        BotonContinuar.SetActive(false);
        fondoGym.SetActive(true);
    }

    /// <summary>
    /// Returns the scene to the sport-selection view; volverInicio calls it between rounds.
    /// </summary>
    public void Inicio()
    {
        Background.GetComponent<Image>().sprite = fondo;
        fondoGym.SetActive(true);
        activateObjects(BotonesEstantes, true);
    }


    public void getAllBalls()
    {
        Debug.Log("BuscandoPelotas");
        // Only tagged objects whose name contains "pelota" are kept, and each is deactivated as
        // soon as it is found.
        var opcionesCreadas = GameObject.FindGameObjectsWithTag("draggable");
        foreach (GameObject Objeto in opcionesCreadas)
        {
            if (Objeto.name.Contains("pelota"))
            {
                TodasLasPelotas.Add(Objeto);
                Objeto.SetActive(false);
            }
        }

    }


    public void setCasosBasquet()
    {
        Debug.Log("Casos Basquetball");
        // Random.Range with ints excludes the upper bound, so i is 1 to 5 and every case can be
        // chosen.
        int i = Random.Range(1, 6);
        List<GameObject> seleccionActual = new List<GameObject>();
        Debug.Log(i);
        switch (i)
        {
            case 1:
                // For example, i = 3 gives numeroContar 17 and shows XBasquet tinted with
                // SprBasquet.
                numeroContar = 8;
                activateObjects(CuadradoBasquet, true);
                seleccionActual = CuadradoBasquet;
                break;
            case 2:
                numeroContar = 16;
                activateObjects(ElipseBasquet, true);
                seleccionActual = ElipseBasquet;
                break;
            case 3:
                numeroContar = 17;
                activateObjects(XBasquet, true);
                seleccionActual = XBasquet;
                break;
            case 4:
                numeroContar = 21;
                activateObjects(LineasBasquet, true);
                seleccionActual = LineasBasquet;

                break;
            case 5:
                numeroContar = 11;
                activateObjects(AsteriscoBasquet, true);
                seleccionActual = AsteriscoBasquet;

                break;
        }
        // Runs after the switch so whichever case list was chosen gets the sport's sprite and
        // sprActual records it.
        CambiarSprite(seleccionActual, SprBasquet);
        // Later resets and hides in volverInicio act on this list.
        Seleccionados = seleccionActual;
        Debug.Log(numeroContar);
    }

    public void setCasosTennis()
    {
        Debug.Log("Casos Tennis");
        int i = Random.Range(1, 6);
        List<GameObject> seleccionActual = new List<GameObject>();
        Debug.Log(i);
        switch (i)
        {
            case 1:
                numeroContar = 10;
                activateObjects(CuadradoTennis, true);
                seleccionActual = CuadradoTennis;
                break;
            case 2:
                numeroContar = 16;
                activateObjects(ElipseTennis, true);
                seleccionActual = ElipseTennis;
                break;
            case 3:
                numeroContar = 18;
                activateObjects(XTennis, true);
                seleccionActual = XTennis;
                break;
            case 4:
                numeroContar = 15;
                activateObjects(LineasTennis, true);
                seleccionActual = LineasTennis;

                break;
            case 5:
                numeroContar = 9;
                activateObjects(AsteriscoTennis, true);
                seleccionActual = AsteriscoTennis;
                break;

        }
        CambiarSprite(seleccionActual, SprTennis);
        Seleccionados = seleccionActual;
        Debug.Log(numeroContar);
    }
    public void setCasosVolley()
    {
        Debug.Log("Casos Volleyball");
        int i = Random.Range(1, 6);
        List<GameObject> seleccionActual = new List<GameObject>();
        Debug.Log(i);
        switch (i)
        {
            case 1:
                numeroContar = 11;
                activateObjects(CuadradoVolley, true);
                seleccionActual = CuadradoVolley;
                break;
            case 2:
                numeroContar = 16;
                activateObjects(ElipseVolley, true);
                seleccionActual = ElipseVolley;
                break;
            case 3:
                numeroContar = 19;
                activateObjects(XVolley, true);
                seleccionActual = XVolley;
                break;
            case 4:
                numeroContar = 16;
                activateObjects(LineasVolley, true);
                seleccionActual = LineasVolley;

                break;
            case 5:
                numeroContar = 10;
                activateObjects(AsteriscoVolley, true);
                seleccionActual = AsteriscoVolley;

                break;
        }
        CambiarSprite(seleccionActual, SprVolley);
        Seleccionados = seleccionActual;
        Debug.Log(numeroContar);
    }
    public void setCasosRugby()
    {
        Debug.Log("Casos Rugby");
        int i = Random.Range(1, 6);
        List<GameObject> seleccionActual = new List<GameObject>();
        Debug.Log(i);
        switch (i)
        {
            case 1:
                numeroContar = 12;
                activateObjects(CuadradoRugby, true);
                seleccionActual = CuadradoRugby;
                break;
            case 2:
                numeroContar = 17;
                activateObjects(ElipseRugby, true);
                seleccionActual = ElipseRugby;
                break;
            case 3:
                numeroContar = 20;
                activateObjects(XRugby, true);
                seleccionActual = XRugby;
                break;
            case 4:
                numeroContar = 17;
                activateObjects(LineasRugby, true);
                seleccionActual = LineasRugby;
                break;
            case 5:
                numeroContar = 15;
                activateObjects(AsteriscoRugby, true);
                seleccionActual = AsteriscoRugby;

                break;
        }
        CambiarSprite(seleccionActual, SprRugby);
        Seleccionados = seleccionActual;
        Debug.Log(numeroContar);
    }
    public void setCasosFutbol()
    {
        Debug.Log("Casos Soccer");
        int i = Random.Range(1, 6);
        List<GameObject> seleccionActual = new List<GameObject>();
        Debug.Log(i);
        switch (i)
        {
            case 1:
                numeroContar = 8;
                activateObjects(CuadradoFutbol, true);
                seleccionActual = CuadradoFutbol;
                break;
            case 2:
                numeroContar = 14;
                activateObjects(ElipseFutbol, true);
                seleccionActual = ElipseFutbol;
                break;
            case 3:
                numeroContar = 21;
                activateObjects(XFutbol, true);
                seleccionActual = XFutbol;
                break;
            case 4:
                numeroContar = 19;
                activateObjects(LineasFutbol, true);
                seleccionActual = LineasFutbol;
                break;
            case 5:
                numeroContar = 17;
                activateObjects(AsteriscoFutbol, true);
                seleccionActual = AsteriscoFutbol;
                break;
        }
        CambiarSprite(seleccionActual, SprFutbol);
        Seleccionados = seleccionActual;
        Debug.Log(numeroContar);
    }


    /// <summary>
    /// Every object in the list must have a SpriteRenderer; an empty list only updates sprActual.
    /// </summary>
    public void CambiarSprite(List<GameObject> lista, Sprite spr)
    {
        sprActual = spr;
        foreach (GameObject objeto in lista)
        {
            objeto.GetComponent<SpriteRenderer>().sprite = spr;
        }
    }



    /// <summary>
    /// The do-while runs at least once, so lista must hold at least one element even when cantidad
    /// is 0, and at least cantidad elements otherwise; each processed object is appended to
    /// Seleccionados.
    /// </summary>
    public void SetColumnas(List<GameObject> lista, int cantidad, bool active)
    {
        Debug.Log("activar " + cantidad + " veces");
        int count = 0;
        do
        {

            Debug.Log("activar " + count);
            lista[count].SetActive(active);
            lista[count].GetComponent<OBRATOR_RTA1_Tachable>().checktachado();
            Seleccionados.Add(lista[count]);
            count++;
        } while (count < cantidad);

    }
    /// <summary>
    /// Turning a mode on switches the other off, while turning it off leaves the other as it was;
    /// checkButtons then redraws both buttons.
    /// </summary>
    public void activaTachar(bool resp)
    {
        tachar = resp;
        if (tachar)
            arrastrar = false;
        checkButtons();
    }

    public void activaArrastrar(bool resp)
    {
        arrastrar = resp;
        if (arrastrar)
            tachar = false;
        checkButtons();
    }
    /// <summary>
    /// Each button shows the pressed sprite exactly when its flag is true.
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
    /// acciones is cleared whenever it was positive, even with no resets left. Starting from
    /// intentosOrdenar 2, two resets go through and a third only logs; each reset clears both modes
    /// and restores Seleccionados through resetLista.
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
    /// Clears the crossed-out mark, takes the ball out of the container, and moves it back to its
    /// start position.
    /// </summary>
    public void resetLista(List<GameObject> Lista)
    {
        foreach (GameObject Objeto in Lista)
        {
            Objeto.GetComponent<OBRATOR_RTA1_Tachable>().tachado = false;
            Objeto.GetComponent<OBRATOR_RTA1_Tachable>().checktachado();
            Objeto.GetComponent<OBRATOR_RTA1_DragSprite>().enCofre = false;
            // Pinicial is read from OBRATOR_RTA1_DragSprite as the place each ball goes back to.
            Objeto.transform.position = Objeto.GetComponent<OBRATOR_RTA1_DragSprite>().Pinicial;
        }
    }

    /// <summary>
    /// Sets each sprite to null so the next CambiarSprite call on these objects starts from an
    /// empty sprite.
    /// </summary>
    public void resetSizeSpriteLista(List<GameObject> Lista)
    {
        foreach (GameObject Objeto in Lista)
        {
            Objeto.GetComponent<SpriteRenderer>().sprite = null;
        }
    }

    /// <summary>
    /// Disables the Button and the drag script but keeps the objects active and visible.
    /// </summary>
    public void deactivatetLista(List<GameObject> Lista)
    {
        foreach (GameObject Objeto in Lista)
        {
            Objeto.GetComponent<Button>().enabled = false;
            Objeto.GetComponent<OBRATOR_RTA1_DragSprite>().enabled = false;
        }
    }
    /// <summary>
    /// Toggles only the MeshRenderer, leaving the object and its scripts active.
    /// </summary>
    public void setVisible(List<GameObject> lista, bool estado)
    {
        foreach (GameObject Objeto in lista)
        {
            Objeto.GetComponent<MeshRenderer>().enabled = estado;
        }
    }

    public void getInput()
    {
        // A failed parse leaves respuesta at 0, which checkAnswer treats as no number, so text
        // such as "abc" changes no counters.
        int.TryParse(inputRespuesta.text, out respuesta);
        Debug.Log("Respuesta " + respuesta);
        checkAnswer(respuesta);
    }

    public void setRespuesta(int resp)
    {
        respuesta = resp;
    }

    /// <summary>
    /// With intentos at 2, a correct value adds to buenas and gives the star. A wrong value drops
    /// intentos to 1, adds one malas and marks the star as not achieved. A correct value then only
    /// sets RespuestaEvaluada, so the star stays not achieved; a second wrong value drops intentos
    /// to 0.
    /// </summary>
    public void checkAnswer(int value)
    {
        if (value != 0)
        {
            if (value == numeroContar)
            {
                // intentos below 2 means a wrong answer already happened this round, so no point
                // and no star are given.
                if (intentos < 2)
                {
                    RespuestaEvaluada = true;
                    StartCoroutine(MostrarResultado(true));
                }
                else
                {
                    buenas++;
                    StartCoroutine(MostrarResultado(true));
                    EvaluarEstrella(true);
                    RespuestaEvaluada = true;
                }


            }
            else
            {
                RespuestaEvaluada = false;
                Debug.Log("Intenta denuevo..." + intentos);
                // Must come before StartCoroutine below: the coroutine runs synchronously up to
                // its first yield and reads intentos to pick the retry or the final-wrong image.
                intentos--;
                malas++;
                EvaluarEstrella(false);
                StartCoroutine(MostrarResultado(false));
            }
            // The answer UI is hidden on every evaluated answer; ApagarResultado shows it again if
            // a retry is left.
            Interfaz.SetActive(false);
        }
        else
            Debug.Log("Ingresa un número");
    }



    //---------------------Iniciar Juego-------------------------




    public void iniciarJuego(string seleccion)
    {
        // Starts the fade, then the coroutine waits for it before building the round.
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeComienzo(seleccion));
    }
    public IEnumerator waitFadeComienzo(string seleccion)
    {
        Debug.Log("Esperar el fade");
        txtPregunta.text = "";
        // The do-while always waits one 0.12 s step before the first check of fadeFinished, then
        // polls at that rate.
        do
        {
            yield return new WaitForSeconds(0.12f);
        } while (!fadeObject.GetComponent<FadeController>().fadeFinished);

        Comenzarjuego(seleccion);
    }

    /// <summary>
    /// Resets the per-round counters, swaps to the inside background, and hides every ball before
    /// the chosen case shows its own subset.
    /// </summary>
    public void Comenzarjuego(string seleccion)
    {
        JuegoActual = seleccion;
        acciones = 0;
        intentosOrdenar = 2;
        Interfaz.SetActive(true);
        intentos = 2;
        RespuestaEvaluada = false;
        Background.GetComponent<Image>().sprite = fondoAdentro;
        fondoGym.SetActive(false);
        activateObjects(BotonesEstantes, false);
        activateObjects(Contenedores, true);
        activateObjects(TodasLasPelotas, false);
        contenedorBotones.SetActive(false);

        // Replaced by the setCasos call below; it only stays empty when the selection matches no
        // case.
        Seleccionados = new List<GameObject>();

        switch (seleccion)
        {
            case "basquet":
                elemento = "pelotas de básquetbol";
                setCasosBasquet();
                miniatura.sprite = SprBasquet;
                break;
            case "tennis":
                elemento = "pelotas de tenis";
                setCasosTennis();
                miniatura.sprite = SprTennis;
                break;
            case "volley":
                elemento = "pelotas de vóleibol";
                setCasosVolley();
                miniatura.sprite = SprVolley;

                break;
            case "rugby":
                elemento = "pelotas de rugby";
                setCasosRugby();
                miniatura.sprite = SprRugby;
                break;
            case "futbol":
                elemento = "pelotas de fútbol";
                setCasosFutbol();
                miniatura.sprite = SprFutbol;
                break;
            default:
                // An unknown selection returns after the interface is already shown, with no case
                // chosen, numeroContar left from the previous round, and the question left empty.
                return;
        }

        // For example, "tennis" gives "¿Cuántas pelotas de tenis hay?".
        txtPregunta.text = "¿Cuántas " + elemento + " hay?";
    }










    /// <summary>
    /// Runs 2.5 s after a result is shown. A correct round fades back to selection; a wrong answer
    /// with intentos left reopens the interface; with none left, play waits for btnContinuar.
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
                Interfaz.SetActive(true);
            }
            else
            {
                BotonContinuar.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Leaves a round that ran out of attempts; RespuestaEvaluada is still false, so volverInicio
    /// marks it with a cross.
    /// </summary>
    public void btnContinuar()
    {
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeInicio(JuegoActual));
        BotonContinuar.SetActive(false);
    }

    IEnumerator MostrarResultado(bool respuestaFueCorrecta)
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
            // Shows the correct count, for example "Hay 17 pelotas de básquetbol", on every wrong
            // answer.
            textoIncorrecta.text = "Hay " + numeroContar.ToString() + " " + elemento;
            Debug.Log("Incorrecta");
            // intentos has already been decremented by checkAnswer, so 1 here means a second try
            // remains.
            if (intentos > 0)
                imagenIntentaloDeNuevo.SetActive(true);
            else
                imagenIncorrecto.SetActive(true);
            yield return new WaitForSeconds(2.5f);
            ApagarResultado();
        }
    }


    ///Evaluar la estrella dentro del juego y confirmar su estado conseguida o no conseguida.
    private void EvaluarEstrella(bool respuestaCorrecta)
    {
        // Only the upper bound is checked against estrellasGFX. A second wrong answer in a round
        // overwrites the same star again.
        int situacion = juego;
        Debug.LogWarning("situacion: " + situacion);
        if (estrellasGFX.Length > situacion)
        {
            if (respuestaCorrecta)
            {
                Debug.Log("IntentandoSetearEstrella");
                estrellasGFX[situacion].overrideSprite = spriteEstrellaConseguida;
            }
            else
            {
                Debug.LogError("Estrella No Conseguida");
                estrellasGFX[situacion].overrideSprite = spriteEstrellaNoConseguida;
            }
        }
        else
        {
            Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
        }
    }



    /// <summary>
    /// Receives the sport as a parameter because volverInicio clears JuegoActual before it uses the
    /// selection.
    /// </summary>
    public IEnumerator waitFadeInicio(string seleccion)
    {
        Debug.Log("Esperar el fade");
        txtPregunta.text = "";
        do
        {
            yield return new WaitForSeconds(0.12f);
        } while (!fadeObject.GetComponent<FadeController>().fadeFinished);

        volverInicio(seleccion);
    }



    public void volverInicio(string seleccion)
    {
        // Resetting the input to "0" means pressing submit without typing reads as no number.
        JuegoActual = "";
        inputRespuesta.text = "0";
        // juego counts rounds, so the fifth finished round reaches 5 and goes straight to
        // NivelFinalizado without updating the shelf.
        juego++;
        if (juego < 5)
        {
            contenedorBotones.SetActive(true);
            resetLista(Seleccionados);
            resetSizeSpriteLista(Seleccionados);
            activateObjects(Seleccionados, false);
            miniatura.sprite = null;


            //ultima Seleccion
            Button ultimoActivado = BotonesEstantes[0].GetComponent<Button>();
            // A selection that matches no case falls back to index 0, the basquet button and
            // ticket.
            GameObject ticketScores = ticketsBotones[0];
            switch (seleccion)
            {
                case "basquet":
                    ultimoActivado = BotonesEstantes[0].GetComponent<Button>();
                    ticketScores = ticketsBotones[0];
                    break;
                case "futbol":
                    ultimoActivado = BotonesEstantes[1].GetComponent<Button>();
                    ticketScores = ticketsBotones[1];
                    break;
                case "rugby":
                    ultimoActivado = BotonesEstantes[2].GetComponent<Button>();
                    ticketScores = ticketsBotones[2];
                    break;
                case "tennis":
                    ultimoActivado = BotonesEstantes[3].GetComponent<Button>();
                    ticketScores = ticketsBotones[3];
                    break;
                case "volley":
                    ultimoActivado = BotonesEstantes[4].GetComponent<Button>();
                    ticketScores = ticketsBotones[4];
                    break;

            }
            // Disabling the played sport's button means each sport can be chosen only once across
            // the five rounds.
            ultimoActivado.interactable = false;

            // A ticket marks a round answered correctly on either try; a cross marks one that ran
            // out of attempts.
            if (RespuestaEvaluada)
            {
                ticketScores.GetComponent<Image>().sprite = ticket;
            }
            else
            {
                ticketScores.GetComponent<Image>().sprite = cross;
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
    /// buenas counts first-try rounds while malas counts every wrong answer. Three first-try
    /// rounds, one round wrong twice and one wrong then right give 3 against 3, and a tie shows the
    /// losing panel.
    /// </summary>
    private void NivelFinalizado()
    {
        Debug.Log(buenas + "buenas y " + malas + " malas.");
        canvasFinJuego.SetActive(true);
        // Only the opposite panel is hidden, so both panels must start active inside
        // canvasFinJuego.
        if (buenas > malas)
        {
            panelPerdiste.SetActive(false);

        }
        else
        {
            panelGanaste.SetActive(false);
        }
    }





    /// <summary>
    /// Sets the active state of every object in the list; an empty list does nothing.
    /// </summary>
    public void activateObjects(List<GameObject> Lista, bool value)
    {
        foreach (GameObject item in Lista)
        {
            item.SetActive(value);
        }
    }

    /// <summary>
    /// Shows the button container as well as every shelf button, including any made
    /// non-interactable in volverInicio, which stay non-interactable.
    /// </summary>
    public void activateEstanteButtons()
    {
        contenedorBotones.SetActive(true);
        activateObjects(BotonesEstantes, true);
    }
}
