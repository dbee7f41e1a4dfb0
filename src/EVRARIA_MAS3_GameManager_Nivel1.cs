using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#region Constructores de Objetos

/// <summary>
/// One question with four options, A to D. AlternativaCorrecta is 1-based: 1 is A and 4 is D. It
/// must stay in 1..4, because Responder maps it to button index AlternativaCorrecta - 1 when it
/// highlights the right option. Any escenarioActual other than 1 shows the second scene.
/// </summary>
public class Pregunta_Nivel_1
{
    public int escenarioActual;

    public string textoPregunta;

    public string textoAlternativaA;
    public string textoAlternativaB;
    public string textoAlternativaC;
    public string textoAlternativaD;

    public int AlternativaCorrecta;
}
#endregion
public class EVRARIA_MAS3_GameManager_Nivel1 : MonoBehaviour
{
    #region Animators
    private Animator animatorFinNivel;                                            // Animator que me maneje los estados del Canvas que me muestra el estado del nivel
    private Animator animatorRespuestaCorrectaIncorrecta;                         // Animator que me maneja los estados del canvas que me muestra si la respuesta fue correcta o no
    #endregion

    #region Referencia a GameObjects
    /// <summary>
    /// Responder and continuar are shown one at a time: responder while answering, continuar after
    /// a miss.
    /// </summary>
    private GameObject btnResponder_gameObject;                                    // Referencia al gameObject del botón responder
    private GameObject btnContinuar_gameObject;                                    // Referencia al gameObject del botón continuar
    #endregion

    #region Variables
    private Pregunta_Nivel_1 preguntaActual;                                       // Variable que será el objeto de la pregunta actual cargada
    /// <summary>
    /// True only between a wrong answer and the press of continue. While it is true,
    /// EsperandoAqueSeTermineElCheckNivel keeps polling and does not load the next question.
    /// </summary>
    private bool esperandoAPresionarBotonContinuar;                                // Boolean que es verídico cuando la respuesta que se le marcó al jugador no es correcta
    /// <summary>
    /// Starts true, but Responder is still blocked before the first question loads because the
    /// referenced objects are null.
    /// </summary>
    private bool puedoResponder = true;                                            // Booleano que me chequea si puedo contestar o no
    /// <summary>
    /// Counts answered questions, 0..5. It also selects the star slot and decides the end of the
    /// level.
    /// </summary>
    private int preguntasCompletadas;                                              // Contador que me cuenta las preguntas completadas
    private int preguntasCorrectas;                                                // Contador de las preguntas que estan bien

    private int respuestaActual;                                                   // Variable que se chequea con el botón seleccionado, para saber cual es el que se eligió
    private int respuestaCorrecta;                                                 // Variable que me setea la respuesta correcta de la pregunta seleccionada

    private Text txtPregunta;                                                      // Variable que sera el texto de la pregunta
    /// <summary>
    /// Four texts in option order, A to D, matching the button indices.
    /// </summary>
    private Text[] txtsAlternativas = new Text[4];                                 // Variable que será el texto de la alternativas
    #endregion

    #region Sprites
    [SerializeField]
    private Sprite spriteEscenario1;                                               // Variable que me guarda el sprite

    [SerializeField]
    private Sprite spriteEscenario2;                                               // Variable que me guarda el sprite

    [SerializeField]
    private Sprite spriteEstrellaCorrecta;                                         // Variable que me guarda el sprite de la estrella de cuando se responde correctamente

    [SerializeField]
    private Sprite spriteEstrellaIncorrecta;                                       // Variable que me guarda el sprite de la estrella de cuando se responde incorrectamente

    [SerializeField]
    private Sprite spriteBotonAzul;                                                // Variable que me guarda el sprite del botón

    [SerializeField]
    private Sprite spriteBoronVerde;                                               // Variable que me guarda el sprite del boton cuando se presiona sobre la respuesta correcta
    #endregion

