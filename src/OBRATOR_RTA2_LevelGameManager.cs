/*
 * Runs a two-phase quiz round and steps the player through numbered rounds (I_JugadaAct 1 to 5),
 * each built from one question asset with three sub-questions. In phase 1 the player picks a scale
 * step and arranges labels in answer spaces, which RespuestaCheck reads back from
 * I_OrdenRespuestasFase1 and compares with the question. If that passes, Continuar switches to
 * phase 2, which shows the runners placed in phase 1 beside the chosen scale and asks the
 * sub-questions one at a time, each on a timer that answers 10 when it runs out. Every answer goes
 * from ResponderPregunta or the timer to RespuestaCheck, then to a continue button, then to
 * Continuar, which picks the next sub-question, the next round, a restart of phase 1 or the menu
 * scene. All state sits in fields shared by these methods, and Update redraws the scale labels
 * from it every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class OBRATOR_RTA2_LevelGameManager : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake from the same GameObject and used only to load the menu scene.
    /// </summary>
    ChangeScene ChangeScene;

    /// <summary>
    /// Loading overlay: shown in Awake and hidden two seconds after Start by OffCanvas.
    /// </summary>
    public GameObject CanvasCarga;

    /// <summary>
    /// Instructions panel, hidden twenty seconds after Start by OffIns.
    /// </summary>
    public GameObject G_Instrucciones;
    [Header("Preguntas")]
    public OBRATOR_RTA2_CuadroRespuestas CResp;

    /// <summary>
    /// Question sets for rounds 1 to 5; AñadirPreguntas copies the one for I_JugadaAct into
    /// Pr_Preguntas.
    /// </summary>
    public List<OBRATOR_RTA2_PreguntasSO> Pr_Jugada1;

    public List<OBRATOR_RTA2_PreguntasSO> Pr_Jugada2;

    public List<OBRATOR_RTA2_PreguntasSO> Pr_Jugada3;

    public List<OBRATOR_RTA2_PreguntasSO> Pr_Jugada4;

    public List<OBRATOR_RTA2_PreguntasSO> Pr_Jugada5;

    /// <summary>
    /// Working list for the current round, indexed by I_PregAct, so every round's set needs at
    /// least three entries because I_PregAct can be 0, 1 or 2.
    /// </summary>
    public List<OBRATOR_RTA2_PreguntasSO> Pr_Preguntas;

    /// <summary>
    /// Question asset in play; it supplies runner distances and sprites, the expected slot order
    /// and step for phase 1 and the sub-questions for phase 2.
    /// </summary>
    public OBRATOR_RTA2_PreguntasSO Pr_PreguntaAct;

    public int I_TotalPr;



    [Header("Fase1")]
    public Image[] Im_Corredores;
    /// <summary>
    /// Phase 1 scale labels, rewritten every frame by Update from the question's starting meters
    /// and the chosen step.
    /// </summary>
    public List<TMP_Text> Tx_Metrica;
    /// <summary>
    /// Distance texts shown under each visible runner; SetearPregunta fills as many as the question
    /// has distances.
    /// </summary>
    public List<TMP_Text> Tx_DistanciasCorredores;
    /// <summary>
    /// Chosen scale step, set by Graduacion; 0 means none chosen yet, and phase 2 has sprites only
    /// for 1, 2, 5 and 10.
    /// </summary>
    public int I_GraduaciónActual;
    public bool B_Resetando;
    /// <summary>
    /// Ten answer slots, 0 meaning empty; rebuilt with zeros by SetearPregunta and zeroed again
    /// whenever the step changes.
    /// </summary>
    public List<int> I_OrdenRespuestasFase1;
    /// <summary>
    /// Runner objects in phase 1; only the first N stay active, where N is the number of distances
    /// in the current question.
    /// </summary>
    public List<GameObject> G_GoCorredores;
    public List<Image> Im_CorrG;
    public List<Image> Im_CorrC;
    /// <summary>
    /// Hint shown for 1.5 seconds by SelectGrad.
    /// </summary>
    public GameObject G_SelectGradFirst;

    /// <summary>
    /// Its spacing is set from the runner count (3, 4 or 5) so the visible runners fit the row.
    /// </summary>
    public HorizontalLayoutGroup Hlg_Corredores;
    [Header("Fase2")]
    public Image[] Im_CorrFase1;
    /// <summary>
    /// Four scale sprites, matched in phase 2 to steps 1, 2, 5 and 10 in that order.
    /// </summary>
    public List<Sprite> Sp_Graduaciones;
    public Image Im_GraduacionActual;
    public List<TMP_Text> Tx_Metrica2;
    /// <summary>
    /// Phase 2 copies of the slots, shown or hidden to mirror Im_CorrFase1 entry by entry.
    /// </summary>
    public List<Image> Im_CorrF2;

    public TMP_Text Tx_Pregunta;
    public Button[] Bt_Respuestas;
    /// <summary>
    /// True while RespuestaCheck runs, including its final one-second wait; ResponderPregunta
    /// ignores presses while it is set.
    /// </summary>
    public bool B_RespuestaCheking;

    /// <summary>
    /// Keeps both timer coroutines looping; RespuestaCheck clears it, which stops the countdown
    /// text and keeps timerDown from firing.
    /// </summary>
    public bool B_TimerDown;
    public TMP_Text Tx_Timer;
    /// <summary>
    /// Seconds left on screen, reset to I_MaxTime for each phase 2 sub-question and lowered once a
    /// second by TimerDownText.
    /// </summary>
    public int I_Timer;
    public int I_MaxTime;


    [Header("LevelInfo")]
    public int I_FaseAct;
    /// <summary>
    /// Round number 1 to 5; AñadirPreguntas copies nothing for any other value, leaving
    /// Pr_Preguntas empty.
    /// </summary>
    public int I_JugadaAct;
    public int I_PregAct;
    /// <summary>
    /// Pool of unused question indices shared by every call to SelectPreg; it is not refilled when
    /// the round changes, so one rotation of 0, 1 and 2 can span two rounds.
    /// </summary>
    public List<int> I_TotalSubPregs;
    /// <summary>
    /// Current sub-question 0, 1 or 2 of Pr_PreguntaAct.Pregunta; after index 2 answered correctly
    /// the round ends.
    /// </summary>
    public int I_SubPreAct;


    public GameObject Fase1, Fase2;

    public GameObject G_RepetirPreg;

    public GameObject G_GoodAn, G_WrongAn, G_Nivelsup;

    [Header("Correción pregunta")]
    public List<Button> Bt_RespuestasF2;

    /// <summary>
    /// Continue buttons: entry 0 follows a phase 1 answer and entry 1 a phase 2 answer, and at most
    /// one is shown at a time.
    /// </summary>
    public List<GameObject> G_ContinuarButton;

    /// <summary>
    /// Answer chosen by SetResp, or 10 when the timer runs out.
    /// </summary>
    public int I_RespuestaAct;
    /// <summary>
    /// Result of the last RespuestaCheck; Continuar reads it to choose where to go next.
    /// </summary>
    bool B_RespuestaCorrecta;
    /// <summary>
    /// Handle to the running timerDown so SetearPregunta can stop it before starting a new one.
    /// </summary>
    Coroutine Co_Timer;
    #region Awake & Star & Update

    void Awake()
    {
        ChangeScene = GetComponent<ChangeScene>();

        // Fase2 is switched on and then off again in this call, so it ends up hidden while Fase1
        // and the loading canvas stay visible; Unity runs Awake on components under Fase2 when it
        // first becomes active.
        Fase1.SetActive(true);
        Fase2.SetActive(true);
        CanvasCarga.SetActive(true);
        Fase2.SetActive(false);

    }
    void OffCanvas()
    {
        CanvasCarga.SetActive(false);
    }

    void OffIns()
    {
        G_Instrucciones.SetActive(false);
    }

    void Start()
    {
        // Invoke finds OffCanvas and OffIns by their string names, so renaming either method
        // silently stops the delayed hide.
        Invoke("OffCanvas",2f);
        Invoke("OffIns", 20f);
        G_GoodAn.SetActive(false);
        G_WrongAn.SetActive(false);
        G_Nivelsup.SetActive(false);

        // This pick only takes one index out of the pool, because SetearPregunta calls SelectPreg
        // again; from a full pool of 0, 1 and 2, the first question is therefore one of the two
        // indices left.
        SelectPreg();
        // Must come before SetearPregunta, which indexes Pr_Preguntas right away.
        AñadirPreguntas();
        SetearPregunta();
    }

    void Update()
    {
        if (I_FaseAct == 1)
        {
            // With no step chosen, only the first label shows the starting meters and the others
            // stay blank.
            if (I_GraduaciónActual == 0)
            {
                for (int i = 0; i < Tx_Metrica.Count; i++)
                {
                    Tx_Metrica[i].text = "";
                }
                Tx_Metrica[0].text = Pr_PreguntaAct.I_MetrosCorredor.ToString();
            }
            else
            {
                for (int i = 0; i < Tx_Metrica.Count; i++)
                {

                    // Label i shows start + step × i; for example start 0 and step 5 give 0, 5,
                    // 10, 15 across four labels.
                    Tx_Metrica[i].text = (Pr_PreguntaAct.I_MetrosCorredor + (I_GraduaciónActual * i)).ToString();
                }
            }
        } else if (I_FaseAct == 2)
        {
            Tx_Timer.text = I_Timer.ToString();
            for (int i = 0; i < Tx_Metrica.Count; i++)
            {
                // Same start + step × i rule as phase 1, written to the phase 2 labels so the
                // scale matches the step kept from phase 1.
                Tx_Metrica2[i].text = (Pr_PreguntaAct.I_MetrosCorredor + (I_GraduaciónActual * i)).ToString();
            }
        }
    }
    #endregion

    #region Gestor Graduaciones
    /// <summary>
    /// Called with the new step. Changing the step throws away every label placed so far, since
    /// placements made on the old scale no longer fit.
    /// </summary>
    public void Graduacion(int G)
    {
        I_GraduaciónActual = G;

        foreach (OBRATOR_RTA2_Etiquetas S_Etiquetas in FindObjectsOfType<OBRATOR_RTA2_Etiquetas>())
        {
            // Both space links are cleared before BackToOrigin so no label keeps pointing at an
            // answer space once it is back.
            S_Etiquetas.G_LastSpace = null;
            S_Etiquetas.G_EspacioEtiquetas = null;
            S_Etiquetas.BackToOrigin();
        }
        foreach (OBRATOR_RTA2_EspacioRes S_EspRes in FindObjectsOfType<OBRATOR_RTA2_EspacioRes>())
        {
            S_EspRes.G_EtiquetaAct = null;
        }
        for(int i = 0; i < I_OrdenRespuestasFase1.Count; i++)
        {
            I_OrdenRespuestasFase1[i] = 0; //Reseta el orden de las respuestas
        }
    }
    #endregion

    #region Selección de Preguntas

    /// <summary>
    /// Rebuilds Pr_Preguntas from the set for I_JugadaAct; the Clear matters because CopyList only
    /// appends.
    /// </summary>
    void AñadirPreguntas()
    {
        Pr_Preguntas.Clear();
        switch (I_JugadaAct)
        {
            case 1:
                CopyList(Pr_Preguntas, Pr_Jugada1);
                break;
            case 2:
                CopyList(Pr_Preguntas, Pr_Jugada2);
                break;
            case 3:
                CopyList(Pr_Preguntas, Pr_Jugada3);
                break;
            case 4:
                CopyList(Pr_Preguntas, Pr_Jugada4);
                break;
            case 5:
                CopyList(Pr_Preguntas, Pr_Jugada5);
                break;
        }
    }
    void SelectPreg()
    {
        // An empty pool is refilled with 0, 1 and 2 before drawing, so the draw below always has
        // at least one entry.
        if (I_TotalSubPregs.Count == 0)
        {
            I_TotalSubPregs.Add(0);
            I_TotalSubPregs.Add(1);
            I_TotalSubPregs.Add(2);

        }

        // UnityEngine.Random.Range with int arguments excludes the upper bound, so with three
        // entries the index is 0, 1 or 2. Each pick is removed, so the three sub-question indices
        // come out without repeats until the list empties and SelectPreg refills it with 0, 1 and 2.
        I_PregAct = I_TotalSubPregs[UnityEngine.Random.Range(0, I_TotalSubPregs.Count)];
        I_TotalSubPregs.Remove(I_PregAct);
    }
    #endregion

    #region Seteo de partida

    /// <summary>
    /// Both runner image lists get the same sprite per index and must be at least as long as the
    /// question's sprite array.
    /// </summary>
    void SetSpritesCorr()
    {
        for(int i = 0; i < Pr_PreguntaAct.Sp_Corredores.Length; i++)
        {
            Im_CorrG[i].sprite = Pr_PreguntaAct.Sp_Corredores[i];
            Im_CorrC[i].sprite = Pr_PreguntaAct.Sp_Corredores[i];

        }
    }
    /// <summary>
    /// Prepares the screen for the current phase: phase 1 draws a new question and lays out its
    /// runners, while phase 2 shows the placed runners and the current sub-question and starts its
    /// timer. Callers set I_FaseAct, I_SubPreAct and I_JugadaAct before calling it.
    /// </summary>
    void SetearPregunta()
    {
        I_OrdenRespuestasFase1 = new List<int>(new int[10]); //Reinicia la fase 1 con los arrays inciados a 0.
        if (I_FaseAct == 1)
        {
            // Only the array entries are set to null; the Image components they pointed to are
            // left as they are.
            for(int i = 0; i < Im_CorrFase1.Length; i++) //Reset arrays
            {
                Im_CorrFase1[i] = null;
            }

            // A new question is drawn here each time phase 1 starts, so a failed try is repeated
            // with a different question from the same round whenever the pool allows.
            SelectPreg();
             Pr_PreguntaAct = Pr_Preguntas[I_PregAct];
                        
            StartCoroutine(ChangeBool(B_Resetando, 0.1f));
            foreach (GameObject G in G_GoCorredores)
                {
                    G.SetActive(false);
                }
                // Only as many runner objects are shown as the question has distances, which must
                // not exceed G_GoCorredores or Tx_DistanciasCorredores.
                for (int i = 0; i < Pr_PreguntaAct.I_DistanciaCorredores.Length; i++)
                {
                    G_GoCorredores[i].SetActive(true);
                    Tx_DistanciasCorredores[i].text = Pr_PreguntaAct.I_DistanciaCorredores[i];
                }
                // Counts other than 3, 4 or 5 leave the spacing from the previous question.
                switch (Pr_PreguntaAct.I_DistanciaCorredores.Length)
                {
                    case 3:
                        Hlg_Corredores.spacing = 110f;
                        break;
                    case 4:
                        Hlg_Corredores.spacing = 20f;
                        break;
                    case 5:
                        Hlg_Corredores.spacing = -5f;
                        break;
                }

            

            SetSpritesCorr();
        }
        else if (I_FaseAct == 2)
        {
            // A null slot hides its phase 2 copy; a filled slot shows it with the sprite of the
            // runner placed there in phase 1.
            for(int i = 0; i < Im_CorrFase1.Length; i++)
            {
                if (Im_CorrFase1[i] == null)
                {
                    Im_CorrF2[i].gameObject.SetActive(false);
                }
                else if(Im_CorrFase1[i] != null)
                {
                    Im_CorrF2[i].gameObject.SetActive(true);
                    Im_CorrF2[i].sprite = Im_CorrFase1[i].sprite;
                }
            }
            // Steps 3 and 4, and any value not listed, leave whichever scale sprite was shown
            // before.
            switch (I_GraduaciónActual)
            {
                case 1:
                    Im_GraduacionActual.sprite = Sp_Graduaciones[0];
                    break;
                case 2:
                    Im_GraduacionActual.sprite = Sp_Graduaciones[1];
                    break;
                case 5:
                    Im_GraduacionActual.sprite = Sp_Graduaciones[2];
                    break;
                case 10:
                    Im_GraduacionActual.sprite = Sp_Graduaciones[3];
                    break;
                case 3:
                    break;
                case 4:
                    break;
            }
            // The sub-question type picks the panel in CResp.G_Preguntas and where its sprites
            // come from. Types 2, 4 and 6 take one sprite per image from an array that must be at
            // least as long as Im_Preguntas, while types 3 and 5 put one sprite on every image.
            switch (Pr_PreguntaAct.Pregunta[I_SubPreAct].I_TipoPr) //Selecciona a que cuadro de pregunta respuesta tiene que añadirse
            {
                case 0:
                    // ActivarPreguntas runs before any sprite is set because it rebuilds
                    // CResp.Im_Preguntas from the tagged objects it can find, and
                    // FindGameObjectsWithTag only returns active objects, so the panel has to be
                    // visible first.
                    ActivarPreguntas(0);
                    CResp.Tx_Pregunta0.text = Pr_PreguntaAct.Pregunta[I_SubPreAct].S_Pregunta0;
                    CResp.G_Preguntas[0].gameObject.SetActive(true);
                    // Each of the three answers is either text or an image; an image answer may
                    // carry a second sprite shown at Im_RespuestaIm[i + 3], so Im_RespuestaIm
                    // needs six entries with slots 3 to 5 for the second pictures.
                    for(int i = 0; i < 3; i++)
                    {
                        if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas0[i].B_Imagen == false)
                        {
                            CResp.S_RespuestaS[i].text = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas0[i].S_Respuesta;
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(false);
                            CResp.S_RespuestaS[i].gameObject.SetActive(true);
                            CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                        }
                        else if(Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas0[i].B_Imagen == true)
                        {
                            if(Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas0[i].B_2Im == false)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas0[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                            }
                            else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas0[i].B_2Im == true)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas0[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i+3].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas0[i].Sp_Respuesta[1];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(true);
                            }
                            CResp.S_RespuestaS[i].gameObject.SetActive(false);
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(true);
                        }

                    }
                    break;
                case 1:
                    ActivarPreguntas(1);

                    // Type 1 puts one sprite on every image of the second panel, read straight
                    // from CResp.Preguntas rather than from the tagged list.
                    for (int i = 0; i < CResp.Preguntas[1].Im_PreguntasIm.Length; i++)
                    {
                        CResp.Preguntas[1].Im_PreguntasIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Sp_Sprite1;
                    }

                    for (int i = 0; i < 3; i++)
                    {
                        if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas1[i].B_Imagen == false)
                        {
                            CResp.S_RespuestaS[i].text = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas1[i].S_Respuesta;
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(false);
                            CResp.S_RespuestaS[i].gameObject.SetActive(true);
                            CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                        }
                        else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas1[i].B_Imagen == true)
                        {
                            if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas1[i].B_2Im == false)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas1[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                            }
                            else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas1[i].B_2Im == true)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas1[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas1[i].Sp_Respuesta[1];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(true);
                            }
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(true);
                            CResp.S_RespuestaS[i].gameObject.SetActive(false);
                        }

                    }
                    break;
                case 2:
                    ActivarPreguntas(2);
                    for (int i = 0; i < CResp.Im_Preguntas.Count; i++)
                    {
                        CResp.Im_Preguntas[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Sp_Sprite2[i];
                       
                    }
                    for (int i = 0; i < 3; i++)
                    {
                        
                        if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas2[i].B_Imagen == false)
                        {
                            CResp.S_RespuestaS[i].text = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas2[i].S_Respuesta;
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(false);
                            CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                            CResp.S_RespuestaS[i].gameObject.SetActive(true);
                        }
                        else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas2[i].B_Imagen == true)
                        {
                            if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas2[i].B_2Im == false)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas2[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                            }
                            else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas2[i].B_2Im == true)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas2[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas2[i].Sp_Respuesta[1];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(true);
                            }
                            CResp.S_RespuestaS[i].gameObject.SetActive(false);
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(true);
                        }

                    }
                    break;
                case 3:
                    ActivarPreguntas(3);
                    for (int i = 0; i < CResp.Im_Preguntas.Count; i++)
                    {
                        CResp.Im_Preguntas[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Sp_Sprite3;
                    }
                    for (int i = 0; i < 3; i++)
                    {
                       
                        if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas3[i].B_Imagen == false)
                        {
                            CResp.S_RespuestaS[i].text = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas3[i].S_Respuesta;
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(false);
                            CResp.S_RespuestaS[i].gameObject.SetActive(true);
                            CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                        }
                        else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas3[i].B_Imagen == true)
                        {
                            if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas3[i].B_2Im == false)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas3[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                            }
                            else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas3[i].B_2Im == true)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas3[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas3[i].Sp_Respuesta[1];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(true);
                            }
                            CResp.S_RespuestaS[i].gameObject.SetActive(false);
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(true);
                        }

                    }
                    break;
                case 4:
                    ActivarPreguntas(4);
                    for (int i = 0; i < CResp.Im_Preguntas.Count; i++)
                    {
                        CResp.Im_Preguntas[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Sp_Sprite4[i];
                    }
                    for (int i = 0; i < 3; i++)
                    {
                        
                        if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas4[i].B_Imagen == false)
                        {
                            CResp.S_RespuestaS[i].text = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas4[i].S_Respuesta;
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(false);
                            CResp.S_RespuestaS[i].gameObject.SetActive(true);
                            CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                        }
                        else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas4[i].B_Imagen == true)
                        {
                            if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas4[i].B_2Im == false)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas4[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                            }
                            else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas4[i].B_2Im == true)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas4[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas4[i].Sp_Respuesta[1];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(true);
                            }
                            CResp.S_RespuestaS[i].gameObject.SetActive(false);
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(true);
                        }

                    }
                    break;
                case 5:
                    ActivarPreguntas(5);
                    for (int i = 0; i < CResp.Im_Preguntas.Count; i++)
                    {
                        CResp.Im_Preguntas[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Sp_Sprite5;
                    }
                    for (int i = 0; i < 3; i++)
                    {
                        if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas5[i].B_Imagen == false)
                        {
                            CResp.S_RespuestaS[i].text = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas5[i].S_Respuesta;
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(false);
                            CResp.S_RespuestaS[i].gameObject.SetActive(true);
                            CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                        }
                        else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas5[i].B_Imagen == true)
                        {
                            if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas5[i].B_2Im == false)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas5[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                            }
                            else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas5[i].B_2Im == true)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas5[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas5[i].Sp_Respuesta[1];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(true);
                            }
                            CResp.S_RespuestaS[i].gameObject.SetActive(false);
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(true);
                        }

                    }
                    break;
                case 6:
                    ActivarPreguntas(6);
                    for (int i = 0; i < CResp.Im_Preguntas.Count; i++)
                    {
                        CResp.Im_Preguntas[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Sp_Sprite6[i];
                    }
                    for (int i = 0; i < 3; i++)
                    {
                        if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas6[i].B_Imagen == false)
                        {
                            CResp.S_RespuestaS[i].text = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas6[i].S_Respuesta;
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(false);
                            CResp.S_RespuestaS[i].gameObject.SetActive(true);
                            CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                        }
                        else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas6[i].B_Imagen == true)
                        {
                            if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas6[i].B_2Im == false)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas6[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(false);
                            }
                            else if (Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas6[i].B_2Im == true)
                            {
                                CResp.Im_RespuestaIm[i].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas6[i].Sp_Respuesta[0];
                                CResp.Im_RespuestaIm[i + 3].sprite = Pr_PreguntaAct.Pregunta[I_SubPreAct].Respuestas6[i].Sp_Respuesta[1];
                                CResp.Im_RespuestaIm[i + 3].gameObject.SetActive(true);
                            }
                            CResp.S_RespuestaS[i].gameObject.SetActive(false);
                            CResp.Im_RespuestaIm[i].gameObject.SetActive(true);
                        }

                    }
                    break;
            }
            // Order matters: the flag and I_Timer are set before the coroutines start because both
            // loops test B_TimerDown on entry.
            B_TimerDown = true;
            I_Timer = I_MaxTime;
            if (Co_Timer != null) StopCoroutine(Co_Timer);
            // The sub-question index is captured here so timerDown can tell whether its own
            // sub-question is still the current one when it wakes.
            Co_Timer = StartCoroutine(timerDown(I_SubPreAct));
            StartCoroutine(TimerDownText());
           
        }
    }
    /// <summary>
    /// Respuesta is 1-based: answer 1 selects Bt_RespuestasF2[0]. Only the choice is stored;
    /// nothing is scored until ResponderPregunta runs.
    /// </summary>
    public void SetResp(int Respuesta)
    {
        I_RespuestaAct = Respuesta;
        Bt_RespuestasF2[Respuesta - 1].Select();
    }
    public void ResponderPregunta()
    {
        if(B_RespuestaCheking == false)
        StartCoroutine(RespuestaCheck(I_RespuestaAct)); //Inicia la corutina para manejar la respuesta correcta e incorrecta.

    }

    #endregion

    #region Respuesta Chequeo

    /// <summary>
    /// Scores the answer for the current phase, plays the matching animation, then shows the
    /// continue button for that phase. B_RespuestaCheking stays set until the end, which is 3
    /// seconds after the start on most paths and 6 seconds when the final sub-question of round 5
    /// is right.
    /// </summary>
    IEnumerator RespuestaCheck(int Respuesta)
    {
        B_RespuestaCheking = true;
        // Clearing this stops the countdown text and makes any pending timerDown skip its timeout.
        B_TimerDown = false;
        switch (I_FaseAct)
        {
            case 1:
                // Copies each placed runner into its slot: values [2, 0, 1, …] put runner image 1
                // in slot 0, leave slot 1 empty and put runner image 0 in slot 2.
                for (int i = 0; i < I_OrdenRespuestasFase1.Count; i++)
                {
                    if (I_OrdenRespuestasFase1[i] != 0)
                    {
                        Im_CorrFase1[i] = Im_Corredores[I_OrdenRespuestasFase1[i] - 1];
                    }
                }

                // Phase 1 passes only when the slot order matches exactly and the chosen scale
                // step equals the question's step. Continuar reads this result, not the labels as
                // they may lie by then, to decide whether to move on to phase 2.
                B_RespuestaCorrecta = CompareArray(I_OrdenRespuestasFase1, Pr_PreguntaAct.I_OrdenRespuestas) && I_GraduaciónActual == Pr_PreguntaAct.I_GraduacionCorr;
                if (B_RespuestaCorrecta)
                {
                    StartCoroutine(RespuestaCorrecta());
                    // The wait matches the two seconds the feedback animation stays on screen
                    // before the continue button appears.
                    yield return new WaitForSeconds(2f);
                    ActiveObjectsInList(G_ContinuarButton, G_ContinuarButton[0], true);
                }
                else
                {
                    StartCoroutine(RespuestaIncorrecta());
                    yield return new WaitForSeconds(2f);
                    ActiveObjectsInList(G_ContinuarButton, G_ContinuarButton[0], true);
                }

                break;

            case 2:
                // A timeout passes 10, which matches only if the sub-question's I_RCorr is 10.
                B_RespuestaCorrecta = Pr_PreguntaAct.Pregunta[I_SubPreAct].I_RCorr == Respuesta;
                if (B_RespuestaCorrecta) //Respuesta correcta
                {
                    
                    // With I_JugadaAct above 5 neither branch runs, so a correct answer shows no
                    // continue button.
                    if (I_JugadaAct < 5)
                    {
                        if (I_SubPreAct < 2)
                        {
                            StartCoroutine(RespuestaCorrecta());
                            yield return new WaitForSeconds(2f);
                            ActiveObjectsInList(G_ContinuarButton, G_ContinuarButton[1], true);

                        }
                        else //Si suma en total 3 respuestas correctas pasa a la siguiente fase.
                        {
                            StartCoroutine(RespuestaCorrecta());
                            yield return new WaitForSeconds(2f);
                            ActiveObjectsInList(G_ContinuarButton, G_ContinuarButton[1], true);
                        }
                    }
                    else if (I_JugadaAct == 5)
                    {
                        if (I_SubPreAct < 2)
                        {
                            StartCoroutine(RespuestaCorrecta());
                            yield return new WaitForSeconds(2f);
                            ActiveObjectsInList(G_ContinuarButton, G_ContinuarButton[1], true);

                        }
                        else //Si suma en total 3 respuestas correctas es la última pregunta, muestra el nivel superado.
                        {

                            StartCoroutine(RespuestaCorrecta());
                            yield return new WaitForSeconds(2f);
                            // The level-complete animation runs after the correct-answer one and
                            // gets three more seconds before the continue button, whose Continuar
                            // then loads the menu.
                            StartCoroutine(NivelSuperado());
                            yield return new WaitForSeconds(3f);
                            ActiveObjectsInList(G_ContinuarButton, G_ContinuarButton[1], true);
                        }

                    }
                }
                else
                {
                    //Respuesta Incorrecta
                    StartCoroutine(RespuestaIncorrecta());
                    yield return new WaitForSeconds(2f);
                    ActiveObjectsInList(G_ContinuarButton, G_ContinuarButton[1], true);
                }

                break;
        }
        // Keeps presses blocked for one more second after the button appears.
        yield return new WaitForSeconds(1f);
        B_RespuestaCheking = false;

    } //Recive el parámetro Respuesta y llama a las corutinas de Respuesta correcta o incorrecta

    /// <summary>
    /// True only when both lists have the same length and equal values at every index, so order
    /// matters; the ten-slot phase 1 list can only match a question whose I_OrdenRespuestas also
    /// has ten entries.
    /// </summary>
    private bool CompareArray(List<int> Ls1, List<int> Ls2)
    {
        if (Ls1.Count == Ls2.Count)
        {
            int I_Val = 0;
            for (int i = 0; i < Ls1.Count; i++)
            {
                if (Ls1[i] == Ls2[i])
                {
                    I_Val++;
                }
            }
            if (I_Val == Ls1.Count)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false; //Comprueba si son iguales.
    }

    /// <summary>
    /// The timer passes in its sub-question index and fires only if that same sub-question is still
    /// current and the timer is still running. SetearPregunta stops an earlier timer before it
    /// starts a new one, so a timer left over from an earlier try can't score the new one.
    /// </summary>
    IEnumerator timerDown(int ActSubPre)
    {
        while (B_TimerDown)
        {
            // The wait reads I_MaxTime when it starts, so the timeout fires one full I_MaxTime
            // after the sub-question is set up.
            yield return new WaitForSeconds(I_MaxTime);
            if(B_TimerDown == true && ActSubPre == I_SubPreAct)
            {
                B_TimerDown = false; //Go idle
                // Once the check starts it clears B_TimerDown too, so this loop ends on its next
                // test.
                I_RespuestaAct = 10;
                StartCoroutine(RespuestaCheck(I_RespuestaAct));
            }
            else
            {
                break;

            }
        }
    }
    /// <summary>
    /// Counts I_Timer down once a second until B_TimerDown goes false; Update copies the value to
    /// Tx_Timer.
    /// </summary>
    IEnumerator TimerDownText()
    {
        while (B_TimerDown)
        {
            yield return new WaitForSeconds(1f);
            I_Timer -= 1;
        }
    }
    /// <summary>
    /// Shows the correct-answer object, plays its GoodAnim state from the start and hides it after
    /// two seconds.
    /// </summary>
    IEnumerator RespuestaCorrecta()
    {
        G_GoodAn.SetActive(true);
        G_GoodAn.GetComponent<Animator>().Play("GoodAnim");
        yield return new WaitForSeconds(2f);
        G_GoodAn.SetActive(false);
    }//Animación de respuesta corecta
    IEnumerator RespuestaIncorrecta()
    {
        G_WrongAn.SetActive(true);
        G_WrongAn.GetComponent<Animator>().Play("WrongAnim");
        yield return new WaitForSeconds(2f);
        G_WrongAn.SetActive(false);

    }//Animación de respuesta incorrecta
    /// <summary>
    /// Unlike the other two animations, this object is left active; the path that plays it ends
    /// with a scene change.
    /// </summary>
    IEnumerator NivelSuperado()
    {
        G_Nivelsup.SetActive(true);
        G_Nivelsup.GetComponent<Animator>().Play("NS");
        yield return new WaitForSeconds(2f);

    }//Animación de Nivel superado
    /// <summary>
    /// A must be a valid index into CResp.G_Preguntas; after hiding every panel and showing panel
    /// A, the tagged image list is rebuilt from what is now visible.
    /// </summary>
    void ActivarPreguntas(int A)
    {
        for(int i = 0; i < CResp.G_Preguntas.Length; i++)
        {
            CResp.G_Preguntas[i].SetActive(false);
        }
        CResp.G_Preguntas[A].SetActive(true);
        CRespReset();
    }
    #endregion

    #region Continuar

    /// <summary>
    /// Called from the continue button and moves on according to the last RespuestaCheck result.
    /// Each branch sets I_FaseAct, I_SubPreAct and I_JugadaAct before SetearPregunta, because
    /// SetearPregunta reads them to decide what to build.
    /// </summary>
    public void Continuar()
    {

        switch (I_FaseAct)
        {
            case 1:

                if (B_RespuestaCorrecta)
                {

                    // The phase switches before SetearPregunta so it builds the first sub-question
                    // of the same Pr_PreguntaAct, with the placements and step carried over.
                    I_FaseAct = 2;
                    Fase1.SetActive(false);
                    Fase2.SetActive(true);

                    SetearPregunta();
                }
                else
                {


                    // A wrong order restarts phase 1 with a newly drawn question; the chosen step
                    // stays as it was.
                    SetearPregunta();

                    foreach (OBRATOR_RTA2_Etiquetas S_Etiquetas in FindObjectsOfType<OBRATOR_RTA2_Etiquetas>())
                    {
                        S_Etiquetas.BackToOrigin();
                    }

                    foreach (OBRATOR_RTA2_EspacioRes S_EspRes in FindObjectsOfType<OBRATOR_RTA2_EspacioRes>())
                    {
                        S_EspRes.G_EtiquetaAct = null;
                    }
                }
                break;

            case 2:
                // The result RespuestaCheck scored counts, not the current selection, which may
                // change between answering and pressing continue; a timeout scores 10.
                if (B_RespuestaCorrecta)
                {
                    if (I_JugadaAct < 5)
                    {
                        if (I_SubPreAct < 2)
                        {
                            I_SubPreAct++; //Pasa a la siguiente pregunta si aún no ha completado 3 respuestas correctas.
                            // Rebuilding gives the same list because the round has not changed;
                            // SetearPregunta then shows the next sub-question of the same asset.
                            AñadirPreguntas();
                            SetearPregunta();
                        }
                        else //Si suma en total 3 respuestas correctas pasa a la siguiente fase.
                        {
                            // Round finished: back to phase 1 with the next round's questions; the
                            // step is reset to 0 after SetearPregunta, which does not read it in
                            // phase 1.
                            I_FaseAct = 1;

                            I_PregAct = 0;
                            I_SubPreAct = 0;
                            I_JugadaAct++;
                            AñadirPreguntas();
                            SetearPregunta();
                            I_GraduaciónActual = 0;

                            
                            Fase1.SetActive(true);
                            Fase2.SetActive(false);

                            foreach (OBRATOR_RTA2_Etiquetas S_Etiquetas in FindObjectsOfType<OBRATOR_RTA2_Etiquetas>())
                            {
                                S_Etiquetas.BackToOrigin();
                            }
                            foreach (OBRATOR_RTA2_EspacioRes S_EspRes in FindObjectsOfType<OBRATOR_RTA2_EspacioRes>())
                            {
                                S_EspRes.G_EtiquetaAct = null;
                            }

                        }
                    }
                    else if (I_JugadaAct == 5)
                    {
                        if (I_SubPreAct < 2)
                        {
                            I_SubPreAct++; //Pasa a la siguiente pregunta si aún no ha completado 3 respuestas correctas.
                            AñadirPreguntas();
                            SetearPregunta();
                        }
                        else //Si suma en total 3 respuestas correctas es la última pregunta, te lleva al menú.
                        {
                            ChangeScene.changeSceneString("OBRATOR_RTA2_Menu");
                        }

                    }
                }
                else
                {
                    // A wrong or timed-out sub-question sends the player back to phase 1 of the
                    // same round with sub-question 0 and a fresh question.
                    I_FaseAct = 1;

                    I_PregAct = 0;
                    I_SubPreAct = 0;
                    AñadirPreguntas();
                    SetearPregunta();
                    I_GraduaciónActual = 0;

                    
                    Fase1.SetActive(true);
                    Fase2.SetActive(false);

                    foreach (OBRATOR_RTA2_Etiquetas S_Etiquetas in FindObjectsOfType<OBRATOR_RTA2_Etiquetas>())
                    {
                        S_Etiquetas.BackToOrigin();
                    }
                    foreach (OBRATOR_RTA2_EspacioRes S_EspRes in FindObjectsOfType<OBRATOR_RTA2_EspacioRes>())
                    {
                        S_EspRes.G_EtiquetaAct = null;
                    }
                }
                break;
        }
        // Hides every continue button; the object passed in is not used when the flag is false,
        // but the list must still have at least one entry.
        ActiveObjectsInList(G_ContinuarButton, G_ContinuarButton[0], false);


    }

    #endregion

    #region RespCheck

    /// <summary>
    /// Called from ActivarPreguntas so that CResp.Im_Preguntas holds the images of the panel just
    /// shown, in name order from 0 up.
    /// </summary>
    public void CRespReset() //Busca los objetos en la escena y los añade a la lista.
    {
        CResp.Im_Preguntas.Clear();
        // Images are matched by object name against their position, so an object named "2" has to
        // be among at least three tagged objects to be found. The list is ordered by name, whatever
        // the order they are found in, and Contains skips duplicates.
        GameObject[] G_ObjectsIm = GameObject.FindGameObjectsWithTag("Game/Pr/Image");
        Debug.Log(G_ObjectsIm.Length);
        // Every name is checked against every index, so n tagged objects take n × n comparisons;
        // with 4 objects that is 16 checks, each writing two log lines.
        for (int i = 0; i < G_ObjectsIm.Length; i++)
        {
            Debug.Log(i);
            foreach (GameObject G in G_ObjectsIm)
            {
                Debug.Log(G.name);
                Debug.Log(G.name + " and " + i.ToString());
                if (G.name == i.ToString())
                {
                    Debug.Log("Imagen " + i.ToString() + " añadida");


                    if (CResp.Im_Preguntas.Contains(G.GetComponent<Image>()) == false)
                    {
                        CResp.Im_Preguntas.Add(G.GetComponent<Image>());
                    }
                }
            }
        }



    }

    IEnumerator ChangeBool(bool B, float T)
    {
        B = !B;
        yield return new WaitForSeconds(T);
        B = !B;
    }
    #endregion

    #region Funciones útiles
    public void BackToMenu() //Retorna al menú
    {
        ChangeScene.changeSceneString("OBRATOR_RTA2_Menu");
    }
    /// <summary>
    /// Appends P2's items to P1 in order without clearing P1 first.
    /// </summary>
    private void CopyList(List<OBRATOR_RTA2_PreguntasSO> P1, List<OBRATOR_RTA2_PreguntasSO> P2)
    {
        for (int i = 0; i < P2.Count; i++)
        {
            P1.Add(P2[i]);
        }
    }
    /// <summary>
    /// With B false every object in GL is hidden and G is ignored; with B true every object is
    /// hidden and then G is shown, so passing G_ContinuarButton[1] leaves only that button visible.
    /// </summary>
    private void ActiveObjectsInList(List<GameObject> GL, GameObject G, bool B)
    {
        if (B == false)
        {
            foreach (GameObject G1 in GL)
            {
                G1.SetActive(false);
            }
        }
        else
        {
            foreach (GameObject G1 in GL)
            {
                G1.SetActive(false);
            }
            G.SetActive(true);
        }
    }

    /// <summary>
    /// Shows G_SelectGradFirst for 1.5 seconds, then hides it again.
    /// </summary>
    public void SelectGrad()
    {
        StartCoroutine(ActiveObject(G_SelectGradFirst, 1.5f));
    }

    /// <summary>
    /// Shows G, waits T seconds and hides it, whatever state G was in before.
    /// </summary>
    IEnumerator ActiveObject(GameObject G, float T)
    {
        G.SetActive(true);
        yield return new WaitForSeconds(T);
        G.SetActive(false);
    }
    #endregion
}
