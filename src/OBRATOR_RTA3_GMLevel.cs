/*
 * Runs one level of a fraction number-line exercise in five turns, each drawing a random question
 * for the current level and turn and showing its fractions and allowed graduation buttons. A
 * graduation choice goes through Graduacion, which sizes I_OrdenRespuestas, and ActivarRecta,
 * which shows the matching line and records I_GradAct; Responder then checks both against the
 * question data. A wrong first attempt lets the same question be retried once, while a hit or a
 * second miss marks that turn's star, and Continue moves on. After turn five, three or more
 * correct answers unlock the next level; otherwise the level is repeated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OBRATOR_RTA3_GMLevel : MonoBehaviour
{
    private ChangeScene Scene;
    private OBRATOR_RTA3_GMGeneral GGM;
    [Header("Int")]
    public int I_Etapa;//0 es poner, 1 es comparar
    /// <summary>
    /// One-based level from 1 to 3, as SelectPregunta's outer switch expects; ConfigNivel
    /// increments it, so the value copied from GGM in Start ends one higher.
    /// </summary>
    public int I_NivelAct = 0;
    /// <summary>
    /// Turn within the level, 1 to 5 once a question is set; configPregunta increments it before
    /// picking, and StarUpdate uses it minus one as the star index.
    /// </summary>
    public int I_JugadaAct = 0;
    /// <summary>
    /// Correct answers this level, compared with 3 in LevelEndCheck.
    /// </summary>
    public int I_PregCorrectas = 0;
    /// <summary>
    /// Player's answer list, compared element by element with a stored I_OrdenCorr; Graduacion sets
    /// its length and ResetPregunta and configPregunta refill it with four zeros.
    /// </summary>
    public List<int> I_OrdenRespuestas;
    /// <summary>
    /// Graduation of the active line, parsed from that line's object name in ActivarRecta; 0 until
    /// one is chosen.
    /// </summary>
    public int I_GradAct = 0;
    [Header("GameObjects")]
    public GameObject Fase1;
    public GameObject G_Carga;
    public GameObject G_Continue;
    public GameObject G_EndLevel, G_NextLevel, G_RepeatLevel;
    public Sprite Sp_EstarBien;
    public Sprite Sp_EstarMal;
    public Sprite Sp_EstarVacio;
    public List<Image> Im_StarVacios;
    /// <summary>
    /// One background per level; ConfigNivel shows index I_NivelAct-1.
    /// </summary>
    public List<GameObject> G_Fondos;
    /// <summary>
    /// Graduation buttons in a fixed order matching the values 1, 2, 3, 4, 5, 6, 8 and 10 tested in
    /// ConfigGraduaciones.
    /// </summary>
    public List<GameObject> G_Graduaciones;
    public List<OBRATOR_RTA3_Etiquetas> E_Fracciones;
    [Header("Anims")]
    public Animator An_Corr, An_InCorr, An_LevelSup, An_LevelNoSup, An_IntentaloDeNuevo;
    [Header("Rectas")]
    public int I_ultimaRectAct;
    public List<GameObject> G_Rectas1;
    public List<GameObject> G_Rectas2;
    [Header("Bool")]
    public bool B_Resetando = false;
    public bool B_Responder = false;//saber si el jugador dio a responder
    /// <summary>
    /// RespuestaCorrecta sets it true and RespuestaIncorrecta sets it false.
    /// </summary>
    public bool B_ContResp = false;//Saber si hay que continuar a la otra faceta de la respuesta o a la siguiente pregunta
    [Header("Preguntas"), Space]
    public List<OBRATOR_RTA3_EtiquetasInfo> NumYDenInfo;
    public List<OBRATOR_RTA3_Preguntas> Nivel1_1;
    public List<OBRATOR_RTA3_Preguntas> Nivel1_2;
    public List<OBRATOR_RTA3_Preguntas> Nivel1_3;
    public List<OBRATOR_RTA3_Preguntas> Nivel1_4;
    public List<OBRATOR_RTA3_Preguntas> Nivel1_5;
    [Space]
    public List<OBRATOR_RTA3_Preguntas> Nivel2_1;
    public List<OBRATOR_RTA3_Preguntas> Nivel2_2;
    public List<OBRATOR_RTA3_Preguntas> Nivel2_3;
    public List<OBRATOR_RTA3_Preguntas> Nivel2_4;
    public List<OBRATOR_RTA3_Preguntas> Nivel2_5;
    [Space]
    public List<OBRATOR_RTA3_Preguntas> Nivel3_1;
    public List<OBRATOR_RTA3_Preguntas> Nivel3_2;
    public List<OBRATOR_RTA3_Preguntas> Nivel3_3;
    public List<OBRATOR_RTA3_Preguntas> Nivel3_4;
    public List<OBRATOR_RTA3_Preguntas> Nivel3_5;
    [Space]
    public List<OBRATOR_RTA3_Preguntas> Pr_Preguntas;
    public OBRATOR_RTA3_Preguntas Pr_PreguntaAct;
    /// <summary>
    /// Destroys the shared object holding the level choice, then loads the menu scene.
    /// </summary>
    public void GoMenu()
    {
        Destroy(GGM.gameObject);
        Scene.changeSceneString("OBRATOR_RTA3_Menu");
    }
    void Start()
    {
        // An object with this tag carrying OBRATOR_RTA3_GMGeneral must exist when this starts, or
        // the lookup fails.
        GGM = GameObject.FindGameObjectWithTag("Game/GM/General").GetComponent<OBRATOR_RTA3_GMGeneral>();
        I_NivelAct = GGM.I_Nivel;
        
        I_JugadaAct = 0;
        Scene = GetComponent<ChangeScene>();
        G_Continue.SetActive(false);
        G_EndLevel.SetActive(false);
        An_Corr.gameObject.SetActive(false);
        An_InCorr.gameObject.SetActive(false);
        An_IntentaloDeNuevo.gameObject.SetActive(false);
        An_LevelNoSup.gameObject.SetActive(false);
        An_LevelSup.gameObject.SetActive(false);
        
        // Example: GGM.I_Nivel 0 becomes level 1 here, showing background 0 and drawing from the
        // Nivel1 lists.
        ConfigNivel();//Cargo la info del nivel  
    }
    /// <summary>
    /// Shows the loading overlay for two seconds of scaled time; each call runs its own timer and
    /// hides the overlay when it ends.
    /// </summary>
    IEnumerator SuperMegaCargaReal()
    {
        G_Carga.SetActive(true);
        yield return new WaitForSeconds(2);
        G_Carga.SetActive(false);
    }
    private void ConfigNivel()//Controlo el fondo de cada nivel dependiendo de en que parte esta
    {
        // Must come before configPregunta, since SelectPregunta switches on the new level value.
        I_NivelAct ++;
        StartCoroutine(SuperMegaCargaReal());
        configPregunta();
        foreach (GameObject G in G_Fondos)
        {
            G.SetActive(false);
        }
        G_Fondos[I_NivelAct-1].SetActive(true);
        int i = 0;
        // Every star goes back to the empty sprite at the start of each level.
        foreach (Image S in Im_StarVacios)
        {
            i ++;
            Debug.Log("Pintar estrella " + i +" vacia");
            S.overrideSprite = Sp_EstarVacio;
        }
    }
    /// <summary>
    /// Copies L1 into L2, so the second argument is the destination.
    /// </summary>
    private void CopyList(List<int> L1, List<int> L2)//Copiar una lista en otra
    {
        L2.Clear();
        for (int i = 0; i < L1.Count; i++)
        {
            L2.Add(L1[i]);
        }
    }
    /// <summary>
    /// Unlike CopyList, the first argument is the destination and the second the source; the copy
    /// holds the same question objects, not duplicates.
    /// </summary>
    private void CopyListP(List<OBRATOR_RTA3_Preguntas> L2, List<OBRATOR_RTA3_Preguntas> L1)//Copiar una lista en otra
    {
        L2.Clear();
        for (int i = 0; i < L1.Count; i++)
        {
            L2.Add(L1[i]);
        }
    }
    private void SelectPregunta()//Seleccionar la pregunta y colocar la que es en la pregunta 1
    {
        // Level 1 to 3 and turn 1 to 5 pick one of fifteen lists; any other pair leaves
        // Pr_Preguntas as it was.
        switch (I_NivelAct)
        {
            case 1:
                switch (I_JugadaAct)
                {
                    case 1:
                        CopyListP(Pr_Preguntas, Nivel1_1);
                        break;
                    case 2:
                        CopyListP(Pr_Preguntas, Nivel1_2);
                        break;
                    case 3:
                        CopyListP(Pr_Preguntas, Nivel1_3);
                        break;
                    case 4:
                        CopyListP(Pr_Preguntas, Nivel1_4);
                        break;
                    case 5:
                        CopyListP(Pr_Preguntas, Nivel1_5);
                        break;
                }
                break;
            case 2:
                switch (I_JugadaAct)
                {
                    case 1:
                        CopyListP(Pr_Preguntas, Nivel2_1);
                        break;
                    case 2:
                        CopyListP(Pr_Preguntas, Nivel2_2);
                        break;
                    case 3:
                        CopyListP(Pr_Preguntas, Nivel2_3);
                        break;
                    case 4:
                        CopyListP(Pr_Preguntas, Nivel2_4);
                        break;
                    case 5:
                        CopyListP(Pr_Preguntas, Nivel2_5);
                        break;
                }
                break;
            case 3:
                switch (I_JugadaAct)
                {
                    case 1:
                        CopyListP(Pr_Preguntas, Nivel3_1);
                        break;
                    case 2:
                        CopyListP(Pr_Preguntas, Nivel3_2);
                        break;
                    case 3:
                        CopyListP(Pr_Preguntas, Nivel3_3);
                        break;
                    case 4:
                        CopyListP(Pr_Preguntas, Nivel3_4);
                        break;
                    case 5:
                        CopyListP(Pr_Preguntas, Nivel3_5);
                        break;
                }
                break;
        }
        // Integer Random.Range excludes the upper bound, so the index is 0 to Count-1; the chosen
        // list must hold at least one question.
        int I = UnityEngine.Random.Range(0, Pr_Preguntas.Count);
        Pr_PreguntaAct = Pr_Preguntas[I];
        Pr_Preguntas.Remove(Pr_Preguntas[I]);
    }
    /// <summary>
    /// Prepares a retry of the same question: clears the answer list to four zeros, returns labels,
    /// clears line slots and shows the first line, without picking a new question.
    /// </summary>
    private void ResetPregunta()
    {
        I_OrdenRespuestas.Clear();
        for (int i = 0; i < 4; i++)
        {
            I_OrdenRespuestas.Add(0);
        }
        foreach (OBRATOR_RTA3_Etiquetas E in E_Fracciones)
        {
            E.BackToOrigin();
        }
        for (int i = 0; i < I_OrdenRespuestas.Count; i++)
        {
            I_OrdenRespuestas[i] = 0;
        }
        I_GradAct = 0;
        ResetRecta();
        G_Rectas1[0].SetActive(true);
        
        
    }
    /// <summary>
    /// Each line's first child holds the answer slots; every slot must carry
    /// OBRATOR_RTA3_EspacioRes, and clearing both references empties it before the line is hidden.
    /// </summary>
    private void ResetRecta()
    {
        foreach (GameObject G in G_Rectas1)
        {
            for (int j = 0; j < G.transform.GetChild(0).childCount; j++)
            {
                OBRATOR_RTA3_EspacioRes SR = G.transform.GetChild(0).GetChild(j).GetComponent<OBRATOR_RTA3_EspacioRes>();
                SR.G_EtiquetaAct = null;
                SR.OtroEsp = null;
            }
            G.SetActive(false);
        }
    }
    /// <summary>
    /// Maps graduation values to buttons: 1 to 6 use indices 0 to 5, 8 uses 6 and 10 uses 7.
    /// Example: {2, 5, 10} shows buttons 1, 4 and 7; values such as 7 show nothing.
    /// </summary>
    private void ConfigGraduaciones()
    {
        foreach (GameObject G in G_Graduaciones)
        {
            G.SetActive(false);
        }
        if (Pr_PreguntaAct.I_Graduaciones.Contains(1))
        {
            G_Graduaciones[0].SetActive(true);
        }
        if (Pr_PreguntaAct.I_Graduaciones.Contains(2))
        {
            G_Graduaciones[1].SetActive(true);
        }
        if (Pr_PreguntaAct.I_Graduaciones.Contains(3))
        {
            G_Graduaciones[2].SetActive(true);
        }
        if (Pr_PreguntaAct.I_Graduaciones.Contains(4))
        {
            G_Graduaciones[3].SetActive(true);
        }
        if (Pr_PreguntaAct.I_Graduaciones.Contains(5))
        {
            G_Graduaciones[4].SetActive(true);
        }
        if (Pr_PreguntaAct.I_Graduaciones.Contains(6))
        {
            G_Graduaciones[5].SetActive(true);
        }
        if (Pr_PreguntaAct.I_Graduaciones.Contains(8))
        {
            G_Graduaciones[6].SetActive(true);
        }
        if (Pr_PreguntaAct.I_Graduaciones.Contains(10))
        {
            G_Graduaciones[7].SetActive(true);
        }
    }
    private void configPregunta()//Selecciono y coloco todo lo necesario para hacer la pregunta
    {
        ResetRecta();
        ResetFraccionesYGrad();
        I_Etapa = 0;
        // The turn is advanced before SelectPregunta because the pick depends on it, and
        // ConfigGraduaciones must follow the pick because it reads Pr_PreguntaAct.
        I_JugadaAct ++;
        I_ultimaRectAct = 0;
        SelectPregunta();
        ConfigGraduaciones();
        // Reset lista para posterior elección respuesta
        I_OrdenRespuestas.Clear();
        for (int i = 0; i < 4; i++)
        {
            I_OrdenRespuestas.Add(0);
        }
        // Reset Rectas numéricas
        foreach (GameObject G in G_Rectas1)
        {
            G.SetActive(false);
        }
        G_Rectas1[0].SetActive(true);
        foreach (GameObject G in G_Rectas2)
        {
            G.SetActive(false);
        }
        foreach (OBRATOR_RTA3_EtiquetasInfo E in NumYDenInfo)
        {
            E.gameObject.SetActive(false);
        }
        foreach (OBRATOR_RTA3_Etiquetas E in E_Fracciones)
        {
            E.BackToOrigin();
        }
        // Colocando textos de manera consecutiva en fracciones
        for (int i = 0; i < Pr_PreguntaAct.F_Fracciones.Count; i++)
        {
            NumYDenInfo[i].gameObject.SetActive(true);
            NumYDenInfo[i].Tx_Numerador.text = Pr_PreguntaAct.F_Fracciones[i].Num.ToString();
            NumYDenInfo[i].Tx_Denominador.text = Pr_PreguntaAct.F_Fracciones[i].Den.ToString();
        }
    }
    public void Graduacion(int I)//llamada despues de usar un boton de graduacion
    {
        I_OrdenRespuestas.Clear();//Por si acaso
        // The list gets I*3+1 zeros, e.g. 7 for I = 2 and 1 for I = 0; CompareList only succeeds
        // when this length equals the stored I_OrdenCorr length.
        int i =  I*3+1;
        Debug.Log(i);
        for (int j = 0; j < (i); j++)
        {
            I_OrdenRespuestas.Add(0);
        }
    }
    public void ActivarRecta(GameObject R)//llamada despues de darle a un boton de graduacion
    {
        foreach (OBRATOR_RTA3_Etiquetas E in E_Fracciones)
        {
            E.BackToOrigin();
        }//por si acaso 
        foreach (GameObject G in G_Rectas1)
        {
            G.SetActive(false);
        }
        // The line object's name must be an integer string, or int.Parse throws; that number is
        // compared with I_GradCorr in Responder.
        I_GradAct = int.Parse(R.transform.name);//Guardar la graduacion para los distintos calculos
        I_ultimaRectAct = G_Rectas1.IndexOf(R);//guardar la posición de la recta
        R.SetActive(true);//Activar la recta que es
    }
    public void Responder()
    {
        // Continue, NextLevel and RepeatLevel clear the flag again; until then repeated presses do
        // nothing.
        if(B_Responder)//solo se responde una vez
        {
            return;
        }
        B_Responder = true;
        // Both stages run the same check; they differ only in how RespuestaIncorrecta reacts to
        // I_Etapa. Any other stage starts nothing and leaves the flag set.
        switch (I_Etapa)
        {
            case 0:
                // Correct needs the graduation listed in I_GradCorr and the order list equal to
                // I_PosCorr[0], or to I_PosCorr[1] when exactly two orders are stored; I_PosCorr
                // must not be empty.
                if (Pr_PreguntaAct.I_GradCorr.Contains(I_GradAct))//Comparar si la graduacion es la correcta
                {
                    if (CompareList(I_OrdenRespuestas, Pr_PreguntaAct.I_PosCorr[0].I_OrdenCorr))//comparar la lista para ver que esta correcto
                    {
                        Debug.Log("RespuestaCorrecta");
                        StartCoroutine(RespuestaCorrecta());
                    }
                    else//si hay otra respuesta de posiciones
                    {
                        if (Pr_PreguntaAct.I_PosCorr.Count == 2)
                        {
                            if (CompareList(I_OrdenRespuestas, Pr_PreguntaAct.I_PosCorr[1].I_OrdenCorr))
                            {
                                Debug.Log("RespuestaCorrecta");
                                StartCoroutine(RespuestaCorrecta());
                            }
                            else
                            {
                                Debug.Log("Respuesta InCorrecta");
                                StartCoroutine(RespuestaIncorrecta());
                            }
                        }
                        else
                        {
                            Debug.Log("Respuesta InCorrecta");
                            StartCoroutine(RespuestaIncorrecta());
                        }
                    }
                    
                }
                else
                {
                    Debug.Log("Respuesta InCorrecta");
                    StartCoroutine(RespuestaIncorrecta());
                }
                break;
            case 1:
                if (Pr_PreguntaAct.I_GradCorr.Contains(I_GradAct))//Comparar si la graduacion es la correcta
                {
                    if (CompareList(I_OrdenRespuestas, Pr_PreguntaAct.I_PosCorr[0].I_OrdenCorr))//comparar la lista para ver que esta correcto
                    {
                        Debug.Log("RespuestaCorrecta");
                        StartCoroutine(RespuestaCorrecta());
                    }
                    else//si hay otra respuesta de posiciones
                    {
                        if (Pr_PreguntaAct.I_PosCorr.Count == 2)
                        {
                            if (CompareList(I_OrdenRespuestas, Pr_PreguntaAct.I_PosCorr[1].I_OrdenCorr))
                            {
                                Debug.Log("RespuestaCorrecta");
                                StartCoroutine(RespuestaCorrecta());
                            }
                            else
                            {
                                Debug.Log("Respuesta InCorrecta");
                                StartCoroutine(RespuestaIncorrecta());
                            }
                        }
                        else
                        {
                            Debug.Log("Respuesta InCorrecta");
                            StartCoroutine(RespuestaIncorrecta());
                        }
                    }
                }
                else
                {
                    Debug.Log("Respuesta InCorrecta");
                    StartCoroutine(RespuestaIncorrecta());
                }
                break;
        }
    }
    private void ResetFraccionesYGrad()//Resetando todo
    {
        foreach (GameObject G in G_Graduaciones)
        {
            G.GetComponent<Button>().interactable = true;
        }//Reactivando los botones de graduaciones 
        foreach (OBRATOR_RTA3_Etiquetas E in E_Fracciones)
        {
            E.BackToOrigin();
        }//Devolviendo las fracciones a su padre
    }
    /// <summary>
    /// Returns false for a null stored list or different lengths; otherwise counts matching
    /// positions. Example: [1,0,2] against [1,0,2] gives 3 matches of 3, so true.
    /// </summary>
    private bool CompareList(List<int> LI1, List<int> LI2)//comparar si la lista del jugador es igual al de la lista que esta programada
    {
        if(LI2 != null)
        {
            if(LI1.Count == LI2.Count)
            {
                int i = 0;
                for (int o = 0; o < LI1.Count; o++)
                {
                    if (LI1[o] == LI2[o])
                    {
                        i++;
                    }
                }
                Debug.Log(i);
                if(i == LI1.Count)
                {
                    Debug.Log("True");
                    return true;
                }
                else
                {
                    Debug.Log("false");
                    return false;
                }

            }
            else
            {
                return false;
            }
        }
        else
        {
            Debug.Log("false");
            return false;
        }
    }
    public void Continue()//comprobar si es que respondio mal a la primera y ahora tiene que seguir o la siguiente pregunta
    {
        G_Continue.SetActive(false);
        // After a correct answer this moves straight to the next turn, whatever the stage.
        if(B_ContResp)
        {
            ResetFraccionesYGrad();
            // A turn below 5 loads the next question; turn 5 runs the end check instead and leaves
            // B_Responder set, so answering stays blocked until NextLevel or RepeatLevel.
            if (I_JugadaAct < 5)
            {
                configPregunta();
                B_Responder = false;
            }
            else
            {
                if (I_JugadaAct == 5)
                {
                    StartCoroutine(LevelEndCheck());
                }
            }
        }
        else
        {
            Debug.Log(I_Etapa);
            
            switch (I_Etapa)
            {
                // A first miss keeps the same question and allows one more attempt at stage 1.
                case 0:
                    ResetFraccionesYGrad();
                    B_Responder = false;
                    ResetPregunta();
                    I_Etapa ++;
                    break;
                case 1:
                    ResetFraccionesYGrad();
                    if (I_JugadaAct < 5)
                    {
                        configPregunta();
                        B_Responder = false;
                    }
                    else
                    {
                        if(I_JugadaAct == 5)
                        {
                            StartCoroutine(LevelEndCheck());
                        }
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Marks the star, counts the hit, then after 2.5 seconds shows Continue with B_ContResp true
    /// so the next press advances.
    /// </summary>
    IEnumerator RespuestaCorrecta()
    {
        Debug.Log("PlaceHolder de respuesta Correcta");
        An_Corr.gameObject.SetActive(true);
        An_Corr.Play("Corr");
        StarUpdate(true);
        I_PregCorrectas ++;
        yield return new WaitForSeconds(2.5f);
        An_Corr.gameObject.SetActive(false);
        B_ContResp = true;
        G_Continue.SetActive(true);
    }
    /// <summary>
    /// A stage 0 miss shows the retry animation without touching stars or the count; a stage 1 miss
    /// marks the star as wrong. Both leave B_ContResp false so Continue branches on the stage.
    /// </summary>
    IEnumerator RespuestaIncorrecta()
    {
        Debug.Log("PlaceHolder de respuesta Incorrecta");
        switch (I_Etapa)
        {
            case 0:
                //animación de ¡inténtalo de nuevo!
                An_IntentaloDeNuevo.gameObject.SetActive(true);
                An_IntentaloDeNuevo.Play("InCOrr");
                yield return new WaitForSeconds(2.5f);
                An_IntentaloDeNuevo.gameObject.SetActive(false);
                B_ContResp = false;
                G_Continue.SetActive(true);
                
                break;
            case 1:
                An_InCorr.gameObject.SetActive(true);
                An_InCorr.Play("InCOrr");
                StarUpdate(false);
                yield return new WaitForSeconds(2.5f);
                An_InCorr.gameObject.SetActive(false);
                B_ContResp = false;
                G_Continue.SetActive(true);
                
                break;
        }
    }
    /// <summary>
    /// Turn 1 paints star 0, so Im_StarVacios needs at least five entries.
    /// </summary>
    private void StarUpdate(bool B)
    {
        if(B)
        {
            Im_StarVacios[I_JugadaAct-1].overrideSprite = Sp_EstarBien;
        }
        else
        {
            Im_StarVacios[I_JugadaAct-1].overrideSprite = Sp_EstarMal;
        }
    }
    IEnumerator LevelEndCheck()
    {
        Debug.Log("Level End Check");
        // Example: 3 of 5 correct passes; 2 shows the repeat option.
        if (I_PregCorrectas >= 3)//si acierta 3 o mas podra pasar al siguiente nivel
        {
            Debug.Log("Level Sup");
            An_LevelSup.gameObject.SetActive(true);
            An_LevelSup.Play("LSup");
            yield return new WaitForSeconds(2.5f);
            An_LevelSup.gameObject.SetActive(false);
            G_EndLevel.SetActive(true);
            // The next-level button appears only for levels 1 and 2.
            if(I_NivelAct < 3)
            {
                G_NextLevel.SetActive(true);
            }
            else
            {
                G_NextLevel.SetActive(false);
            }
            G_RepeatLevel.SetActive(false);
        }
        else//si no, no podra pasar al otro nivel y se quedara aqui
        {
            Debug.Log("Level No Sup");
            An_LevelNoSup.gameObject.SetActive(true);
            An_LevelNoSup.Play("InCOrr");
            yield return new WaitForSeconds(2.5f);
            An_LevelNoSup.gameObject.SetActive(false);
            G_EndLevel.SetActive(true);
            G_NextLevel.SetActive(false);
            G_RepeatLevel.SetActive(true);
        }
    }
    public void NextLevel()//si es que llega a los tres niveles 
    {
        ResetFraccionesYGrad();
        ResetRecta();
        StartCoroutine(SuperMegaCargaReal());
        I_JugadaAct = 0;
        I_PregCorrectas = 0;
        I_Etapa = 0;
        B_Responder = false;
        // ConfigNivel raises the level, and RepeatLevel then lowers it and calls ConfigNivel
        // again. Example from level 1: 2, then 1, then 2, ending at level 2, turn 1, with a
        // question drawn from Nivel2_1.
        ConfigNivel();
        G_EndLevel.SetActive(false);
        RepeatLevel();
    }
    public void RepeatLevel()//repetir el nivel si no ha pasado al siguiente
    {
        ResetFraccionesYGrad();
        ResetRecta();
        StartCoroutine(SuperMegaCargaReal());
        // Compensates for the increment in ConfigNivel, so the same level reloads at turn 1.
        I_NivelAct -= 1;
        I_JugadaAct = 0;
        I_PregCorrectas = 0;
        B_Responder = false;
        I_Etapa = 0;
        ConfigNivel();
        G_EndLevel.SetActive(false);
    }
    /// <summary>
    /// Same steps as GoMenu.
    /// </summary>
    public void BackToMenu()//llamada despues de acabar un nivel
    {
        Destroy(GGM.gameObject);
        Scene.changeSceneString("OBRATOR_RTA3_Menu");
    }
}