    #region Referencias a Imágenes
    [SerializeField]
    private Image imagenEscenario;                                               // Imagen donde ira la imagen del escenario en el que esta
    /// <summary>
    /// Five stars, one for each question in a level. Star k is set only when question k+1 is
    /// answered.
    /// </summary>
    private Image[] imagenesEstrellasRespuestas = new Image[5];                    // Referencia a las imágenes de las estrellas
    private Image[] imagenesBotonesAlternativas = new Image[4];                    // Referencia a las imágenes de los botones que contienen las alternativas
    #endregion

    #region Pools de Preguntas
    List<Pregunta_Nivel_1> preguntasQueSePuedenUsarEnNivel1 = new List<Pregunta_Nivel_1>();                 // Pool de preguntas
    /// <summary>
    /// Sixteen questions in total, eight for each scene. Within a scene, all questions share the
    /// same four options in the same order.
    /// </summary>
    List<Pregunta_Nivel_1> poolPreguntasNivel1 = new List<Pregunta_Nivel_1>()
    {
        // PREGUNTAS ESCENARIO 1
        new Pregunta_Nivel_1
        {
            escenarioActual = 1,
            textoPregunta = "¿Dónde llegaremos si caminamos hacia el norte y después hacia el este?",
            textoAlternativaA = "Al kiosco",
            textoAlternativaB = "Al farol",
            textoAlternativaC = "Al paradero",
            textoAlternativaD = "A la pileta",
            AlternativaCorrecta = 1
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 1,
            textoPregunta = "¿Dónde llegaremos si caminamos hacia el oeste y después hacia el norte?",
            textoAlternativaA = "Al kiosco",
            textoAlternativaB = "Al farol",
            textoAlternativaC = "Al paradero",
            textoAlternativaD = "A la pileta",
            AlternativaCorrecta = 2
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 1,
            textoPregunta = "¿Dónde llegaremos si caminamos hacia el sur y después hacia el este?",
            textoAlternativaA = "Al kiosco",
            textoAlternativaB = "Al farol",
            textoAlternativaC = "Al paradero",
            textoAlternativaD = "A la pileta",
            AlternativaCorrecta = 3
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 1,
            textoPregunta = "¿Dónde llegaremos si caminamos hacia el oeste y después hacia el sur?",
            textoAlternativaA = "Al kiosco",
            textoAlternativaB = "Al farol",
            textoAlternativaC = "Al paradero",
            textoAlternativaD = "A la pileta",
            AlternativaCorrecta = 4
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 1,
            textoPregunta = "¿En qué direcciones podemos caminar para llegar al kiosco?",
            textoAlternativaA = "Al norte y después al este",
            textoAlternativaB = "Al sur y después al oeste",
            textoAlternativaC = "Al este y después al sur",
            textoAlternativaD = "Al oeste y después al norte",
            AlternativaCorrecta = 1
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 1,
            textoPregunta = "¿En qué direcciones podemos caminar para llegar al farol?",
            textoAlternativaA = "Al norte y después al este",
            textoAlternativaB = "Al sur y después al oeste",
            textoAlternativaC = "Al este y después al sur",
            textoAlternativaD = "Al oeste y después al norte",
            AlternativaCorrecta = 4
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 1,
            textoPregunta = "¿En qué direcciones podemos caminar para llegar al paradero?",
            textoAlternativaA = "Al norte y después al este",
            textoAlternativaB = "Al sur y después al oeste",
            textoAlternativaC = "Al este y después al sur",
            textoAlternativaD = "Al oeste y después al norte",
            AlternativaCorrecta = 3
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 1,
            textoPregunta = "¿En qué direcciones podemos caminar para llegar a la pileta?",
            textoAlternativaA = "Al norte y después al este",
            textoAlternativaB = "Al sur y después al oeste",
            textoAlternativaC = "Al este y después al sur",
            textoAlternativaD = "Al oeste y después al norte",
            AlternativaCorrecta = 2
        },

        // PREGUNTAS ESCENARIO 2
         new Pregunta_Nivel_1
        {
            escenarioActual = 2,
            textoPregunta = "¿Dónde llegaremos si caminamos hacia el este y después hacia el norte?",
            textoAlternativaA = "Al carrito",
            textoAlternativaB = "Al árbol",
            textoAlternativaC = "Al disco pare",
            textoAlternativaD = "Al auto",
            AlternativaCorrecta = 1
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 2,
            textoPregunta = "¿Dónde llegaremos si caminamos hacia el norte y después hacia el oeste?",
            textoAlternativaA = "Al carrito",
            textoAlternativaB = "Al árbol",
            textoAlternativaC = "Al disco pare",
            textoAlternativaD = "Al auto",
            AlternativaCorrecta = 2
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 2,
            textoPregunta = "¿Dónde llegaremos si caminamos hacia el este y después hacia el sur?",
            textoAlternativaA = "Al carrito",
            textoAlternativaB = "Al árbol",
            textoAlternativaC = "Al disco pare",
            textoAlternativaD = "Al auto",
            AlternativaCorrecta = 3
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 2,
            textoPregunta = "¿Dónde llegaremos si caminamos hacia el sur y después hacia el oeste?",
            textoAlternativaA = "Al carrito",
            textoAlternativaB = "Al árbol",
            textoAlternativaC = "Al disco pare",
            textoAlternativaD = "Al auto",
            AlternativaCorrecta = 4
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 2,
            textoPregunta = "¿En qué direcciones podemos caminar para llegar al carrito?",
            textoAlternativaA = "Al norte y después al este",
            textoAlternativaB = "Al sur y después al oeste",
            textoAlternativaC = "Al este y después al sur",
            textoAlternativaD = "Al oeste y después al norte",
            AlternativaCorrecta = 1
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 2,
            textoPregunta = "¿En qué direcciones podemos caminar para llegar al árbol?",
            textoAlternativaA = "Al norte y después al este",
            textoAlternativaB = "Al sur y después al oeste",
            textoAlternativaC = "Al este y después al sur",
            textoAlternativaD = "Al oeste y después al norte",
            AlternativaCorrecta = 4
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 2,
            textoPregunta = "¿En qué direcciones podemos caminar para llegar al disco pare?",
            textoAlternativaA = "Al norte y después al este",
            textoAlternativaB = "Al sur y después al oeste",
            textoAlternativaC = "Al este y después al sur",
            textoAlternativaD = "Al oeste y después al norte",
            AlternativaCorrecta = 3
        },
        new Pregunta_Nivel_1
        {
            escenarioActual = 2,
            textoPregunta = "¿En qué direcciones podemos caminar para llegar al auto?",
            textoAlternativaA = "Al norte y después al este",
            textoAlternativaB = "Al sur y después al oeste",
            textoAlternativaC = "Al este y después al sur",
            textoAlternativaD = "Al oeste y después al norte",
            AlternativaCorrecta = 2
        },
    };                              // Pool con las preguntas del nivel 1
    #endregion

