/*
 * Runs a five-round answer loop. On each submit, the grid manager compares its grid values with
 * the current situation's expected answer. The result is tallied, shown as a sprite in that
 * round's slot and played as an animator trigger, and a coroutine later loads the next situation.
 * A wrong answer swaps the answer button for a continue button and holds the next round until
 * PresionarBotonContinuar clears the wait flag. After the fifth round, the end animation is chosen
 * by comparing correct and incorrect counts. Responder depends on the grid reference, which is
 * looked up 0.3 seconds after Start.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

internal class EVRARIA_MAS1_Situaciones
{
    public enum RespuestaCorrecta { A, B, C, }
    public int figura;
    public int vista;

    public RespuestaCorrecta respuestaCorrectaSituacion;

    public Vector3 posDeFlecha;
}

public class EVRARIA_MAS1_GameManagerNivel3 : MonoBehaviour
{
    #region Editor System
    [SerializeField]
    private Animator animCanvasFinNivel;

    [SerializeField]
    private Animator animCanvasBuenasMalas;

    [SerializeField]
    private GameObject[] botonesResponderContinuar = new GameObject[2];

    /// <summary>
    /// Cleared during the delay between rounds and set again only when a new situation loads, so
    /// after the fifth round it stays false.
    /// </summary>
    private bool puedoResponder = true;

    [SerializeField]
    private Image[] imagenesRespuestas = new Image[5];

    /// <summary>
    /// Set only on a wrong answer; while true, the next-situation coroutine polls every 0.1 seconds
    /// and does not advance.
    /// </summary>
    private bool esperandoAQueBtnContinuarSeaPresionado = false;
    #endregion

    #region Clase EVRARIA_MAS1_Situaciones
    /// <summary>
    /// Incremented in TerminarSituacion before ActualizarBoxRespuestas runs, which is why that call
    /// passes situacionesRealizadas - 1 as a zero-based slot.
    /// </summary>
    private int situacionesRealizadas;

    private int situacionesCorrestas;

    private int situacionesIncorrectas;

    private EVRARIA_MAS1_GridManager managerGrilla;

    private EVRARIA_MAS1_SituacionesNivel3 siguienteSituacion;

    #endregion   

    #region Unity Functions
    private void Awake()
    {
        gameObject.tag = "GameManager";
    }
    private void Start()
    {
        StartCoroutine(Referencia());
    }
    void Update()
    {
    }

    /// <summary>
    /// Waits 0.3 seconds before finding the object tagged Grilla and taking its grid manager
    /// component.
    /// </summary>
    IEnumerator Referencia()
    {
        gameObject.tag = "GameManager";

        yield return new WaitForSeconds(0.3f);

        gameObject.tag = "GameManager";
        managerGrilla = GameObject.FindWithTag("Grilla").GetComponent<EVRARIA_MAS1_GridManager>();
    }
    #endregion

    public void Responder()
    {
        if (puedoResponder == true)
        {
            // Compares the grid's current values with the expected answer of the situation that
            // the grid manager holds.
            bool respuesta = managerGrilla.CompararRespuesta(managerGrilla.valoresGrilla, managerGrilla.situacionActualNivel3.respuestaCorrecta);

            if (respuesta)
            {
                Debug.Log("CORRECTO");
                SumarPuntaje(true);
            }

            else
            {
                Debug.Log("INCORRECTO");
                esperandoAQueBtnContinuarSeaPresionado = true;
                SumarPuntaje(false);
            }

            // A correct answer keeps the answer button shown; a wrong one shows the continue
            // button instead.
            PrenderApagarBotonesResponderContinuar(respuesta);

            Debug.Log("La Respuesta es: " + respuesta.ToString());

            TerminarSituacion(respuesta);
            // Example: the first answer raises situacionesRealizadas to 1, so the first image
            // slot, index 0, gets the sprite.
            ActualizarBoxRespuestas(respuesta, situacionesRealizadas - 1);
        }
    }

    private void SetearSiguienteSituacion()
    {
        managerGrilla.SetearSituacion();
    }

    public void PresionarBotonContinuar()
    {
        esperandoAQueBtnContinuarSeaPresionado = false;
    }

    bool finalizandoSituacion = false;

    private void TerminarSituacion(bool respuestaSituacion)
    {
        Debug.Log("TERMINANDO SITUACION");
        // The flag ignores repeat calls during the two-second wait, and the bound stops counting
        // once five rounds have been played.
        if (!finalizandoSituacion && situacionesRealizadas < 5)
        {
            finalizandoSituacion = true;

            situacionesRealizadas++;

            StartCoroutine(EsperandoParaSetearSiguienteSituacion(2f));

            StartCoroutine(AnimacionesRespuesta(respuestaSituacion, 0.1f, 2f));
        }
    }

    IEnumerator EsperandoParaSetearSiguienteSituacion(float time)
    {
        while (esperandoAQueBtnContinuarSeaPresionado == true)
        {
            yield return new WaitForSeconds(.1f);
        }

        // Answers are blocked only once any wait for Continue has ended, and stay blocked through
        // the delay.
        puedoResponder = false;

        yield return new WaitForSeconds(time);

        finalizandoSituacion = false;

        // Example: after the fifth round the counter is 5, so the level ends instead of loading
        // another situation.
        if (situacionesRealizadas < 5)
        {
            SetearSiguienteSituacion();
            puedoResponder = true;
        }

        else
        {
            Debug.Log("ya alcancé el máximo de situaciones posibles en este nivel " + situacionesRealizadas.ToString());
            TerminarNivel();
        }

        // Both branches restore the answer button and hide the continue button.
        PrenderApagarBotonesResponderContinuar(true);
    }

    IEnumerator AnimacionesRespuesta(bool respuesta, float timeParaIniciar, float timeParaFinalizar)
    {
        yield return new WaitForSeconds(timeParaIniciar);

        if (respuesta)
        {
            animCanvasBuenasMalas.SetTrigger("Buena");
        }

        else
        {
            animCanvasBuenasMalas.SetTrigger("Mala");
        }

        yield return new WaitForSeconds(timeParaFinalizar);
    }



    /// <summary>
    /// Index 0 is the answer button and index 1 is the continue button; exactly one is active at a
    /// time.
    /// </summary>
    private void PrenderApagarBotonesResponderContinuar(bool prenderResponder)
    {
        if (prenderResponder == false)
        {
            botonesResponderContinuar[0].SetActive(false);
            botonesResponderContinuar[1].SetActive(true);
        }

        else
        {
            botonesResponderContinuar[0].SetActive(true);
            botonesResponderContinuar[1].SetActive(false);
        }
    }

    private void SituacionNivel3Init()
    {
    
    }

    private void SumarPuntaje(bool correcto)
    {
        if (correcto)
            situacionesCorrestas++;
        else
            situacionesIncorrectas++;
    }

    #region Spites Respuestas
    [SerializeField]
    private Sprite sprRespuestaCorrecta;

    [SerializeField]
    private Sprite sprRespuestaIncorrecta;
    #endregion

    public int[] cantidadDeCubosPorColor = new int[6];

    #region Cubitos
    [SerializeField]
    private GameObject[] cubosDeColorPrefab;
    #endregion


    // Respuesta
    private void ActualizarBoxRespuestas(bool respuestaCorrecta, int preguntaActual)
    {
        // The bounds check means a slot index past the last image is silently skipped.
        if (respuestaCorrecta == true && preguntaActual < imagenesRespuestas.Length)
        {
            imagenesRespuestas[preguntaActual].sprite = sprRespuestaCorrecta;
        }

        else if (respuestaCorrecta == false && preguntaActual < imagenesRespuestas.Length)
        {
            imagenesRespuestas[preguntaActual].sprite = sprRespuestaIncorrecta;
        }
    }

    private void TerminarNivel()
    {
        Debug.Log("INTENTANDO TERMINAR NIVEL");

        // A tie counts as a bad ending; for example, 3 correct against 2 incorrect triggers
        // FinBueno.
        if (situacionesCorrestas > situacionesIncorrectas)
        {
            animCanvasFinNivel.SetTrigger("FinBueno");
        }

        else
        {
            animCanvasFinNivel.SetTrigger("FinMalo");
        }
    }
    /// <summary>
    /// Spawns a cube only while that color's count is below 31; this class never changes the
    /// counts, so they must be updated from outside.
    /// </summary>
    public void SpawnCuboSegunColor(int indexCubos, Vector3 posInicial)
    {
        if (cantidadDeCubosPorColor[indexCubos] < 31)
        {
            Instantiate(cubosDeColorPrefab[indexCubos], posInicial, Quaternion.identity);
        }
    }
}
