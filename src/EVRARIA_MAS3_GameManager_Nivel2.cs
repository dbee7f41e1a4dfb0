/*
 * Runs one level of a route quiz in which the player answers five map questions by entering
 * direction moves. Start copies the question pool into a working list, then HacerReferencias finds
 * the scene objects and loads the first question. Each question is drawn at random and removed
 * from the working list, so none repeats. The player adds moves with SetearRespuesta and submits
 * them with Responder, which scores the moves, draws the path, marks a star and starts the
 * end-of-question coroutine. That coroutine waits for the line to finish and, after a wrong
 * answer, for the Continue button, then clears the board and loads the next question, or after the
 * fifth answer plays the pass or fail animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class EVRARIA_MAS3_GameManager_Nivel2 : MonoBehaviour
{
    #region Referencias
    /// <summary>
    /// Found on the object named "LineRender". Two coroutines poll its rendereandoLinea flag, and
    /// its line positions are emptied after each question.
    /// </summary>
    EVRARIA_MAS3_RenderearLinea claseRenderLinea;
    EVRARIA_MAS3_MostrarMapa claseMostrarMapa;

    /// <summary>
    /// Played only once five questions have been answered, with the pass or fail clip.
    /// </summary>
    Animator animatorFinNivel;
    Animator animatorRespuestaCorrectaIncorrecta;
    GameObject puntoInicial;
    GameObject objetoMensajeSalisteDelMapa;
    SpriteRenderer imagenLugarAlQueLlegar;
    /// <summary>
    /// One star per question, filled in order through index preguntasCompletadas - 1.
    /// </summary>
    Image[] imagenesEstrellasRespuestas = new Image[5];
    GameObject objetoEsconderMapa;
    GameObject btnResponder_gameObject;
    GameObject btnContinuar_gameObject;
    /// <summary>
    /// Six slots, one for each move the player can enter, since SetearRespuesta stops at six.
    /// </summary>
    GameObject[] objetosRespuestasIngresadasPorElJugador = new GameObject[6];
    Button btnVerMapa;
    [SerializeField]
    Sprite spriteEstasAquiDerecha;
    [SerializeField]
    Sprite spriteEstasAquiIzquierda;
    #endregion Referencias
    #region Variables
    /// <summary>
    /// True only from a wrong answer until BotonContinuarPresionado, and while true the
    /// end-of-question coroutine keeps waiting and the next question is held back.
    /// </summary>
    public bool esperandoAPresionarBotonContinuar = false;

    /// <summary>
    /// Allows a single submission per question: Responder clears it and only CargarPregunta sets it
    /// again.
    /// </summary>
    bool puedoResponder = true;

    //Contadores --------------
    int preguntasCompletadas = 0;
    /// <summary>
    /// Not reset between questions, and after the fifth answer it decides the result, with 3 needed
    /// to pass.
    /// </summary>
    int preguntasCorrectas = 0;
    /// <summary>
    /// Rises on a correct answer and is set back to 0 by ResetearValores after every question, so
    /// it never exceeds 1.
    /// </summary>
    int respuestaCorrecta = 0;
    /// <summary>
    /// Moves entered for the current question, each an index into spritesSurEsteNorteOeste, so from
    /// 0 to 3.
    /// </summary>
    List<int> comandosIngresados = new List<int>();
    /// <summary>
    /// Kept equal to comandosIngresados.Count and used as the index of the next empty slot.
    /// </summary>
    int numeroDeComandosIngresados = 0;
    int[] comandosIngresadosPorElJugador = new int[6];
    Pregunta_Nivel_2 preguntaActual;
    const float timeQueDuraSiendoMostradoElMapa = 7f;

    Text textoPregunta;
    
    /// <summary>
    /// Indexed by lugarAlQueLlegar - 1 in CargarPregunta, so the six sprites follow destinations 1
    /// to 6.
    /// </summary>
    [SerializeField]
    Sprite[] spritesLugaresDelMapa = new Sprite[6];
    
    /// <summary>
    /// Indexed directly by the move value that SetearRespuesta receives.
    /// </summary>
    [SerializeField]
    Sprite[] spritesSurEsteNorteOeste = new Sprite[4];
    
    [SerializeField]
    Sprite spriteEstrellaCorrecta;
    
    [SerializeField]
    Sprite spriteEstrellaIncorrecta;
    
    [SerializeField]
    Sprite spriteBotonAzul;
    
    [SerializeField]
    Sprite spriteBoronVerde;
    #endregion Variables
    #region ColeccionsParaPreguntas
    
    /// <summary>
    /// Working copy that shrinks by one per question, and the only list ElegirPregunta draws from.
    /// </summary>
    public List<Pregunta_Nivel_2> preguntasQueSePuedenUsarEnNivel2 = new List<Pregunta_Nivel_2>();
    /// <summary>
    /// Twenty questions, each with a destination from 1 to 6 that matches a CargarPregunta case and
    /// a reference route of 3 or 4 moves in the range 0 to 3. A level uses at most five of them.
    /// </summary>
    public List<Pregunta_Nivel_2> poolPreguntasNivel2 = new List<Pregunta_Nivel_2>()
    {
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Farmacia?", RespuestaReferente = new List<int> { 0, 0, 3 }, posInicial = new Vector3(-2.07f, 2.9f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 1 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Farmacia?", RespuestaReferente = new List<int> { 0, 1, 1 }, posInicial = new Vector3(-8.55f, 1f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 1 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Farmacia?", RespuestaReferente = new List<int> { 2, 3, 3 }, posInicial = new Vector3(0.09f, -2.8f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 1 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Farmacia?", RespuestaReferente = new List<int> { 2, 2, 1 }, posInicial = new Vector3(-6.39f, -4.7f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 1 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Heladería?", RespuestaReferente = new List<int> { 2, 2, 3 }, posInicial = new Vector3(0.09f, -4.7f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 2 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Heladería?", RespuestaReferente = new List<int> { 0, 0, 1 }, posInicial = new Vector3(-4.23f, 2.9f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 2 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Heladería?", RespuestaReferente = new List<int> { 2, 1, 1 }, posInicial = new Vector3(-6.39f, -2.8f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 2 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Heladería?", RespuestaReferente = new List<int> { 0, 3, 3 }, posInicial = new Vector3(2.25f, 1f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 2 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Juguetería?", RespuestaReferente = new List<int> { 2, 2, 1, 1 }, posInicial = new Vector3(-4.23f, -2.8f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 3 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Juguetería?", RespuestaReferente = new List<int> { 0, 1, 1, 1 }, posInicial = new Vector3(-6.39f, 2.9f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 3 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Juguetería?", RespuestaReferente = new List<int> { 2, 2, 2, 1 }, posInicial = new Vector3(-2.07f, -4.7f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 3 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar al Gimnasio?", RespuestaReferente = new List<int> { 0, 0, 3, 3 }, posInicial = new Vector3(-2.07f, 1f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 4 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar al Gimnasio?", RespuestaReferente = new List<int> { 0, 0, 0, 3 }, posInicial = new Vector3(-4.23f, 2.9f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 4 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar al Gimnasio?", RespuestaReferente = new List<int> { 2, 3, 3, 3 }, posInicial = new Vector3(0.09f, -4.7f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 4 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar al Banco?", RespuestaReferente = new List<int> { 2, 2, 2, 1 }, posInicial = new Vector3(-8.55f, -4.7f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 5 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar al Banco", RespuestaReferente = new List<int> { 2, 2, 3, 3 }, posInicial = new Vector3(-2.07f, -2.8f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 5 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar al Banco?", RespuestaReferente = new List<int> { 2, 3, 3, 3 }, posInicial = new Vector3(0.09f, -0.9f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 5 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Zapatería?", RespuestaReferente = new List<int> { 0, 0, 0, 1 }, posInicial = new Vector3(-2.07f, 2.9f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 6 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Zapatería?", RespuestaReferente = new List<int> { 0, 0, 1, 1 }, posInicial = new Vector3(-4.23f, 1f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 6 },
        new Pregunta_Nivel_2 { txtPregunta = "¿Qué camino podemos recorrer para llegar a la Zapatería?", RespuestaReferente = new List<int> { 0, 1, 1, 1 }, posInicial = new Vector3(-6.39f, -0.9f, -5f), posLugarRespuestaCorrecta = Vector3.zero, lugarAlQueLlegar = 6 }
    };
    #endregion ColeccionPreguntas

    void TesteoHacerCamino()
    {

    }
    /// <summary>
    /// CargarPregunta runs at the end of HacerReferencias, after its 0.3 s wait and its per-frame
    /// yields, because CargarPregunta uses textoPregunta, puntoInicial and imagenLugarAlQueLlegar,
    /// which that method sets.
    /// </summary>
    void Start()
    {
        InitPoolPreguntasUtilizables();

        StartCoroutine(HacerReferencias());
    }

    IEnumerator HacerReferencias()
    {
        // The short wait comes before any lookup, so the scene's other objects have had time to
        // start before they are searched for.
        yield return new WaitForSeconds(.3f);
        claseRenderLinea = GameObject.Find("LineRender").GetComponent<EVRARIA_MAS3_RenderearLinea>();
        claseMostrarMapa = GetComponent<EVRARIA_MAS3_MostrarMapa>();


        // GameObject.Find only returns active objects, so this object and the two buttons must be
        // active when the scene starts. The Continue button is hidden only after it has been
        // found.
        objetoMensajeSalisteDelMapa = GameObject.Find("Image_SalisteDelMapa");
        yield return new WaitForEndOfFrame();
        animatorFinNivel = GameObject.Find("Canvas_FinNivel").GetComponent<Animator>();
        animatorRespuestaCorrectaIncorrecta = GameObject.Find("Canvas_MensajeBuenaMala").GetComponent<Animator>();
        textoPregunta = GameObject.Find("txt_Pregunta").GetComponent<Text>();
        btnResponder_gameObject = GameObject.Find("btn_responder");
        btnContinuar_gameObject = GameObject.Find("btn_continuar");
        btnContinuar_gameObject.SetActive(false);

        // The covering image is the first child of its canvas, not the canvas itself.
        objetoEsconderMapa = GameObject.Find("Canvas_ImagenEsconderMapa").transform.GetChild(0).gameObject;
        puntoInicial = GameObject.Find("Punto_Inicial");
        
        imagenLugarAlQueLlegar = GameObject.Find("Punto_Final").GetComponent<SpriteRenderer>();

        // The parent must have at least six children. GetChild also reaches inactive children, so
        // the slots can be hidden here and found again later.
        for (int i = 0; i < objetosRespuestasIngresadasPorElJugador.Length; i++)
        {
            objetosRespuestasIngresadasPorElJugador[i] = GameObject.Find("parent_imagenes_respuestas").transform.GetChild(i).gameObject;
            objetosRespuestasIngresadasPorElJugador[i].SetActive(false);
        }

        // The wait at the end of each pass spreads the five star lookups over five frames before
        // the first question loads.
        for (int i = 0; i < 5; i++)
        {
            imagenesEstrellasRespuestas[i] = GameObject.Find("parent_estrellas").transform.GetChild(i).GetComponent<Image>();
            yield return new WaitForEndOfFrame();
        }
        CargarPregunta();
    }
    void InitPoolPreguntasUtilizables()
    {
        // Copying, rather than sharing the list, keeps poolPreguntasNivel2 whole while the working
        // list loses an entry per question.
        for (int i = 0; i < poolPreguntasNivel2.Count; i++)
        {
            preguntasQueSePuedenUsarEnNivel2.Add(poolPreguntasNivel2[i]);
        }
    }

    void Update()
    {

    }

    void CargarPregunta()
    {
        Pregunta_Nivel_2 pregunta = ElegirPregunta();
        preguntaActual = pregunta;
        textoPregunta.text = preguntaActual.txtPregunta;
        // Each destination number sets a fixed marker position and its sprite. A value outside 1
        // to 6 only logs an error and leaves the marker where it was.
        switch (preguntaActual.lugarAlQueLlegar)
        {
            case 1:
                imagenLugarAlQueLlegar.gameObject.transform.position = new Vector3(-4.23f, -.9f, -6);
                imagenLugarAlQueLlegar.sprite = spritesLugaresDelMapa[0];
                break;
            case 2:
                imagenLugarAlQueLlegar.gameObject.transform.position = new Vector3(-2.07f, -.9f, -6);
                imagenLugarAlQueLlegar.sprite = spritesLugaresDelMapa[1];
                break;
            case 3:
                imagenLugarAlQueLlegar.gameObject.transform.position = new Vector3(0.09f, 1f, -6);
                imagenLugarAlQueLlegar.sprite = spritesLugaresDelMapa[2];
                break;
            case 4:
                imagenLugarAlQueLlegar.gameObject.transform.position = new Vector3(-6.39f, -2.8f, -6);
                imagenLugarAlQueLlegar.sprite = spritesLugaresDelMapa[3];
                break;
            case 5:
                imagenLugarAlQueLlegar.gameObject.transform.position = new Vector3(-6.39f, 1f, -6);
                imagenLugarAlQueLlegar.sprite = spritesLugaresDelMapa[4];
                break;
            case 6:
                imagenLugarAlQueLlegar.gameObject.transform.position = new Vector3(0.09f, -2.8f, -6);
                imagenLugarAlQueLlegar.sprite = spritesLugaresDelMapa[5];
                break;
            default:
                Debug.LogError("ERROR AL SETEAR EL LUGAR AL QUE LLEGAR");
                break;
        }
        CargarAssetParaPregunta(pregunta);

        // The start marker sits one unit nearer in z than the question's position. For example, -5
        // becomes -6, the same depth as the destination marker.
        puntoInicial.transform.position = new Vector3(pregunta.posInicial.x, pregunta.posInicial.y, pregunta.posInicial.z - 1);
        // The facing sprite depends on the marker's x. At posInicial x = -2.07, -2.07 < -2 gives
        // the right-facing sprite, while starts at 0.09 or 2.25 get the left-facing one.
        SpriteRenderer spriteEstasAqui = puntoInicial.transform.GetChild(0).GetComponent<SpriteRenderer>();

        //Cambio de sprite del burro "Estás acá"
        if (puntoInicial.transform.position.x < -2)
        {
            spriteEstasAqui.sprite = spriteEstasAquiDerecha;
        }
        else
        {
            spriteEstasAqui.sprite = spriteEstasAquiIzquierda;
        }
        // Answering becomes possible again only here, once the new question is fully placed.
        puedoResponder = true;
    }

    Pregunta_Nivel_2 ElegirPregunta()
    {
        // The integer Random.Range excludes its upper bound, so rand is always a valid index. Five
        // draws from twenty entries never empty the list.
        int rand = Random.Range(0, preguntasQueSePuedenUsarEnNivel2.Count);
        Pregunta_Nivel_2 preguntaActual = preguntasQueSePuedenUsarEnNivel2[rand];
        preguntasQueSePuedenUsarEnNivel2.RemoveAt(rand);
        return preguntaActual;
    }

    void CargarAssetParaPregunta(Pregunta_Nivel_2 pregunta)
    {

    }
    
    /// <summary>
    /// El nombre habla por si solo
    /// Es llamado por el boton "C"
    /// </summary>
    public void LimpiarRespuestaIngresada()
    {

        // Setting both the list and the counter back to zero means the next move fills slot 0
        // again.
        comandosIngresados.Clear();
        numeroDeComandosIngresados = 0;
        ResetearImagenesComandosIngresados();
    }

    public void SetearRespuesta(int respuesta)
    {
        // Moves beyond the sixth are ignored, so no slot index goes past 5.
        if (numeroDeComandosIngresados < 6)
        {
            comandosIngresados.Add(respuesta);
            objetosRespuestasIngresadasPorElJugador[numeroDeComandosIngresados].SetActive(true);
            // overrideSprite shows the move's arrow without replacing the Image's own sprite, and
            // ResetearImagenesComandosIngresados later clears it with null.
            objetosRespuestasIngresadasPorElJugador[numeroDeComandosIngresados].GetComponent<Image>().overrideSprite = spritesSurEsteNorteOeste[respuesta];
            numeroDeComandosIngresados++;
        }
    }
    void SetearImagenComandoIngresado()
    {

    }
    void ResetearCuadroConComandos()
    {
        comandosIngresados.Clear();
        numeroDeComandosIngresados = 0;
        ResetearImagenesComandosIngresados();
    }
    void ResetearImagenesComandosIngresados()
    {
        foreach (var item in objetosRespuestasIngresadasPorElJugador)
        {
            // Setting null brings back the sprite assigned to the Image before its slot is hidden.
            item.GetComponent<Image>().overrideSprite = null;
            item.SetActive(false);
        }
    }
    public void Responder()
    {
        // A submission counts only while fewer than five questions are done, this question has not
        // been answered yet, and at least one move has been entered.
        if (preguntasCompletadas < 5 && puedoResponder && numeroDeComandosIngresados > 0)
        {
            bool resultado = CompararComandosAComandosReferentes(comandosIngresados, preguntaActual.RespuestaReferente);
            // The line renderer receives a separate array, so later changes to comandosIngresados
            // leave the drawn path unchanged.
            int[] respuestaFinal = new int[comandosIngresados.Count];
            for (int i = 0; i < comandosIngresados.Count; i++)
            {
                respuestaFinal[i] = comandosIngresados[i];
            }
            // The counter rises before the star update, so the first answer gives contador 1 and
            // fills star index 0.
            preguntasCompletadas++;
            if (resultado)
            {
                Debug.Log("BUENA");
                ActualizarValoresRespuesta(true);
                ActualizarContadorCorrectas(preguntasCompletadas, true);
                // Both branches draw the entered path from the question's start position, whether
                // or not it is correct.
                claseRenderLinea.StartCoroutine(claseRenderLinea.AsignarPuntosALineRender(respuestaFinal, respuestaFinal.Length, preguntaActual.posInicial));
                preguntasCorrectas++;

                StartCoroutine(MostrarMensajeBuenaMalaDespuesDeQueTermineLaLineaDeRenderizar(true));
            }
            else
            {
                Debug.Log("MALA");
                ActualizarValoresRespuesta(false);
                ActualizarContadorCorrectas(preguntasCompletadas, false);

                claseRenderLinea.StartCoroutine(claseRenderLinea.AsignarPuntosALineRender(respuestaFinal, respuestaFinal.Length, preguntaActual.posInicial));
                // Only a wrong answer swaps Responder for Continue and raises the waiting flag,
                // which makes the player confirm before the next question.
                btnResponder_gameObject.SetActive(false);
				btnContinuar_gameObject.SetActive(true);
				esperandoAPresionarBotonContinuar = true;

				StartCoroutine(MostrarMensajeBuenaMalaDespuesDeQueTermineLaLineaDeRenderizar(false));
            }
            // This stays false until the next CargarPregunta, so repeated presses during the
            // animation are ignored.
            puedoResponder = false;
            CheckFinDeNivel();
        }
    }
    #region BooleanoComparaTema
    /// <summary>
    /// Compares the two lists as multisets of moves, so the order of entry does not change the
    /// result. For example, player {3,0,0} against reference {0,0,3} gives true, but {0,3,3}
    /// against {0,0,3} gives false. Both lists are copied, so the caller's lists keep their
    /// contents.
    /// </summary>
    bool CompararComandosAComandosReferentes(List<int> comandosIngresadosPorJugador, List<int> comandosReferentesDeLaRespuesta)
    {
        bool condicionDato = true;
        List<int> comandosPorJugadorAux = new List<int>();
        for (int i = 0; i < comandosIngresadosPorJugador.Count; i++)
        {
            comandosPorJugadorAux.Add(comandosIngresadosPorJugador[i]);
        }

        List<int> comandosReferentesAux = new List<int>();
        for (int i = 0; i < comandosReferentesDeLaRespuesta.Count; i++)
        {
            comandosReferentesAux.Add(comandosReferentesDeLaRespuesta[i]);
        }


        // Different lengths fail at once. Two empty lists would return true, but Responder never
        // submits zero moves.
        if (comandosPorJugadorAux.Count == comandosReferentesAux.Count)
        {
            Debug.Log(comandosPorJugadorAux.Count);
            Debug.Log(comandosReferentesAux.Count);
            comandosPorJugadorAux.Sort();
            comandosReferentesAux.Sort();

            // The length is read before the loop because both lists shrink on each match.
            int c = comandosReferentesAux.Count;
            for (int i = 0; i < c; i++)
            {
                // Takes the player's first remaining move and removes one equal value from the
                // reference. For {0,3,3} against {0,0,3}: after 0 the reference is {0,3}, after 3
                // it is {0}, and the last 3 is not found, so the result is false.
                if (comandosReferentesAux.Contains(comandosPorJugadorAux[0]))
                {
                    comandosReferentesAux.Remove(comandosPorJugadorAux[0]);
                    comandosPorJugadorAux.RemoveAt(0);
                    Debug.Log("item borrado");
                }
                else
                {
                    condicionDato = false;
                    Debug.Log("FALSO!!!");
                    break;
                }
            }
        }
        else
        {
            condicionDato = false;
        }

        return condicionDato;
    }


    #endregion

    #region ContadoresDeVictoria

    void ActualizarValoresRespuesta(bool resultado)
    {
        // Only a correct answer is counted here. A wrong one just logs.
        if (resultado) { respuestaCorrecta++; }
        else { Debug.Log("RespuestaMala"); }
    }

    void ActualizarContadorCorrectas(int contador, bool resultado)
    {
        if (resultado)
        {
            // contador is the updated preguntasCompletadas, from 1 to 5, so the star index runs
            // from 0 to 4.
            imagenesEstrellasRespuestas[contador - 1].overrideSprite = spriteEstrellaCorrecta;
        }
        else
        {
            imagenesEstrellasRespuestas[contador - 1].overrideSprite = spriteEstrellaIncorrecta;
        }
    }
    #endregion
    /// <summary>
    /// Releases the wait loop in EsperandoAqueSeTermineDeRendearLinea and brings back the answer
    /// button for the next question.
    /// </summary>
    public void BotonContinuarPresionado()
    {
        esperandoAPresionarBotonContinuar = false;
        btnContinuar_gameObject.SetActive(false);
        btnResponder_gameObject.SetActive(true);
    }

    #region FinDelNivel
    void CheckFinDeNivel()
    {
        // Starts the wait that ends the current question. The map coroutines below run alongside
        // it.
        StartCoroutine(EsperandoAqueSeTermineDeRendearLinea());

        // The map component's DetenerTodasLasCorrutinas runs before its map coroutine is started
        // again for this answer.
        claseMostrarMapa.DetenerTodasLasCorrutinas();
        claseMostrarMapa.StartCoroutine(claseMostrarMapa.MostrarMapaMientrasSeRendereaLaLinea());

    }

    IEnumerator EsperandoAqueSeTermineDeRendearLinea()
    {
        // A fixed 2.5 s pass first. Then the loop polls every 0.5 s until the line is finished and
        // no Continue press is pending.
        yield return new WaitForSeconds(2.5f);
        while (claseRenderLinea.rendereandoLinea || esperandoAPresionarBotonContinuar)
        {
            //Espera
            yield return new WaitForSeconds(.5f);
        }
        ResetearValores();
        ResetearObjetos();

        // A position count of zero removes the drawn path before the next question.
        claseRenderLinea.line.positionCount = 0;

        // Responder stops at five answers, so this condition always holds here.
        if (preguntasCompletadas <= 5)
        {
            Debug.Log("FIN NIVEL");
            Debug.Log(("Nivel Continúa"));
            // With 5 answered, 3 or more correct plays the pass clip. For example, 3 of 5 passes
            // and 2 of 5 fails.
            if (preguntasCompletadas >= 5 && preguntasCorrectas >= 3)
            {
                animatorFinNivel.Play("Anim_NivelSuperado");
            }
            else if (preguntasCompletadas >= 5 && preguntasCorrectas < 3)
            {
                animatorFinNivel.Play("Anim_NivelNoSuperado");
            }
            // Both are delayed by the same 2 s, so the new question appears together with the
            // cleared move slots. After the fifth answer the level has ended and none follows.
            if (preguntasCompletadas < 5)
            {
                Invoke("CargarPregunta", 2f);
            }
            // Called by name as a string, so renaming the method would stop this call without any
            // compile error.
            Invoke("ResetearCuadroConComandos", 2f);
        }
    }
    IEnumerator MostrarMensajeBuenaMalaDespuesDeQueTermineLaLineaDeRenderizar(bool buena)
    {
        // Polls every 0.5 s, so the message appears up to half a second after the line finishes.
        while (claseRenderLinea.rendereandoLinea)
        {
            yield return new WaitForSeconds(0.5f);
        }
        Debug.Log("BUENA MALA ANIMATOR");
        if (buena)
        {
            animatorRespuestaCorrectaIncorrecta.Play("Anim_mensajeMuyBien");
        }
        else
        {
            animatorRespuestaCorrectaIncorrecta.Play("Anim_mensajeIntentaloConOtro");
        }
    }

    void ResetearValores()
    {
        // Clears the per-question counter. preguntasCorrectas is left as it is.
        respuestaCorrecta = 0;
    }

    void ResetearObjetos()
    {
        // Hides the out-of-map message, which may have appeared for the path just drawn.
        objetoMensajeSalisteDelMapa.SetActive(false);
    }

	#endregion FinDelNivel

}