    #region Metodos

    private void Start()
    {
        InitPoolPreguntasUtilizables();                                                             // Función que me llena la Pool de preguntas que son utilizables
        StartCoroutine(HacerReferencias());                                                         // Llamo a una coroutine que me realiza todas las referencias necesarias
        // HacerReferencias loads the first question when it has finished. That coroutine waits
        // 0.3 s and then about ten frame ends. CargarPregunta writes to txtPregunta,
        // txtsAlternativas and imagenEscenario, which stay null until that coroutine has assigned
        // them.
    }

    IEnumerator HacerReferencias()
    {
        // References are taken after a short wait and not in Awake, so the scene's canvases
        // already exist when GameObject.Find runs. GameObject.Find only returns active objects, so
        // every name looked up here must be active at this point.
        yield return new WaitForSeconds(0.3f);                                                        // Espero para que realice las referencias
        yield return new WaitForEndOfFrame();

        txtPregunta = GameObject.Find("txt_Pregunta").GetComponent<Text>();                            // Referencia al texto de la pregunta

        for (int i = 0; i < 4; i++)                                                                    // For que me recorre todas las referencias de textos de pregunta
        {
            // Buttons are looked up as btn_alternativa_1..4. Array index i holds option i+1, so
            // index 0 is option A. The button's first child must carry the Text component.
            imagenesBotonesAlternativas[i] = GameObject.Find("btn_alternativa_" + (i + 1)).GetComponent<Image>();      // Referencia a las imágenes de los botones que contienen las alternativas
            txtsAlternativas[i] = GameObject.Find("btn_alternativa_" + (i + 1)).transform.GetChild(0).GetComponent<Text>();           // Referencia a los textos de la alternativas
            yield return new WaitForEndOfFrame();                                                       // Lo espero un frame
        }

        animatorFinNivel = GameObject.Find("Canvas_FinNivel").GetComponent<Animator>();                // Referencia al animator del canvas que me maneja cuando se termina el nivel satisfactoria o no satisfactoriamente
        animatorRespuestaCorrectaIncorrecta = GameObject.Find("Canvas_MensajeBuenaMala").GetComponent<Animator>();       // Referencia al animator del canvas que me maneja cuando la respuesta que se da es correcta o incorrecta

        btnResponder_gameObject = GameObject.Find("btn_respuesta");                                     // Referencia al gameObject del botón responder
        btnContinuar_gameObject = GameObject.Find("btn_continuar");                                     // Referencia al gameObject del botón continuar
        // The continue button is hidden only after its reference is stored. Once it is inactive,
        // GameObject.Find can no longer locate it, so the stored reference is the only way to show
        // it again.
        btnContinuar_gameObject.SetActive(false);                                                       // Setear que no se ve el botón continuar

        imagenEscenario = GameObject.Find("Canvas_Fondo").transform.GetChild(0).GetComponent<Image>();  // Referencia a la imágen del fondo

        for (int i = 0; i < 5; i++)                                                                    // For que me recorre todas las referencias a las imágenes de las estrellas
        {
            // The first five children of parent_estrellas, in hierarchy order, become star slots
            // 0..4. Slot k marks the (k+1)-th answered question, so reordering those children
            // reorders the stars.
            imagenesEstrellasRespuestas[i] = GameObject.Find("parent_estrellas").transform.GetChild(i).GetComponent<Image>();         // Referencia a las imagenes de las estrellas
            yield return new WaitForEndOfFrame();                                                       // Espero un frame
        }
        CargarPregunta();
    }

