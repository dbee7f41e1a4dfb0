/*
 * Runs a five-round counting game. The player picks one of five scenes from shelf buttons, a
 * random case fills the scene with two kinds of objects, and the player types how many of the
 * asked kind there are. iniciarJuego fades out and then calls Comenzarjuego, which sets up the
 * round through a setCasos method and ActivateInOrder. getInput and checkAnswer score the answer,
 * MostrarResultado shows feedback for 2.5 seconds, and ApagarResultado either offers another try
 * or fades back through volverInicio. The fields juego, intentos, numeroContar, elemento,
 * RespuestaEvaluada and Seleccionados carry state across these calls, and buenas against malas
 * picks the closing panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class OBRATOR_RTA1_Manager3 : MonoBehaviour
{
    /// <summary>
    /// Key of the scene in play: "arbustos", "caja", "cielo", "flores" or "juegos". volverInicio
    /// empties it.
    /// </summary>
    public string JuegoActual;
    /// <summary>
    /// Answer tries left in the current round. Comenzarjuego sets it to 2, and each wrong answer in
    /// checkAnswer takes one away.
    /// </summary>
    public int intentos = 1;
	/// <summary>
	/// Layout restarts left in the round, spent by emepezarDenuevo and reset to 2 by Comenzarjuego.
	/// </summary>
	public int intentosOrdenar = 2;
	/// <summary>
	/// Name of the counted kind, used in the log and in the "Hay N ..." text shown after a wrong
	/// answer.
	/// </summary>
	public string elemento;
	/// <summary>
	/// First-try correct answers; only checkAnswer raises it.
	/// </summary>
	public int buenas;
	/// <summary>
	/// Wrong answers. A round can add up to two, one per try.
	/// </summary>
	public int malas;
	/// <summary>
	/// Number of finished rounds. volverInicio raises it and ends the game at 5, and
	/// EvaluarEstrella uses it as the star index.
	/// </summary>
	public int juego;
	/// <summary>
	/// Must be above zero for emepezarDenuevo to act; reset to 0 on each round start and each
	/// restart.
	/// </summary>
	public int acciones;
	/// <summary>
	/// The right answer for the round, set by the setCasos method of the chosen scene.
	/// </summary>
	public int numeroContar;
	/// <summary>
	/// Last parsed answer; 0 means no usable answer.
	/// </summary>
	public int respuesta;
    /// <summary>
    /// True once the round has been answered correctly. It decides in ApagarResultado whether the
    /// round ends, and in volverInicio whether the shelf gets the ticket or the cross sprite.
    /// </summary>
    public bool RespuestaEvaluada;

	/// <summary>
	/// Mode flags for crossing off and dragging. activaTachar and activaArrastrar keep at most one
	/// of them true, and both may be false.
	/// </summary>
	public bool tachar;
    public bool arrastrar;
	public TextMeshProUGUI txtPregunta;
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
    /// One star image per round, indexed by juego; EvaluarEstrella skips indices past its length.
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
	public TextMeshProUGUI textoCasoKids;

    /// <summary>
    /// All scene containers, hidden together by volverInicio at the end of each round.
    /// </summary>
    public List<GameObject> Contenedores = new List<GameObject>();
    
    public List<GameObject> Caracoles = new List<GameObject>();
    public List<GameObject> Mariquitas = new List<GameObject>();
    public List<GameObject>	Palas = new List<GameObject>();
    public List<GameObject>	Baldes = new List<GameObject>();
    public List<GameObject>	Nubes = new List<GameObject>();
    public List<GameObject>	Aves = new List<GameObject>();
    public List<GameObject>	Margaritas = new List<GameObject>();
    public List<GameObject>	Rosas = new List<GameObject>();
    public List<GameObject>	Boys = new List<GameObject>();//Ellos
    public List<GameObject>	Girls = new List<GameObject>();//Ellas
    public List<GameObject>	SubeBajas = new List<GameObject>();
    public List<GameObject>	Columpios = new List<GameObject>();
    /// <summary>
    /// Every object shown for the current round, gathered by ActivateInOrder and SetColumnas so
    /// that emepezarDenuevo and volverInicio can reset and hide them.
    /// </summary>
    public List<GameObject>	Seleccionados = new List<GameObject>();
    public Image miniatura;

    /// <summary>
    /// Shelf buttons for the five scenes. volverInicio relies on index 0 caja, 1 flores, 2 cielo, 3
    /// arbustos and 4 juegos, and ticketsBotones follows the same order.
    /// </summary>
    public List<GameObject> BotonesEstantes = new List<GameObject>();
    public List<GameObject> ticketsBotones = new List<GameObject>();

    public Sprite SprCaracol;
    public Sprite SprMariquita;
    public Sprite SprPala;
    public Sprite SprBalde;
    public Sprite SprNube;
    public Sprite SprPajaro;
    public Sprite SprRosa;
    public Sprite SprMargarita;
    public Sprite SprBoy;
    public Sprite SprGirl;
    public Sprite SprSubeBaja;
    public Sprite SprColumpio;

    public GameObject panelGanaste;
    public GameObject panelPerdiste;

    public Sprite SpritePresionado;
    public Sprite SpriteNoPresionado;
    
    /// <summary>
    /// Backgrounds indexed for deactivateExeptOne: 0 for the shelf screen, and 1 to 5 for arbustos,
    /// caja, cielo, flores and juegos.
    /// </summary>
    public List<GameObject> fondos = new List<GameObject>();
    public GameObject Contenedor;
    public Sprite bgArbustos;
    public GameObject ContenedorCaracoles;
    public GameObject ContenedorMariquitas;

    public Sprite bgCajaArena;
    public GameObject ContenedorPalas;
    public GameObject ContenedorBaldes;

    public Sprite bgCielo;
    public GameObject ContenedorNubes;
    public GameObject ContenedorAves;

    public Sprite bgFlores;
    public GameObject ContenedorMargaritas;
    public GameObject ContenedorRosas;

    public Sprite bgJuegos;
    public GameObject ContenedorBoys;
    public GameObject ContenedorGirls;
    public GameObject ContenedorSubeBajas;
    public GameObject ContenedorColumpios;
    public GameObject contenedorBotones;

    public Sprite cross;
    public Sprite ticket;
    public Sprite fondo;
    
    // Start is called before the first frame update
    void Start()
    {
        // The answer interface and the Continue button stay hidden until a round starts or needs
        // them.
        Interfaz.SetActive(false);
        BotonContinuar.SetActive(false);
		textoCasoKids.text = "";
    }
    
    public void Inicio()
    {
		deactivateExeptOne(fondos,0);
		// Only the GameObjects are activated; buttons made non-interactable by volverInicio stay
		// that way.
		activateObjects(BotonesEstantes, true);

    }


    public void setCasosArbustos()
    {
        Debug.Log("Casos arbustos");
        // Random.Range with ints excludes the upper bound, so caso is 1 to 5 and tipoOrdenar below
        // is 0 or 1.
        int	caso = Random.Range(1, 6);
        int	tipoOrdenar;

        tipoOrdenar = Random.Range(0, 2);
        int numCaracoles;
        int numMariquitas;
        
            numCaracoles = 0;
            numMariquitas = 0;
        Debug.Log("Caso " + caso.ToString());
        // Each case fixes both counts. For example, caso 2 with tipoOrdenar 1 shows 22 Caracoles
        // and 27 Mariquitas and sets numeroContar to 27.
        switch (caso)
        {
            case 1:
                numCaracoles = 12;
                numMariquitas = 14;
                break;
            case 2:
                numCaracoles = 22;
                numMariquitas = 27;
                break;
            case 3:
                numCaracoles = 10;
                numMariquitas = 13;
                break;
            case 4:
                numCaracoles = 21;
                numMariquitas = 23;
                break;
            case 5:
                numCaracoles = 8;
                numMariquitas = 12;
                break;
        }
        if (tipoOrdenar == 0)
        {
            numeroContar = numCaracoles;
            elemento = "caracoles";
            // miniatura shows the sprite of the asked kind beside the question.
            miniatura.sprite = SprCaracol;
            txtPregunta.text = "¿Cuántos caracoles hay?";
        }
        else
        {
            numeroContar = numMariquitas;
            elemento = "mariquitas";
            miniatura.sprite = SprMariquita;
            txtPregunta.text = "¿Cuántas mariquitas hay?";
        }

        // Both kinds are shown whatever is asked. Each list needs at least as many objects as its
        // count.
        ActivateInOrder(Caracoles, numCaracoles);
        ActivateInOrder(Mariquitas, numMariquitas);
        Debug.Log("a contar " + numeroContar.ToString());
    }
    public void setCasosCaja()
    {
        Debug.Log("Casos caja de arena");
        int	caso = Random.Range(1, 6);
        int	tipoOrdenar;

        tipoOrdenar = Random.Range(0, 2);
        int numPalas;
        int numBaldes;
        
            numPalas = 0;
            numBaldes = 0;
        Debug.Log("Caso " + caso.ToString());
        // Same scheme as setCasosArbustos. For example, caso 4 gives 14 Palas and 13 Baldes, so
        // numeroContar is 14 or 13.
        switch (caso)
        {
            case 1:
                numPalas = 18;
                numBaldes = 16;
                break;
            case 2:
                numPalas = 9;
                numBaldes = 11;
                break;
            case 3:
                numPalas = 16;
                numBaldes = 20;
                break;
            case 4:
                numPalas = 14;
                numBaldes = 13;
                break;
            case 5:
                numPalas = 24;
                numBaldes = 25;
                break;
        }
        if (tipoOrdenar == 0)
        {
            numeroContar = numPalas;
            elemento = "palas";
            miniatura.sprite = SprPala;
            txtPregunta.text = "¿Cuántas palas hay?";
        }
        else
        {
            numeroContar = numBaldes;
            elemento = "baldes";
            miniatura.sprite = SprBalde;
            txtPregunta.text = "¿Cuántos baldes hay?";
        }

        ActivateInOrder(Palas, numPalas);
        ActivateInOrder(Baldes, numBaldes);
        Debug.Log("a contar " + numeroContar.ToString());
    }
    public void setCasosCielo()
    {
        Debug.Log("Casos cielo");
        int	caso = Random.Range(1, 6);
        int	tipoOrdenar;

        tipoOrdenar = Random.Range(0, 2);
        int numNubes;
        int numPajaros;
        
            numNubes = 0;
            numPajaros = 0;
        Debug.Log("Caso " + caso.ToString());
        // Caso 4 is the only case here with more Nubes (19) than Aves (17).
        switch (caso)
        {
            case 1:
                numNubes = 7;
                numPajaros = 11;
                break;
            case 2:
                numNubes = 6;
                numPajaros = 11;
                break;
            case 3:
                numNubes = 12;
                numPajaros = 15;
                break;
            case 4:
                numNubes = 19;
                numPajaros = 17;
                break;
            case 5:
                numNubes = 8;
                numPajaros = 13;
                break;
        }
        if (tipoOrdenar == 0)
        {
            numeroContar = numNubes;
            elemento = "nubes";
            miniatura.sprite = SprNube;
            txtPregunta.text = "¿Cuántas nubes hay?";
        }
        else
        {
            numeroContar = numPajaros;
            elemento = "pájaros";
            miniatura.sprite = SprPajaro;
            txtPregunta.text = "¿Cuántos pájaros hay?";
        }

        ActivateInOrder(Nubes, numNubes);
        ActivateInOrder(Aves, numPajaros);
        Debug.Log("a contar " + numeroContar.ToString());

    }
    public void setCasosFlores()
    {
        Debug.Log("Casos caja de arena");
        int	caso = Random.Range(1, 6);
        int	tipoOrdenar;

        tipoOrdenar = Random.Range(0, 2);
        int numMargaritas;
        int numRosas;
        
            numMargaritas = 0;
            numRosas = 0;
        Debug.Log("Caso " + caso.ToString());
        // For example, caso 3 gives 17 Rosas and 23 Margaritas. tipoOrdenar 0 asks for Rosas in
        // this scene.
        switch (caso)
        {
            case 1:
                numRosas = 19;
                numMargaritas = 21;
                break;
            case 2:
                numRosas = 18;
                numMargaritas = 22;
                break;
            case 3:
                numRosas = 17;
                numMargaritas = 23;
                break;
            case 4:
                numRosas = 16;
                numMargaritas = 24;
                break;
            case 5:
                numRosas = 26;
                numMargaritas = 25;
                break;
        }
        if (tipoOrdenar == 0)
        {
            numeroContar = numRosas;
            elemento = "rosas";
            miniatura.sprite = SprRosa;
            txtPregunta.text = "¿Cuántas rosas hay?";
        }
        else
        {
            numeroContar = numMargaritas;
            elemento = "margaritas";
            miniatura.sprite = SprMargarita;
            txtPregunta.text = "¿Cuántas margaritas hay?";
        }

        ActivateInOrder(Rosas, numRosas);
        ActivateInOrder(Margaritas, numMargaritas);
        Debug.Log("a contar " + numeroContar.ToString());

    }
    public void setCasosJuegos()
    {
        Debug.Log("Casos en los juegos");
        int	caso = Random.Range(1, 6);
        int	tipoOrdenar;

        tipoOrdenar = Random.Range(0, 2);
        int numSubeBajas;
        int numColumpios;
        
            numSubeBajas = 0;
            numColumpios = 0;
        Debug.Log("Caso " + caso.ToString());
        // Counts in this scene stay at 10 or below. For example, caso 3 gives 5 SubeBajas and 8
        // Columpios.
        switch (caso)
        {
            case 1:
                numSubeBajas = 6;
                numColumpios = 5;
                break;
            case 2:
                numSubeBajas = 9;
                numColumpios = 7;
                break;
            case 3:
                numSubeBajas = 5;
                numColumpios = 8;
                break;
            case 4:
                numSubeBajas = 10;
                numColumpios = 8;
                break;
            case 5:
                numSubeBajas = 7;
                numColumpios = 6;
                break;
        }
       
        if (tipoOrdenar == 0)
        {
            numeroContar = numSubeBajas;
            elemento = "balancines";
            miniatura.sprite = SprSubeBaja;
            txtPregunta.text = "¿Cuántos balancines hay?";
        }
        else
        {
           numeroContar = numColumpios;
            elemento = "columpios";
            miniatura.sprite = SprColumpio;
            txtPregunta.text = "¿Cuántos columpios hay?";
        }

        ActivateInOrder(SubeBajas, numSubeBajas);
        ActivateInOrder(Columpios, numColumpios);
        Debug.Log("a contar " + numeroContar.ToString());
    }
    /// <summary>
    /// Shows cantidad distinct, randomly chosen objects of lista and records each in Seleccionados.
    /// The loop only ends once cantidad different indices have been drawn, and as a do-while it
    /// draws at least once. So cantidad must be from 1 to lista.Count.
    /// </summary>
    public void ActivateInOrder(List<GameObject> lista, int cantidad)
    {
        List<int> indices = new List<int>();
        int TotalObjetosLista = lista.Count;
        int i = 0;

        Debug.Log("Activar " + cantidad.ToString() + " " + elemento);
        do
        {
            int random = Random.RandomRange(0, TotalObjetosLista);
            // A repeated index is skipped without counting, so a cantidad close to lista.Count can
            // take many draws.
            if(indices.Contains(random) == false)
            {
                indices.Add(random);
                Seleccionados.Add(lista[random]);
                lista[random].SetActive(true);
                i++; 
            }    
        } while (i < cantidad);
       
    }

    /// <summary>
    /// Sets the first cantidad objects of lista active or inactive, refreshes their crossed-off
    /// look through checktachado and adds them to Seleccionados. As a do-while it always handles
    /// lista[0], so cantidad must be from 1 to lista.Count, and each object needs
    /// OBRATOR_RTA1_Tachable.
    /// </summary>
    public void SetColumnas(List<GameObject> lista, int cantidad, bool active)
    {
        Debug.Log("activar " + cantidad.ToString() + " veces");
        int i = 0;
        do
        {
            lista[i].SetActive(active);
            lista[i].GetComponent<OBRATOR_RTA1_Tachable>().checktachado();
            Seleccionados.Add(lista[i]);
            i++;
        } while (i < cantidad);
       
    }


    /// <summary>
    /// Turning crossing off on turns dragging off; turning it off leaves dragging as it was. Both
    /// paths repaint the buttons.
    /// </summary>
    public void activaTachar(bool resp)
    {
        tachar = resp;
        if(tachar)
            arrastrar = false;
        checkButtons();
    }
    /// <summary>
    /// Mirror of activaTachar: turning dragging on turns crossing off off.
    /// </summary>
    public void activaArrastrar(bool resp)
    {
        arrastrar = resp;
        if(arrastrar)
            tachar = false;
        checkButtons();
    }
    /// <summary>
    /// Each mode's flag sets the sprite of its own button.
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
    /// Puts every shown object back through resetLista, at most twice per round. It needs acciones
    /// above 0, clears it, spends one of intentosOrdenar and drops both modes. With no restarts
    /// left, acciones is still cleared but nothing moves.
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
    /// Every object in the list must carry OBRATOR_RTA1_Tachable and OBRATOR_RTA1_DragSprite, or
    /// GetComponent returns null and this throws. Items return to their stored Pinicial position.
    /// </summary>
    public void resetLista(List<GameObject> Lista)
    {
        foreach (GameObject Go in Lista)
        {
            Go.GetComponent<OBRATOR_RTA1_Tachable>().tachado = false;
            Go.GetComponent<OBRATOR_RTA1_Tachable>().checktachado();
            Go.GetComponent<OBRATOR_RTA1_DragSprite>().enCofre = false;
            Go.transform.position = Go.GetComponent<OBRATOR_RTA1_Tachable>().Pinicial;

        }
    }
    public void resetSizeSpriteLista(List<GameObject> Lista)
    {
        foreach (GameObject Go in Lista)
        {
        }
    }
    /// <summary>
    /// Locks every object by disabling its Button and OBRATOR_RTA1_DragSprite components; both must
    /// be present.
    /// </summary>
    public void deactivatetLista(List<GameObject> Lista)
    {
        foreach (GameObject Go in Lista)
        {
            Go.GetComponent<Button>().enabled = false;
            Go.GetComponent<OBRATOR_RTA1_DragSprite>().enabled = false;
        }
    }
    /// <summary>
    /// Shows or hides each object's MeshRenderer without changing its active state. Each object
    /// needs a MeshRenderer.
    /// </summary>
    public void setVisible(List<GameObject> lista, bool estado)
    {
        foreach (GameObject Go in lista)
        {
            Go.GetComponent<MeshRenderer>().enabled = estado;
        }
    }
    /// <summary>
    /// Text that doesn't parse makes TryParse set respuesta to 0, which checkAnswer treats as no
    /// answer.
    /// </summary>
    public void getInput()
    {
        int.TryParse(inputRespuesta.text, out respuesta);
        Debug.Log("Respuesta " + respuesta.ToString());
        checkAnswer(respuesta);
    }
    /// <summary>
    /// Stores an answer without scoring it; checkAnswer must be called separately.
    /// </summary>
    public void setRespuesta(int resp)
    {
        respuesta = resp;
    }
    /// <summary>
    /// Scores value against numeroContar, and a value of 0 only logs and leaves the interface open.
    /// A correct answer with intentos still at 2 adds to buenas and marks the star obtained. A
    /// correct answer after a miss only sets RespuestaEvaluada, so the star keeps its not-obtained
    /// sprite. A wrong answer adds to malas, marks the star not obtained and spends a try before
    /// MostrarResultado reads intentos.
    /// </summary>
    public void checkAnswer(int value)
    {
        if (value != 0)
        {
            if (value == numeroContar)
            {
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
                Debug.Log("Intenta denuevo..." + intentos.ToString());
				malas++;
				EvaluarEstrella(false);
                intentos--;
                StartCoroutine(MostrarResultado(false));
            }

            // The interface hides while feedback shows; ApagarResultado brings it back if tries
            // remain.
            Interfaz.SetActive(false);
        }
        else{
             Debug.Log("Ingresa un número");
        }
    }


	/// <summary>
	/// Takes a scene key from a shelf button; the round is set up only after the fade finishes.
	/// </summary>
	public void iniciarJuego(string seleccion)
	{
        fadeObject.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeComienzo(seleccion));
	}

    /// <summary>
    /// Clears the question, then checks FadeController.fadeFinished every 0.12 seconds and calls
    /// Comenzarjuego once it is true. Since the first check follows a wait, Comenzarjuego runs no
    /// sooner than 0.12 seconds after the call.
    /// </summary>
    public IEnumerator waitFadeComienzo(string seleccion)
    {
        Debug.Log("Esperar el fade");
        txtPregunta.text = "";
        do
        {
            yield return new WaitForSeconds(.12f);
        } while (fadeObject.GetComponent<FadeController>().fadeFinished == false);

        Comenzarjuego(seleccion);


    }

    /// <summary>
    /// Resets the round state, hides the shelf and shows the chosen scene with its background. A
    /// key outside the five cases still resets the state and hides the shelf, but shows no scene.
    /// </summary>
    public void Comenzarjuego(string seleccion)
    {
		JuegoActual = seleccion;
		acciones = 0;
		intentosOrdenar = 2;
        Interfaz.SetActive(true);
        intentos = 2;
        RespuestaEvaluada = false;
		activateObjects(BotonesEstantes, false);
        contenedorBotones.SetActive(false);

        // A fresh list must exist before the setCasos call fills it; the last round's objects were
        // already hidden by volverInicio.
        Seleccionados = new List<GameObject>();
        switch (seleccion)
        {
            case "arbustos":
                    ContenedorCaracoles.SetActive(true);
                    ContenedorMariquitas.SetActive(true);
                    deactivateExeptOne(fondos, 1);
                    setCasosArbustos();
                break;
            case "caja":
                ContenedorPalas.SetActive(true);
                ContenedorBaldes.SetActive(true);
                deactivateExeptOne(fondos, 2);
                setCasosCaja();
                    break;
			case "cielo":
                ContenedorNubes.SetActive(true);
                ContenedorAves.SetActive(true);
                deactivateExeptOne(fondos, 3);
                setCasosCielo();
                    break;
			case "flores":
                ContenedorRosas.SetActive(true);
                ContenedorMargaritas.SetActive(true);
                deactivateExeptOne(fondos, 4);
                setCasosFlores();
				break;
			case "juegos":
                ContenedorSubeBajas.SetActive(true);
                ContenedorColumpios.SetActive(true);
                deactivateExeptOne(fondos, 5);
                setCasosJuegos();
				break;
        }
    }
    /// <summary>
    /// Hides all feedback images and picks the next step. After a correct answer the round ends
    /// through the fade to volverInicio. After a wrong one the interface returns while tries
    /// remain; otherwise, as after a second miss leaving intentos at 0, only the Continue button
    /// appears.
    /// </summary>
    private void ApagarResultado()
    {
        imagenCelebracionConfetti.SetActive(false);
        imagenIntentaloDeNuevo.SetActive(false);
        imagenIncorrecto.SetActive(false);
        if (RespuestaEvaluada == true)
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
    /// Ends a lost round the same way as a won one. RespuestaEvaluada is still false here, so
    /// volverInicio marks the shelf with the cross.
    /// </summary>
    public void btnContinuar() {
		fadeObject.GetComponent<FadeController>().BeginFade(0);
		StartCoroutine(waitFadeInicio(JuegoActual));
		BotonContinuar.SetActive(false);
	}

    /// <summary>
    /// Shows one feedback image for 2.5 seconds, then hands over to ApagarResultado. For a wrong
    /// answer intentos has already been lowered: 1 left shows the try-again image, and 0 shows the
    /// incorrect image.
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
            // For example, numeroContar 27 with elemento "mariquitas" gives "Hay 27 mariquitas".
            textoIncorrecta.text = "Hay " + numeroContar.ToString() + " " + elemento;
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
	/// Marks the star of round juego through overrideSprite, leaving the base sprite unchanged. An
	/// index past estrellasGFX only logs an error, and a later call in the same round replaces the
	/// sprite.
	/// </summary>
	private void EvaluarEstrella(bool respuestaCorrecta)
	{
		
		int iterador = juego;
		Debug.LogWarning("situacion: " + iterador.ToString());
		if(estrellasGFX.Length > iterador)
		{
			
			if(respuestaCorrecta)
			{
				Debug.Log("IntentandoSetearEstrella");
				estrellasGFX[iterador].overrideSprite = spriteEstrellaConseguida;
			}
			else
			{
				Debug.LogError("Estrella No Conseguida");
				estrellasGFX[iterador].overrideSprite = spriteEstrellaNoConseguida;
			}
		}
		else
		{
			Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
		}
	}

	/// <summary>
	/// Same wait as waitFadeComienzo, ending in volverInicio with the scene key.
	/// </summary>
	public IEnumerator waitFadeInicio(string seleccion)
    {
        Debug.Log("Esperar el fade");
        txtPregunta.text = "";
        do
        {
            yield return new WaitForSeconds(.12f);
        } while (fadeObject.GetComponent<FadeController>().fadeFinished == false);

        volverInicio(seleccion);


    }

	/// <summary>
	/// Closes a round. It counts the round, hides all scene containers, and either returns to the
	/// shelf with this scene's button disabled and marked, or shows the end screen. juego rises
	/// before the test, so the fifth round, taking juego to 5, ends the game.
	/// </summary>
	public void volverInicio(string seleccion)
	{
		JuegoActual = "";
        // The input is preset to "0", which checkAnswer reads as no answer until the player types.
        inputRespuesta.text = "0";
        juego++;
        activateObjects(Contenedores, false);
		if(juego < 5)
		{
            contenedorBotones.SetActive(true);
            // Objects return to their start positions and are hidden while Seleccionados still
            // holds this round's list.
            resetLista(Seleccionados);
			activateObjects(Seleccionados, false);
			miniatura.sprite = null;
			// An empty or unknown key keeps these caja defaults; the switch picks the button and
			// ticket for the scene just played.
			Button btnCorrecto = BotonesEstantes[0].GetComponent<Button>();
			GameObject objectTicket = ticketsBotones[0];
			switch (seleccion)
			{
				case "arbustos":
					btnCorrecto =  BotonesEstantes[3].GetComponent<Button>();
					objectTicket = ticketsBotones[3];
					break;
				case "caja":
					btnCorrecto =  BotonesEstantes[0].GetComponent<Button>();
					objectTicket = ticketsBotones[0];
					break;
				case "cielo":
					btnCorrecto =  BotonesEstantes[2].GetComponent<Button>();
					objectTicket = ticketsBotones[2];
					break;
				case "flores":
					btnCorrecto =  BotonesEstantes[1].GetComponent<Button>();
					objectTicket = ticketsBotones[1];
					break;
				case "juegos":
					btnCorrecto =  BotonesEstantes[4].GetComponent<Button>();
					objectTicket = ticketsBotones[4];
					textoCasoKids.text = "";
					break;
				default:
					break;
			}

			// Only interactable is turned off, so when Inicio reactivates the GameObject the
			// played scene stays unselectable.
			btnCorrecto.interactable = false;
			
			if(RespuestaEvaluada == true)
			{
				objectTicket.GetComponent<Image>().sprite = ticket;
			}
			else
			{
				objectTicket.GetComponent<Image>().sprite = cross;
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
	/// More buenas than malas hides the losing panel; otherwise, ties included, the winning panel
	/// is hidden. For example, 3 buenas and 3 malas hides panelGanaste.
	/// </summary>
	private void NivelFinalizado()
	{
		Debug.Log(buenas.ToString() + "buenas y " + malas.ToString() + " malas.");
		canvasFinJuego.SetActive(true);
		if(buenas > malas)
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
        foreach (GameObject Go in Lista)
        {
            Go.SetActive(value);
        }
    }

    /// <summary>
    /// Shows the shelf container and buttons without touching backgrounds or interactable.
    /// </summary>
    public void activateEstanteButtons()
    {
      contenedorBotones.SetActive(true);

      activateObjects(BotonesEstantes, true);
    }
    
    /// <summary>
    /// Leaves only lista[indice] active, and an indice outside the list hides them all. For
    /// example, indice 2 on fondos shows the caja background.
    /// </summary>
    public void deactivateExeptOne(List<GameObject> lista, int indice)
    {
        int j = 0;
        foreach (GameObject i in lista)
        {
            if(indice == j)
            {
                i.SetActive(true);        
            }
            else
            {
                i.SetActive(false);
            }
            j++;
        }
    }
}
