/*
 * Primero cargo la pregunta, todo con animacion
 * Muestro la pregunta
 * Cargo las alternativas
 * El jugador selecciona una de las 4 alternativas
 * Se renderizea la linea
 * Luego del render de la linea, si es respuesta correcta, sigo a la proxima pregunta.
 * Si es respuesta incorrecta -> mostrame la respuesta correcta hasta que se presione el boton continuar
 * Luego pasame a la siguiente pregunta
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a five-question route quiz. Each question is drawn from a pool with no repeats, and the
/// player marks one of four alternatives through SetearRespuesta and confirms with Responder. The
/// route is then drawn by the line renderer. After the line finishes, and after the continue button
/// on a wrong answer, the next question loads or the end-of-level animation plays.
/// </summary>
public class EVRARIA_MAS3_GameManager_Nivel3 : MonoBehaviour
{
    /// <summary>
    /// Found in HacerReferencias. Its rendereandoLinea flag is polled to know when a route
    /// animation has finished, and its line's positionCount is cleared between questions.
    /// </summary>
    EVRARIA_MAS3_RenderearLinea claseRenderLinea;

    Animator animatorFinNivel;
    Animator animatorRespuestaCorrectaIncorrecta;

    GameObject puntoInicial;

    GameObject btnResponder_gameObject;
    GameObject btnContinuar_gameObject;

    /// <summary>
    /// Set by a wrong answer and cleared by BotonContinuarPresionado; while it is true,
    /// EsperandoAqueSeTermineDeRendearLinea holds back the next question.
    /// </summary>
    bool esperandoAPresionarBotonContinuar;

    /// <summary>
    /// Gate for Responder: set to false once an answer is processed and back to true only by
    /// CargarPregunta, so presses during the line animation are ignored.
    /// </summary>
    bool puedoResponder = true;

    /// <summary>
    /// Counts answered questions from 0 to 5 and doubles as the 1-based star index, so the third
    /// answer paints imagenesEstrellasRespuestas[2].
    /// </summary>
    int preguntasCompletadas;
    int preguntasCorrectas;
    /// <summary>
    /// Holds the alternative currently marked, 1 to 4, where 0 means nothing is marked; it is
    /// compared against respuestaCorrecta, which CargarPregunta copies from AlternativaCorrecta.
    /// </summary>
    int respuestaActual;
    int respuestaCorrecta;

    Text txtPregunta;
    /// <summary>
    /// One label per alternative button, in the same order as imagenesBotonesAlternativas.
    /// </summary>
    Text[] txtsAlternativas = new Text[4];

    [SerializeField] Sprite spriteEstrellaCorrecta;
    [SerializeField] Sprite spriteEstrellaIncorrecta;

    [SerializeField] Sprite spriteBotonAzul;
    [SerializeField] Sprite spriteBoronVerde;
    /// <summary>
    /// One star per question, so the five slots match the five answers per level.
    /// </summary>
    Image[] imagenesEstrellasRespuestas = new Image[5];
    Image[] imagenesBotonesAlternativas = new Image[4];

    /// <summary>
    /// Working copy filled from the pool in Start; ElegirPregunta removes every question it
    /// returns, so no question repeats within a level.
    /// </summary>
    public List<Pregunta_Nivel_3> preguntasQueSePuedenUsarEnNivel3 = new List<Pregunta_Nivel_3>();
    /// <summary>
    /// Each route in comandos pairs with its letters in the question text (NOOO is {2, 3, 3, 3}),
    /// so 0 is S, 1 is E, 2 is N and 3 is O. AlternativaCorrecta is 1-based, where 1 means
    /// alternative A. Being public, Unity may replace these initial values with ones serialized in
    /// the scene.
    /// </summary>
    public List<Pregunta_Nivel_3> poolPreguntasNivel3 = new List<Pregunta_Nivel_3>()
    {
        new Pregunta_Nivel_3(){ comandos = new int[]{2, 3, 3, 3}, posInicial = new Vector3(0.09f, -0.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: NOOO?", textoAlternativaA = "Al Banco", textoAlternativaB = "Al Gimnasio", textoAlternativaC = "A la Farmacia", textoAlternativaD = "A ningún local", AlternativaCorrecta = 1, posLugarRespuestaCorrecta = new Vector3(-6.39f, 1f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{3, 3, 3, 0}, posInicial = new Vector3(0.09f, -0.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: OOOS?", textoAlternativaA = "Al Banco", textoAlternativaB = "Al Gimnasio", textoAlternativaC = "A la Farmacia", textoAlternativaD = "A ningún local", AlternativaCorrecta = 2, posLugarRespuestaCorrecta = new Vector3(-6.39f, -2.8f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{2, 2, 2, 1}, posInicial = new Vector3(-2.07f, -4.7f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: NNNE?", textoAlternativaA = "A la Juguetería", textoAlternativaB = "Al Banco", textoAlternativaC = "A la Farmacia", textoAlternativaD = "A ningún local", AlternativaCorrecta = 1, posLugarRespuestaCorrecta = new Vector3(0.09f, 1f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{3, 3, 2, 2, 2}, posInicial = new Vector3(-2.07f, -4.7f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: OONNN?", textoAlternativaA = "A la Juguetería", textoAlternativaB = "Al Banco", textoAlternativaC = "A la Farmacia", textoAlternativaD = "A ningún local", AlternativaCorrecta = 2, posLugarRespuestaCorrecta = new Vector3(-6.39f, 1f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{1, 2, 2, 2}, posInicial = new Vector3(-8.55f, -4.7f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: ENNN?", textoAlternativaA = "A la Heladería", textoAlternativaB = "Al Banco", textoAlternativaC = "A la Farmacia", textoAlternativaD = "A ningún local", AlternativaCorrecta = 2, posLugarRespuestaCorrecta = new Vector3(-6.39f, 1f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{2, 2, 1, 1, 1}, posInicial = new Vector3(-8.55f, -4.7f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: NNEEE?", textoAlternativaA = "A la Heladería", textoAlternativaB = "Al Banco", textoAlternativaC = "A la Farmacia", textoAlternativaD = "A ningún local", AlternativaCorrecta = 1, posLugarRespuestaCorrecta = new Vector3(-2.07f, -0.9f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{1, 1, 2, 2}, posInicial = new Vector3(-8.55f, -4.7f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: EENN?", textoAlternativaA = "A la Heladería", textoAlternativaB = "Al Banco", textoAlternativaC = "A la Farmacia", textoAlternativaD = "A ningún local", AlternativaCorrecta = 3, posLugarRespuestaCorrecta = new Vector3(-4.23f, -0.9f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{0, 0, 0, 3}, posInicial = new Vector3(-4.23f, 2.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: SSSO?", textoAlternativaA = "Al Gimnasio", textoAlternativaB = "A la Zapatería", textoAlternativaC = "A la Juguetería", textoAlternativaD = "A ningún local", AlternativaCorrecta = 1, posLugarRespuestaCorrecta = new Vector3(-6.39f, -2.8f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{1, 1, 0, 0, 0}, posInicial = new Vector3(-4.23f, 2.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: EESSS?", textoAlternativaA = "Al Gimnasio", textoAlternativaB = "A la Zapatería", textoAlternativaC = "A la Juguetería", textoAlternativaD = "A ningún local", AlternativaCorrecta = 2, posLugarRespuestaCorrecta = new Vector3(0.09f, -2.8f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{3, 0, 0, 0}, posInicial = new Vector3(2.25f, 2.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: OSSS?", textoAlternativaA = "A la Farmacia", textoAlternativaB = "A la Zapatería", textoAlternativaC = "A la Heladería", textoAlternativaD = "A ningún local", AlternativaCorrecta = 2, posLugarRespuestaCorrecta = new Vector3(0.09f, -2.8f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{0, 0, 3, 3}, posInicial = new Vector3(2.25f, 2.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: SSOO?", textoAlternativaA = "A la Farmacia", textoAlternativaB = "A la Zapatería", textoAlternativaC = "A la Heladería", textoAlternativaD = "A ningún local", AlternativaCorrecta = 3, posLugarRespuestaCorrecta = new Vector3(-2.07f, -0.9f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{3, 3, 3, 0, 0}, posInicial = new Vector3(2.25f, 2.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: OOOSS?", textoAlternativaA = "A la Farmacia", textoAlternativaB = "A la Heladería", textoAlternativaC = "Al Banco ", textoAlternativaD = "A ningún local", AlternativaCorrecta = 1, posLugarRespuestaCorrecta = new Vector3(-4.23f, -0.9f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{0, 3, 3, 3, 3}, posInicial = new Vector3(2.25f, 2.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: SOOOO?", textoAlternativaA = "A la Farmacia", textoAlternativaB = "A la Heladería", textoAlternativaC = "Al Banco ", textoAlternativaD = "A ningún local", AlternativaCorrecta = 3, posLugarRespuestaCorrecta = new Vector3(-6.39f, 1f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{2, 2, 3, 3}, posInicial = new Vector3(2.25f, -4.7f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: NNOO?", textoAlternativaA = "A la Farmacia", textoAlternativaB = "A la Heladería", textoAlternativaC = "A la Juguetería ", textoAlternativaD = "A ningún local", AlternativaCorrecta = 2, posLugarRespuestaCorrecta = new Vector3(-2.07f, -0.9f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{3, 3, 3, 2, 2}, posInicial = new Vector3(2.25f, -4.7f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: OOONN?", textoAlternativaA = "A la Farmacia", textoAlternativaB = "A la Heladería", textoAlternativaC = "A la Juguetería ", textoAlternativaD = "A ningún local", AlternativaCorrecta = 1, posLugarRespuestaCorrecta = new Vector3(-4.23f, -0.9f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{2, 1, 1, 1}, posInicial = new Vector3(-6.39f, -0.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: NEEE?", textoAlternativaA = "Al Gimnasio", textoAlternativaB = "A la Zapatería ", textoAlternativaC = "A la Juguetería", textoAlternativaD = "A ningún local", AlternativaCorrecta = 3, posLugarRespuestaCorrecta = new Vector3(0.09f, 1f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{1, 1, 1, 0}, posInicial = new Vector3(-6.39f, -0.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: EEES?", textoAlternativaA = "Al Gimnasio", textoAlternativaB = "A la Zapatería ", textoAlternativaC = "A la Juguetería", textoAlternativaD = "A ningún local", AlternativaCorrecta = 2, posLugarRespuestaCorrecta = new Vector3(0.09f, -2.8f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{1, 1, 0, 0}, posInicial = new Vector3(-8.55f, 2.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: EESS?", textoAlternativaA = "A la Farmacia", textoAlternativaB = "A la Heladería ", textoAlternativaC = "A la Juguetería", textoAlternativaD = "A ningún local", AlternativaCorrecta = 1, posLugarRespuestaCorrecta = new Vector3(-4.23f, -0.9f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{0, 0, 1, 1, 1}, posInicial = new Vector3(-8.55f, 2.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: SSEEE?", textoAlternativaA = "A la Farmacia", textoAlternativaB = "A la Heladería ", textoAlternativaC = "A la Juguetería", textoAlternativaD = "A ningún local", AlternativaCorrecta = 2, posLugarRespuestaCorrecta = new Vector3(-2.07f, -0.9f, -5f) },
        new Pregunta_Nivel_3(){ comandos = new int[]{1, 1, 1, 1, 0}, posInicial = new Vector3(-8.55f, 2.9f, -5f), textoPregunta = "¿Dónde llegaremos si hacemos el recorrido: EEEES?", textoAlternativaA = "A la Farmacia", textoAlternativaB = "A la Heladería ", textoAlternativaC = "A la Juguetería", textoAlternativaD = "A ningún local", AlternativaCorrecta = 3, posLugarRespuestaCorrecta = new Vector3(0.09f, 1f, -5f) },
    };

    /// <summary>
    /// The question on screen; Responder reads its comandos, posInicial and AlternativaCorrecta to
    /// draw the route and mark the correct button.
    /// </summary>
    Pregunta_Nivel_3 preguntaActual;
    /// <summary>
    /// The first question loads once the lookups in HacerReferencias, which begin at 0.3 s, have
    /// finished.
    /// </summary>
    private void Start()
    {
        // Runs synchronously, so the working list is filled before HacerReferencias reaches
        // CargarPregunta.
        InitPoolPreguntasUtilizables();
        StartCoroutine(HacerReferencias());
    }

    /// <summary>
    /// Fills every scene reference the other methods use, looking objects up by name and yielding a
    /// frame between lookups. The first question loads only at its end, once all fields are set.
    /// </summary>
    IEnumerator HacerReferencias()
    {
        yield return new WaitForSeconds(0.3f);

        claseRenderLinea = GameObject.Find("LineRender").GetComponent<EVRARIA_MAS3_RenderearLinea>();
        yield return new WaitForEndOfFrame();

        txtPregunta = GameObject.Find("txt_Pregunta").GetComponent<Text>();
        for (int i = 0; i < 4; i++)
        {
            // Buttons are named btn_alternativa_1 to btn_alternativa_4, so slot i holds
            // alternative i + 1, and its label is the button's first child.
            imagenesBotonesAlternativas[i] = GameObject.Find("btn_alternativa_" + (i + 1)).GetComponent<Image>();
            txtsAlternativas[i] = GameObject.Find("btn_alternativa_" + (i + 1)).transform.GetChild(0).GetComponent<Text>();
            yield return new WaitForEndOfFrame();
        }
        animatorFinNivel = GameObject.Find("Canvas_FinNivel").GetComponent<Animator>();
        animatorRespuestaCorrectaIncorrecta = GameObject.Find("Canvas_MensajeBuenaMala").GetComponent<Animator>();

        btnResponder_gameObject = GameObject.Find("btn_respuesta");
        btnContinuar_gameObject = GameObject.Find("btn_continuar");

        // Hidden until a wrong answer in Responder shows it.
        btnContinuar_gameObject.SetActive(false);

        puntoInicial = GameObject.Find("Punto_Inicial");
        for (int i = 0; i < 5; i++)
        {
            // The stars are the first five children of parent_estrellas in hierarchy order, so
            // star i belongs to question i + 1.
            imagenesEstrellasRespuestas[i] = GameObject.Find("parent_estrellas").transform.GetChild(i).GetComponent<Image>();
            yield return new WaitForEndOfFrame();
        }
        CargarPregunta();
    }
    /// <summary>
    /// Este metodo me setea todas las preguntas que tengo en el pool preguntas nivel 3 en la
    /// lista preguntasQueSePuedenUsarEnNivel3 para luego elegir de entre ellas las preguntas del nivel
    /// </summary>
    void InitPoolPreguntasUtilizables()
    {
        for (int i = 0; i < poolPreguntasNivel3.Count; i++)
        {
            preguntasQueSePuedenUsarEnNivel3.Add(poolPreguntasNivel3[i]);
            Debug.Log(preguntasQueSePuedenUsarEnNivel3[i].textoPregunta);
        }
    }
    void Update()
    {

    }

    /// <summary>
    /// Draws a question, writes its text and four alternatives, stores the correct index, then
    /// moves Punto_Inicial to the route start with z lowered by one, so -5 becomes -6.
    /// </summary>
    void CargarPregunta()
    {
        Pregunta_Nivel_3 pregunta = ElegirPregunta();
        preguntaActual = pregunta;

        txtPregunta.text = pregunta.textoPregunta;
        txtsAlternativas[0].text = pregunta.textoAlternativaA;
        txtsAlternativas[1].text = pregunta.textoAlternativaB;
        txtsAlternativas[2].text = pregunta.textoAlternativaC;
        txtsAlternativas[3].text = pregunta.textoAlternativaD;

        respuestaCorrecta = pregunta.AlternativaCorrecta;

        CargarAssetParaPregunta(pregunta);
        puntoInicial.transform.position = new Vector3(pregunta.posInicial.x, pregunta.posInicial.y, pregunta.posInicial.z - 1f);
        // Answering reopens only here, after the new texts are in place.
        puedoResponder = true;
    }

    /// <summary>
    /// The integer Random.Range excludes its maximum, so the index runs from 0 to Count - 1. On an
    /// empty list it returns 0 and the indexer throws ArgumentOutOfRangeException.
    /// </summary>
    Pregunta_Nivel_3 ElegirPregunta()
    {
        int indiceRandom = Random.Range(0, preguntasQueSePuedenUsarEnNivel3.Count);
        Pregunta_Nivel_3 preguntaElegida = preguntasQueSePuedenUsarEnNivel3[indiceRandom];
        preguntasQueSePuedenUsarEnNivel3.RemoveAt(indiceRandom);
        return preguntaElegida;
    }

    void CargarAssetParaPregunta(Pregunta_Nivel_3 pregunta)
    {

    }

    /// <summary>
    /// Takes a 1-based alternative, tints that button grey and every other one white, so only one
    /// looks pressed; 0 or a value above 4 leaves all of them white.
    /// </summary>
    public void SetearRespuesta(int respuesta)
    {
        respuestaActual = respuesta;
        Debug.Log("Respuesta seteada: " + respuestaActual);
        for (int i = 0; i < imagenesBotonesAlternativas.Length; i++)
        {
            if (i == (respuesta - 1))
                imagenesBotonesAlternativas[i].color = new Color(0.5754f, 0.5754f, 0.5754f, 1);
            else
                imagenesBotonesAlternativas[i].color = new Color(1, 1, 1, 1);
        }
    }

    /// <summary>
    /// Scores the marked alternative, paints its star, starts the route line and then hands off to
    /// CheckFinDeNivel; on a wrong answer it also shows the correct option and waits for Continuar.
    /// </summary>
    public void Responder()
    {
        // Stops scoring after five answers and while the previous answer is still being played
        // out.
        if (preguntasCompletadas < 5 && puedoResponder)
        {
            if (respuestaActual != 0)
            {
                // Incremented before ActualizarContadorCorrectas, so the first answer paints star
                // index 0.
                preguntasCompletadas++;
                if (respuestaActual == respuestaCorrecta) // RESPUETA CORRECTA
                {
                    Debug.Log("RESPUESTA CORRECTA");
                    ActualizarValoresRespuesta(true);
                    ActualizarContadorCorrectas(preguntasCompletadas, true);
                    // The route coroutine runs on the renderer component, and both branches draw
                    // it so the player sees where the route leads.
                    claseRenderLinea.StartCoroutine(claseRenderLinea.AsignarPuntosALineRender(preguntaActual.comandos, preguntaActual.comandos.Length, preguntaActual.posInicial));
                    preguntasCorrectas++;
                    StartCoroutine(MostrarMensajeBuenaMalaDespuesDeQueTermineLaLineaDeRenderizar(true));
                }
                else // RESPUESTA INCORRECTA
                {
                    Debug.Log("RESPUESTA INCORRECTA");
                    ActualizarValoresRespuesta(false);
                    ActualizarContadorCorrectas(preguntasCompletadas, false);
                    claseRenderLinea.StartCoroutine(claseRenderLinea.AsignarPuntosALineRender(preguntaActual.comandos, preguntaActual.comandos.Length, preguntaActual.posInicial));
                    // Swaps Responder for Continuar; the flag keeps
                    // EsperandoAqueSeTermineDeRendearLinea from advancing until the button is
                    // pressed.
                    btnResponder_gameObject.SetActive(false);
                    btnContinuar_gameObject.SetActive(true);
                    esperandoAPresionarBotonContinuar = true;

                    // Maps AlternativaCorrecta 1 to 4 onto button index 0 to 3 and gives that
                    // button the green sprite; ResetearObjetos restores the blue one later.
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

                    StartCoroutine(MostrarMensajeBuenaMalaDespuesDeQueTermineLaLineaDeRenderizar(false));
                    // Alternative buttons stay disabled until BotonContinuarPresionado re-enables
                    // them.
                    HabilitarDeshabilitar(false);
                }
                // Closes answering for both outcomes until CargarPregunta runs again.
                puedoResponder = false;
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
        if (resultado)
        {
            respuestaCorrecta++;
        }
        else
        {
            Debug.Log("RespuestaMala");
        }
    }

    /// <summary>
    /// contador is the 1-based answer count, from 1 to 5, so it indexes the star array at contador
    /// - 1.
    /// </summary>
    void ActualizarContadorCorrectas(int contador, bool resultado)
    {
        if (resultado)
        {
            imagenesEstrellasRespuestas[contador - 1].overrideSprite = spriteEstrellaCorrecta;
        }
        else
        {
            imagenesEstrellasRespuestas[contador - 1].overrideSprite = spriteEstrellaIncorrecta;
        }
    }

    /// <summary>
    /// Clearing the flag lets the waiting coroutine go on to reset the board and load the next
    /// question.
    /// </summary>
    public void BotonContinuarPresionado()
    {
        esperandoAPresionarBotonContinuar = false;
        btnContinuar_gameObject.SetActive(false);
        btnResponder_gameObject.SetActive(true);
        HabilitarDeshabilitar(true);
    }

    void CheckFinDeNivel()
    {
        StartCoroutine(EsperandoAqueSeTermineDeRendearLinea());
    }

    /// <summary>
    /// Waits at least 2.5 s, then polls every 0.5 s until the line has stopped and no continue
    /// press is pending. Only then does it reset the selection and button look, clear the line
    /// points and load the next question or play the result.
    /// </summary>
    IEnumerator EsperandoAqueSeTermineDeRendearLinea()
    {
        yield return new WaitForSeconds(2.5f);
        while (claseRenderLinea.rendereandoLinea || esperandoAPresionarBotonContinuar)
        {
            yield return new WaitForSeconds(0.5f);
        }
        ResetearValores();
        ResetearObjetos();
        claseRenderLinea.line.positionCount = 0;

        // Responder's gate keeps preguntasCompletadas at most 5.
        if (preguntasCompletadas <= 5)
        {
            Debug.Log("FIN NIVEL");
            Debug.Log("Nivel Continúa");
            // Passing needs at least 3 correct out of 5: 3 correct plays Anim_NivelSuperado, 2
            // plays Anim_NivelNoSuperado.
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

    /// <summary>
    /// Waits for the line only, not for the continue button, so after a wrong answer the message
    /// shows while Continuar is still pending.
    /// </summary>
    IEnumerator MostrarMensajeBuenaMalaDespuesDeQueTermineLaLineaDeRenderizar(bool buena)
    {
        while (claseRenderLinea.rendereandoLinea)
        {
            yield return new WaitForSeconds(0.5f);
        }
        if (buena)
        {
            animatorRespuestaCorrectaIncorrecta.Play("Anim_mensajeMuyBien");
        }
        else
        {
            animatorRespuestaCorrectaIncorrecta.Play("Anim_mensajeIntentaloConOtro");
        }
    }

    /// <summary>
    /// Toggles the Button component's enabled state rather than interactable; ResetearObjetos sets
    /// interactable on its own.
    /// </summary>
    void HabilitarDeshabilitar(bool habilitar)
    {
        if (habilitar)
        {
            for (int i = 0; i < imagenesBotonesAlternativas.Length; i++)
            {
                imagenesBotonesAlternativas[i].gameObject.GetComponent<Button>().enabled = true;
            }
        }
        else
        {
            for (int i = 0; i < imagenesBotonesAlternativas.Length; i++)
            {
                imagenesBotonesAlternativas[i].gameObject.GetComponent<Button>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Putting respuestaActual back to 0 means Responder rejects a press until a new alternative is
    /// marked.
    /// </summary>
    void ResetearValores()
    {
        respuestaActual = 0;
        respuestaCorrecta = 0;
    }

    /// <summary>
    /// Restores the blue sprite, which removes the green correct-answer highlight, and the white
    /// tint, which removes the grey selection.
    /// </summary>
    void ResetearObjetos()
    {
        //cambiamos el color de las alternativas
        for (int i = 0; i < 4; i++)
        {
            GameObject.Find("btn_alternativa_" + (i + 1)).GetComponent<Button>().interactable = true;
        }

        foreach (var item in imagenesBotonesAlternativas)
        {
            item.overrideSprite = spriteBotonAzul;
            item.color = new Color(1, 1, 1, 1);
        }
    }
}