    void InitPoolPreguntasUtilizables()
    {
        // The usable list is filled with copies of the references, so the removals made by
        // ElegirPregunta never shrink the master pool.
        for (int i = 0; i < poolPreguntasNivel1.Count; i++)                                            // for que me inicializa la pool de preguntas que se pueden utilizar
        {
            preguntasQueSePuedenUsarEnNivel1.Add(poolPreguntasNivel1[i]);                              // Agregar pregunta a la pool
            Debug.Log(preguntasQueSePuedenUsarEnNivel1[i].textoPregunta);                              // Debug para verificar que me esta inicializando bien la pool
        }
    }

    private void Update()
    {

    }

    void CargarPregunta()
    {
        Pregunta_Nivel_1 pregunta = ElegirPregunta();                                                   // Llamo a la función que me setea de manera aleatoria las preguntas

        preguntaActual = pregunta;                                                                      // Guardo la pregunta actual en una variable

        txtPregunta.text = pregunta.textoPregunta;                                                      // Seteo que la pregunta actual es la que se ingresa en la variable txt
        txtsAlternativas[0].text = pregunta.textoAlternativaA;                                          // Seteo el texto de la alternativa A con su texto
        txtsAlternativas[1].text = pregunta.textoAlternativaB;                                          // Seteo el texto de la alternativa B con su texto
        txtsAlternativas[2].text = pregunta.textoAlternativaC;                                          // Seteo el texto de la alternativa C con su texto
        txtsAlternativas[3].text = pregunta.textoAlternativaD;                                          // Seteo el texto de la alternativa D con su texto
        respuestaCorrecta = pregunta.AlternativaCorrecta;                                               // Seteo que la respuesta de la pregunta es la que se seteo en la variable

        CargarAssetParaPregunta(pregunta);                                                              // Función que me elige que item cargar por pregunta
        puedoResponder = true;                                                                          // Setear que puedo contestar
    }

    Pregunta_Nivel_1 ElegirPregunta()
    {
        // The integer overload of Random.Range excludes the maximum, so the index falls in
        // 0..Count-1. With 16 questions the first draw is 0..15. On an empty list the range
        // returns 0 and the indexing throws.
        int indiceRandom = UnityEngine.Random.Range(0, preguntasQueSePuedenUsarEnNivel1.Count);        // Seteo un random entre la cantidad de preguntas que tengo en la pool
        Pregunta_Nivel_1 preguntaElegida = preguntasQueSePuedenUsarEnNivel1[indiceRandom];                 // Se setea la pregunta que va a ser la seleccionada en este momento
        // Removing the drawn question keeps it from repeating within the level. A level draws
        // five of the sixteen.
        preguntasQueSePuedenUsarEnNivel1.RemoveAt(indiceRandom);                                               // Elimino la pregunta de la pool de preguntas
        return preguntaElegida;                                                                         // Devolver la pregunta que ya fue seleccionada
    }

    void CargarAssetParaPregunta(Pregunta_Nivel_1 pregunta)
    {
        // Only the value 1 selects the first scene; every other value falls through to the second
        // sprite.
        if (pregunta.escenarioActual == 1)                                           // Me fijo en la pregunta que carga la pregunta actual para fijarme en que escenario se encuentra
        {
            imagenEscenario.overrideSprite = spriteEscenario1;                       // Seteo que se cargue el sprite del escenario 1
        }
        else
        {
            imagenEscenario.overrideSprite = spriteEscenario2;                       // Seteo que se cargue el sprite del escenario 2
        }
    }

    /// <summary>
    /// respuesta is expected to be 1..4, matching the buttons; 0 means nothing chosen. The button
    /// at index respuesta - 1 is tinted grey and all others are set back to white. For example,
    /// respuesta 3 greys index 2.
    /// </summary>
    public void SetearRespuesta(int respuesta)
    {
        respuestaActual = respuesta;                                                                 // Seteo que la respuesta que me llego va a ser la respuesta que se marcó

        Debug.Log("Respuesta seteada: " + respuestaActual);

        for (int i = 0; i < imagenesBotonesAlternativas.Length; i++)                                 // Recorro todos los botones que puedo apretar
        {
            if (i == respuesta - 1)                                                                  // Condicion que me fija cual es el botón que fue presionado gracias al parámetro que le ingrese
            {
                imagenesBotonesAlternativas[i].color = new Color(0.5754f, 0.5754f, 0.5754f);
            }
            else
            {
                imagenesBotonesAlternativas[i].color = new Color(1f, 1f, 1f);
            }
        }


    }

    public void Responder()
    {
        // Answers are accepted only while fewer than five questions are done. puedoResponder is
        // cleared after each answer and set again only when CargarPregunta loads the next
        // question, so repeated presses cannot score one question twice.
        if (preguntasCompletadas < 5 && puedoResponder)                                                                                        // Fijarme en que no se llega a la cantidad de preguntas necesarias
        {
            // A respuestaActual of 0 means no option is selected. ResetearValores puts it back to
            // 0 before every new question, so each question needs its own choice.
            if (respuestaActual != 0)                                                                                                    // Fijarme nunca se presiona el boton sin elegir una respuesta
            {
                // The counter is incremented before the star is updated, so contador - 1 in
                // ActualizarContadorCorrectas gives the star slot. For example, the third answer
                // fills star index 2.
                preguntasCompletadas++;                                                                                             // Aumentar la cantidad de preguntas completadas

                if (respuestaActual == respuestaCorrecta)                                                                            // Si la respuesta pasada por parametro es la misma que tengo en la pregunta es verídica, la respuesta es correcta
                {
                    Debug.Log("RESPUESTA CORRECTA");
                    ActualizarValoresRespuesta(true);
                    ActualizarContadorCorrectas(preguntasCompletadas, true);
                    preguntasCorrectas++;
                    animatorRespuestaCorrectaIncorrecta.Play("Anim_mensajeMuyBien");

                }
                else
                {
                    Debug.Log("RESPUESTA INCORRECTA");
                    ActualizarValoresRespuesta(false);
                    ActualizarContadorCorrectas(preguntasCompletadas, false);

                    animatorRespuestaCorrectaIncorrecta.Play("Anim_mensajeIntentaloConOtro");

                    // After a miss, the answer button is swapped for the continue button.
                    // esperandoAPresionarBotonContinuar holds the end-of-question coroutine until
                    // the player presses continue.
                    btnResponder_gameObject.SetActive(false);
                    btnContinuar_gameObject.SetActive(true);
                    esperandoAPresionarBotonContinuar = true;

                    // Maps the 1-based correct option to button index 0..3 and paints that button
                    // green, so the player sees the right answer after a miss.
                    switch (preguntaActual.AlternativaCorrecta)
                    {
                        case 1:
                            imagenesBotonesAlternativas[0].overrideSprite = spriteBoronVerde;
                            break;

                        case 2:
                            imagenesBotonesAlternativas[1].overrideSprite = spriteBoronVerde;
                            break;

                        case 3:
                            imagenesBotonesAlternativas[2].overrideSprite = spriteBoronVerde;
                            break;

                        case 4:
                            imagenesBotonesAlternativas[3].overrideSprite = spriteBoronVerde;
                            break;

                        default:
                            Debug.LogError("ERROR AL SETEAR EL COLOR DEL BOTON");
                            break;
                    }
                    // Only the Button component is disabled, so the options ignore clicks while
                    // the green hint is shown but stay visible. BotonContinuarPresionado turns it
                    // back on.
                    HabilitarDeshabilitar(false);
                }
                puedoResponder = false;
                // The check starts after puedoResponder is cleared. The next question is therefore
                // loaded from the coroutine and not from here.
                CheckFinDeNivel();
            }
            else
            {
                Debug.LogError("ELIGE UNA RESPUESTA");
            }
        }
    }


    void ActualizarValoresRespuesta(bool resultado)
    {
        if (resultado == true)
        {
            respuestaCorrecta++;
        }
        else
        {
            Debug.Log("RespuestaMala");
        }
    }

    void ActualizarContadorCorrectas(int contador, bool resultado)
    {
        if (resultado == true)
        {
            imagenesEstrellasRespuestas[contador - 1].overrideSprite = spriteEstrellaCorrecta;
        }
        else
        {
            imagenesEstrellasRespuestas[contador - 1].overrideSprite = spriteEstrellaIncorrecta;
        }
    }

    public void BotonContinuarPresionado()
    {
        // Clearing this flag releases the polling loop in EsperandoAqueSeTermineElCheckNivel. The
        // next question then appears within about half a second.
        esperandoAPresionarBotonContinuar = false;                                                     // Boolean que me pasa a falso para que se pase de la respuesta
        btnContinuar_gameObject.SetActive(false);                                                      // Setear que se desactive el botón de continuar
        btnResponder_gameObject.SetActive(true);                                                       // Setear que se active el botón de responder
        HabilitarDeshabilitar(true);
    }

    void CheckFinDeNivel()
    {
        StartCoroutine(EsperandoAqueSeTermineElCheckNivel());                                           // Coroutine que me verifica que el nivel se termino o no
    }

    IEnumerator EsperandoAqueSeTermineElCheckNivel()
    {
        // The 2.5 s wait gives the right or wrong message animation time to play. After a miss the
        // loop then checks the continue flag every 0.5 s, so the next question can follow a press
        // by up to half a second.
        yield return new WaitForSeconds(2.5f);                                                           // Tiempo de espera a que se termine la animación correcta
        while (esperandoAPresionarBotonContinuar == true)                                                // Cuando se estaría esperando a que se apriete el botón contnuar
        {
            yield return new WaitForSeconds(0.5f);                                                        // Siempre se esperan 0.5 segundos
        }

        // Values and visuals are reset before the next question is loaded. Otherwise the previous
        // grey tint or green sprite would carry over, and a stale respuestaActual would count as a
        // choice.
        ResetearValores();                                                                               // Resetear los valores de la respuesta seleccionada
        ResetearObjetos();                                                                               // Resetear las características visuales de los objetos

        if (preguntasCompletadas <= 5)                                                        // Condición para ver si el nivel se terminó o no
        {
            Debug.Log("FIN NIVEL");

            Debug.Log("Nivel Continúa");
            // The level is passed with at least three right out of five. For example, 3 of 5 plays
            // Anim_NivelSuperado and 2 of 5 plays Anim_NivelNoSuperado.
            if (preguntasCompletadas >= 5 && preguntasCorrectas >= 3)
            {
                animatorFinNivel.Play("Anim_NivelSuperado");
            }
            else if (preguntasCompletadas >= 5 && preguntasCorrectas < 3)
            {
                animatorFinNivel.Play("Anim_NivelNoSuperado");
            }
            // After the fifth answer the level has ended and no question follows.
            if (preguntasCompletadas < 5)
            {
                CargarPregunta();
            }
        }
    }

    void HabilitarDeshabilitar(bool habilitar)
    {
        if (habilitar == true)
        {
            for (int i = 0; i < imagenesBotonesAlternativas.Length; i++)                               // Recorro todos los gameobjects en los que están las imagenes de los botones
            {
                imagenesBotonesAlternativas[i].gameObject.GetComponent<Button>().enabled = true;       // Habilito los componentes de los botones
            }
        }
        else
        {
            for (int i = 0; i < imagenesBotonesAlternativas.Length; i++)                               // Recorro todos los gameobjects en los que están las imagenes de los botones
            {
                imagenesBotonesAlternativas[i].gameObject.GetComponent<Button>().enabled = false;      // Deshabilito los componentes de los botones
            }
        }
    }

    void ResetearValores()
    {
        respuestaActual = 0;
        respuestaCorrecta = 0;
    }

    void ResetearObjetos()
    {
        for (int i = 0; i < 4; i++)                                                                                       // for que me recorre todas las alternativas de las respuestas
        {
            // The buttons are found again by name on every reset, so btn_alternativa_1..4 must
            // still be active here.
            GameObject.Find("btn_alternativa_" + (i + 1)).GetComponent<Button>().interactable = true;                    // Desbloquear las referencias de los botones
        }

        foreach (var item in imagenesBotonesAlternativas)                                                                 // Cada imagen del botón que está en el array se le va a aplicar reseteo de sus características visuales
        {
            // Restores the blue sprite over the green one set after a miss, and the white color
            // over the grey selection tint.
            item.overrideSprite = spriteBotonAzul;                                                                        // Restablecer fondo de botón
            item.color = new Color(1f, 1f, 1f, 1f);                                                                       // Devolver al estado normal el botón
        }
    }
    #endregion
}
