using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Two-dice horse race: index i of the 12-length arrays holds the count for sum i+1, so index 0 is
/// never used by two dice.
/// </summary>
public class MEDIA_MAS3_Dice : MonoBehaviour
{

    public MASCameraController MCC;//REFERENCIA A LA CAMARA
    private ChangeScene Scene;

    /// <summary>
    /// I_Results is capped at I_MaxSlots and moves horses; I_GrafResult is uncapped and drives the
    /// bar chart.
    /// </summary>
    public int[] I_Results = new int[12];//ARRAY PARA MANEJAR LOS RESULTADOS
    public int[] I_GrafResult = new int[12];//ARRAY PARA MANEJAR LOS RESULTADOS
    public Image[] Im_Results = new Image[12];//ARRAY PARA MANEJAR LOS RESULTADOS
    /// <summary>
    /// One row per game, 12 sums per row, filled when each of the three games ends.
    /// </summary>
    public int[,] resultadosTresPartidas = new int[3,12];
    
    private System.Random randDice = new System.Random();
    public int numberDice;
    public int I_RolledTimes;
    public float I_TotalHeightSprites;
    public float I_MaxHeightSprite;
    public float I_FullScreenHeight;
    public float I_NotFullScreenHeight;
    public int I_MaxSlots;
    public int I_ActResult;
    public int I_TotalRoll;
    public int I_Caballoescogido;
    public bool B_CheckWinner;
    public bool B_Rolling;
    public bool B_fullScreen;
    public List<GameObject> G_Dice1;
    public List<GameObject> G_Dice2;
    public float I_TimeDice;
    public List<GameObject> G_ThrowButtons;
    public SlotsCaballos[] G_FilasCaballos = new SlotsCaballos[11];
    public GameObject G_Ganador;
    public List<GameObject> G_CaballosWinMensaje;
    public List<GameObject> G_Caballos;
    public GameObject G_SeleccionCaballo;
    public GameObject panelGestionClase;
    public List<GameObject> G_FlechasSelec;
    public TMP_Text Tx_TotalRoll;
    public TMP_Text TX_HighValue;
    public TMP_Text Tx_ActResult;
    public TMP_Text txt_mensajeCaballoGanador;
    public int partidasRealizadas;
    private bool tresPartidasJugadas;
    public GameObject btnJugarOtraPartida;
    public GameObject[] tablerosTresPartidas;
    public Sprite spriteFondo2;
    public Image imageFondoJuego;
    public GameObject cuadroCaballos01;
    public GameObject cuadroCaballos02;
    public Image caballosTablero1;
    public GameObject txtFrecuencia1;
    public GameObject txtFrecuencia2;
    public GameObject btnGestionClase02;

    [Range(1, 10)]
    public int newTimeScale = 1;

    void Start()
    {

        for(int i = 0; i < 3; i++){
            string data = "";
            for(int j = 0; j < 12; j++){
                data = data + " " + resultadosTresPartidas[i,j];
            }
            Debug.Log(data);
        }

        Scene = GetComponent<ChangeScene>();//RECIBE EL SCRIPT PARA CAMBIAR DE ESCENA                 

        Tx_TotalRoll.text = "Se han lanzado los dados:\n0 veces en total";//SETEAMOS LOS TEXTOS DE
        TX_HighValue.text = "0";//CALCULO DE ALTURA PARA 
        Tx_ActResult.text = ""; //EL GRÁFICO DE BARRAS
        
        G_SeleccionCaballo.SetActive(true);//SELECCIONA EL CAB. QUE TIENE QUE APOSTAR

        foreach (GameObject G in G_Dice1)//DESACTIVA TODOS LOS DADOS (están secuencialmente)
        {
            G.SetActive(false);
        }
        foreach (GameObject G in G_Dice2)//AMBOS DADOS
        {
            G.SetActive(false);
        }

        foreach (GameObject G in G_FlechasSelec)//DESACTIVA TODAS LAS FLECHAS AL INCIO
        {
            G.SetActive(false);
        }

        foreach (GameObject G in G_ThrowButtons)//DESACTIVA TODOS LOS BOTONES DE LANZAR (6, 10, 100 Y 1000)
        {
            G.SetActive(false);
        }

        G_Ganador.SetActive(false);//DESACTIVA ES MENS.DE CAB. GANADOR
        

        foreach (GameObject G in G_CaballosWinMensaje)//DESACTIVA TODOS LOS MENSAJES DE CABALLO GANADOR
        {
            G.SetActive(false);
        }
        
        foreach (GameObject G in G_FlechasSelec)//DESACTIVA TODAS LAS FLECHAS
        {
            G.SetActive(false);
        }
    }

    private void Update() {
        // Applied every frame, so the Inspector value overrides any other change to
        // Time.timeScale.
        Time.timeScale = newTimeScale;
        if (B_fullScreen != MCC.Fullscreen)//PARA CAMBIAR LA CALCULACION DE ALTURA DEPENDIENDO SI ESTA
        {                                  //EN FULLSCREEN O NO CASI QUE COMO UN GETTER
            B_fullScreen = MCC.Fullscreen; //SETEA LA VARIABLE PARA LA SIG VEZ QUE PASE ESTA
                                           //FUNCIÓN
            if (MCC.Fullscreen)
            {
                I_MaxHeightSprite = I_FullScreenHeight;          //MANDA A CALCULAR LA ALTURA SI
                CalculateHight();                                //TRUE
            }
            else if (!MCC.Fullscreen)
            {
                I_MaxHeightSprite = I_NotFullScreenHeight;
                CalculateHight();
            }
        }
    }

    public void GoMenu()//RECARGA EL MENÚ
    {
        Scene.changeSceneString("MEDIA_MAS3_Menu");
    }

    public void SelectCaballos(int I)//SELECCIONA EL NUMERO DE CABALLO EN LA APUESTA
    {
        I_Caballoescogido = I;
        G_SeleccionCaballo.SetActive(false);
        G_FlechasSelec[I].SetActive(true);
        
    }

    void CaballoGanador(int C)//ASIGNA EL CABALLO GANADOR
    {
        G_Ganador.SetActive(true);
        G_CaballosWinMensaje[C].SetActive(true);
    }

    public void TimesToRoll(int i)//ASIGNAR EL VALOR DE VECES QUE SE ROLLA
    {
        I_RolledTimes = i;
    }

    public void RollDice()//ROLLAR DADO
    {
        StartCoroutine(RollDiceCr());

    }

    IEnumerator RollDiceCr()//INTERACCION PARA ROLLAR DADOS EN PANTALLA Y OTRAS COSAS
    {
        // Ignores clicks while a roll is in progress or before a roll count is chosen.
        if (I_RolledTimes != 0 && !B_Rolling)//VERIFICAR SI YO NO ROLLE YA UNO (PARA ENTENDER ESTE IF HAY QUE VER LA ESCENA)
        {
            B_Rolling = true;//ROLLEANDO

            int roll = I_RolledTimes;//SELECCIONAMOS CUANTAS VECES SE TIENE QUE ROLEAR
            int counter = numberDice;

            // Shows the final total up front; the loop then raises I_TotalRoll to that same
            // number.
            Tx_TotalRoll.text = "Se han lanzado los dados: \n" + (I_TotalRoll + I_RolledTimes).ToString() + " veces en total"; //PONEMOS QUE SE ROLLARON 
                                                                                                                                //BLA BLA BLA VECES
            while (roll > 0)//ROLLEAR
            {
                I_TotalRoll++;//ANADIMOS LAS VECES QUE SE ROLLA
                //SE ROLLA DE 2 DADOS
                while (counter > 0)
                {
                    // Next's upper bound is exclusive, giving 1 to 6.
                    int ActDice = randDice.Next(1, 7); //AQUI SE SELECCIONA EL BALOR DEL DADO, ENTRE 1 Y 6
                    // Dice sprites are shown only for single rolls; bulk rolls only count.
                    if (counter == 2 && I_RolledTimes == 1)//ACTIVAR EL DADO CORRESPONDIENTE POR VALOR SELECCIONADO
                    {                                                   //ESTO PARA MOSTRAR LO QUE SALE EN LA
                        G_Dice1[ActDice - 1].SetActive(true);             //PANTALLA
                        StartCoroutine(DelayDeactive(G_Dice1[ActDice - 1], I_TimeDice));
                    }
                    if (counter == 1 && I_RolledTimes == 1)
                    {
                        G_Dice2[ActDice - 1].SetActive(true);
                        StartCoroutine(DelayDeactive(G_Dice2[ActDice - 1], I_TimeDice));
                    }
                    //AGREGAR RESULTADOS
                    if (I_ActResult != 0)//SUMAR LOS RESULTADOS DE LOS DOS DADOS
                    {
                        I_ActResult += ActDice;
                        // Once any sum hits I_MaxSlots no further sum advances, freezing the race
                        // on the winner.
                        if (I_Results[I_ActResult - 1] < I_MaxSlots && !ArrayContains(I_Results, I_MaxSlots))//SUMAR EL RESULTADO A LOS RESULTADOS FINALES SI YO NO HE LLEGADO AL MAXIMO
                        {
                            I_Results[I_ActResult - 1]++;
                        }
                        I_GrafResult[I_ActResult - 1]++;//SUMAR EL RESULTADO PARA EVALUAR ALTURA EN GRAFICO
                    }
                    if (I_ActResult == 0)//ASIGNAR RESULTADOS
                    {
                        I_ActResult = ActDice;
                    }
                    counter--;//SACAR CONTADOR PARA VER SI YO TIENE QUE SEGUIR ROLLEANDO
                }
                //MOSTRAR RESULTADOS
                if (I_RolledTimes == 1)
                {
                    StartCoroutine(DelayTextResult(I_ActResult));//MOSTRAR EL RESULTADO EN TEXTO
                }
                I_ActResult = 0;//RESETEAR EL ACTRESULT (RESULTADO TOTAL DE LOS DOS DADOS)
                counter = numberDice;//RESETEAR EL VALOR DE LOS DADOS SELECCIONADOS
                roll--;//RESETEAR EL VALOR DE VECES A ROLLEAR MAS Q HAS ROLLEADO
                if (I_RolledTimes == 1)//UN SEGUNDO PARA ROLLAR CON EL 1
                {
                    yield return new WaitForSeconds(.4f);//DESPUES DE 0.4 DE ROLLEAR CALCULMOS LA ALTURA
                    Caballos();                          //MOVEMOS EL CABALLO DEPENDIENDO DEL VALOR Y
                    CalculateHight();                    //CALCULAMOS ALTURA
                }
                else
                {
                    switch (I_RolledTimes)//CALCULO EN DISTINTOS TIEMPO POR QUE CADA VALOR TIENE DISTINTO TIEMPO DE AL 
                    {                     //TIEMPO QUE DEMORA EN ROLLAR Y OTRAS COSAS                     
                        case 10:
                            yield return new WaitForSeconds(.1f);
                            Caballos();
                            CalculateHight();
                            break;
                        case 100:
                            yield return new WaitForSeconds(.02f);
                            Caballos();
                            CalculateHight();
                            break;
                        case 1000:
                            yield return new WaitForSeconds(0f);
                            Caballos();
                            CalculateHight();
                            break;

                    }
                }
                if (I_RolledTimes == 1)//AL ROLLAR EN 1 MAS TIEMPO PARA VER SI SE ACABO EL JUEGO Y HAY GANADOR
                {
                    yield return new WaitForSeconds(I_TimeDice);
                    B_Rolling = false;
                    StartCoroutine(CheckWinner());
                }
                else
                {
                    // Only rolls above 50 reset the track when a horse finishes, so bulk runs keep
                    // racing.
                    if (I_RolledTimes > 50)
                    {
                        for (int i = 0; i < I_Results.Length; i++)
                        {
                            if (I_Results[i] == I_MaxSlots)
                            {
                                ResetValuesLanzamientosGrandes();
                                break;
                            }
                        }//AGREGADO PARA RESETEAR SI SE PASA EN LANZAMIENTOS GRANDES
                    }
                    if (roll == 0)
                    {
                        B_Rolling = false;
                        // Winner checks happen only for small batches, so 100 and 1000 runs never
                        // end a game.
                        if (I_RolledTimes < 20)
                        {
                            StartCoroutine(CheckWinner());
                        }
                    }

                }
            }
            //MOSTRAR EL NUMERO DE LANZAMIENTOS TOTAL DESPUES DE UNO ANTERIORMENTE X
            Tx_TotalRoll.text = "Se han lanzado los dados: \n" + I_TotalRoll.ToString() + " veces en total";
        }
    }

    IEnumerator CheckWinner()//CHECAR SI ALGUNO YA GANO
    {
        for (int i = 0; i < I_Results.Length; i++)
        {
            // B_CheckWinner makes only the first full sum become the winner.
            if (I_Results[i] == I_MaxSlots && !B_CheckWinner)
            {
                B_CheckWinner = true;//SI GANO VER SI ES EL CABALLO Q SE APOSTO
                if (I_RolledTimes == 1)
                {
                    yield return new WaitForSeconds(.5f);
                    StartCoroutine(SelectGanador(i));//SI SI ACTIVAR LA PANTALLA DE WIN
                }
                else
                {
                    yield return new WaitForSeconds(.6f);
                    StartCoroutine(SelectGanador(i));//SI SI ACTIVAR LA PANTALLA DE WIN
                }
            }
        }
    }

    IEnumerator DelayTextResult(int I)//DELAY PARA MOSTRAR EL RESULTADO ACTUAL, LA SUMA, SOLO CUANDO ES 1
    {
        yield return new WaitForSeconds(.4f);
        Tx_ActResult.text = I.ToString();
    }


    void CalculateHight()//CALCULAR Y MODIFICAR SCALE DE LAS BARRAS
    {
        for (int i = 0; i < I_Results.Length; i++)
        {
            Im_Results[i].rectTransform.sizeDelta = new Vector2(Im_Results[i].rectTransform.sizeDelta.x, HeightAlgotithm(i));//*AQUI MODIFICO EL SCALE DEPENDIENDO DE LA ALTURA ARROJADA
            CambiarValorGraficoDeBarra();
        }
    }

    private void CambiarValorGraficoDeBarra()
    {
        for (int i = 0; i < I_GrafResult.Length; i++)
        {
            TextMeshProUGUI Texts = Im_Results[i].transform.GetChild(0).GetComponent<TextMeshProUGUI>();

            if (I_GrafResult[i] == 0)
            {
                Texts.text = "";
            }
            else
            {
                Texts.text = I_GrafResult[i].ToString();
            }
        }
    }

    float HeightAlgotithm(int I)//CALCULAR LA ALTURA DE LA BARRA
    {
        // Scales the count to the total roll height, then by its share of the tallest bar; the
        // tallest bar gets its theoretical height capped at I_MaxHeightSprite.
        float HeigthTheoricU = I_TotalHeightSprites / I_TotalRoll * I_GrafResult[I];
        float HighValue = 0; //EL QUE EL MAYOR, EL QUE MARCA LA ALTURA MAXIMA COMO LA IMAGEN(346) vale 100
        float HighARealHigh = 0; //EL QUE EL MAYOR, EL QUE MARCA LA ALTURA MAXIMA COMO LA IMAGEN(346) vale 100

        float xPorcen;
        float HeightReal = 0;

        for (int i = 0; i < I_GrafResult.Length; i++)//ENCONTRAR EL VALOR ALTO EN EL GRAFICO
        {
            if (HighValue < I_GrafResult[i])
            {
                HighValue = I_GrafResult[i];
            }
        }

        for (int i = 0; i < I_GrafResult.Length; i++)//ENCONTRAR EL VALOR ALTO EN LOS RESULTADOS
        {
            if (HighARealHigh < I_Results[i])
            {
                HighARealHigh = I_Results[i];
            }
        }

        TX_HighValue.text = HighValue.ToString();// MOSTRAR VALOR ALTO
        // HighValue of 0 makes this NaN on an empty chart.
        xPorcen = I_GrafResult[I] / HighValue;//AGRUPAR INFORMACION PARA LOS SIG PASOS

        if (HeigthTheoricU > I_MaxHeightSprite)//SI EL SPRITE SE SALE DE LA PANTALLA ENTONCES HACER COSAS
        {
            HeightReal = I_MaxHeightSprite * xPorcen;
        }
        else if (HeigthTheoricU <= I_MaxHeightSprite)//SI SE QUEDA DENTRO ENTONCES SOLO HACER CALCULOS
        {
            HeightReal = (HeigthTheoricU * xPorcen);
        }

        // Index 0 is skipped because horse i-1 stands for sum i+1; slot I_Results[I] must exist,
        // so G_Slots needs I_MaxSlots+1 entries.
        if (HighARealHigh <= I_MaxSlots && I != 0 && !B_CheckWinner && I_Results[I] <= I_MaxSlots)//SI NO HE LLEGADO AL MAXIMO Y APENAS VOY IGUAL O ABAJO
        {                                                                                          //SUBIR CABALLO
            G_Caballos[I - 1].transform.SetParent(G_FilasCaballos[I - 1].G_Slots[I_Results[I]].transform);
        }
        return HeightReal;
    }

    void ResetValuesLanzamientosGrandes()
    {                                                   
        for (int i = 0; i < I_Results.Length; i++)      
        {                                               //RESETEAR VALORES CUANDO HAY LANZAMIENTOS GRANDES
            I_Results[i] = 0;
        }

        for(int i = 0; i < G_Caballos.Count; i++)
        {
            G_Caballos[i].transform.SetParent(G_FilasCaballos[i].G_Slots[0].transform);
        }

    }

    public void ResetTotalLanzamientos()
    {                                                   
        I_TotalRoll = 0;                                
        I_RolledTimes = 0;                              

        Tx_TotalRoll.text = "Se han lanzado los dados: \n" + (I_TotalRoll + I_RolledTimes).ToString() + " veces en total";//RESETEAR TEXTO POR CANTIDAD 
        TX_HighValue.text = "0";                                                                                            //DE VECES ROLEADA TOTAL

        for (int i = 0; i < I_Results.Length; i++)      
        {
            I_Results[i] = 0;
            I_GrafResult[i] = 0;
        }

        for (int i = 0; i< G_Caballos.Count; i++)
        {
            G_Caballos[i].transform.SetParent(G_FilasCaballos[i].G_Slots[0].transform);
        }

        for (int i = 0; i < I_Results.Length; i++)      //RESETEAR ALTURA DE SPRITES
        {
            Im_Results[i].rectTransform.sizeDelta = new Vector2(0, 0);
        }
        CambiarValorGraficoDeBarra();
    }

    public void ResetValues()                           //RESETEAR VALUES DE ROLEO
    {
        B_CheckWinner = false;

        for (int i = 0; i < I_Results.Length; i++)      
        {
            I_Results[i] = 0;
        }

        for (int i = 0; i < G_Caballos.Count; i++)
        {
            G_Caballos[i].transform.SetParent(G_FilasCaballos[i].G_Slots[0].transform);
        }

        Tx_ActResult.text = "";

        G_SeleccionCaballo.SetActive(true);

        foreach (GameObject G in G_Dice1)
        {
            G.SetActive(false);
        }
        foreach (GameObject G in G_Dice2)
        {
            G.SetActive(false);
        }

        foreach (GameObject G in G_FlechasSelec)
        {
            G.SetActive(false);
        }

        G_Ganador.SetActive(false);
        foreach (GameObject G in G_CaballosWinMensaje)
        {
            G.SetActive(false);
        }
        foreach (GameObject G in G_FlechasSelec)
        {
            G.SetActive(false);



        }

    }

    private void Caballos()//MOVER CABALLOS
    {                    //QUE INGENIOSO
        for (int i = 0; i < I_Results.Length; i++)//REVISA LOS RESULTADOS
        {
            if (I_Results[i] <= I_MaxSlots && I_Results[i] != 0)//SI NO SE SALE PARA ARRIBA O ESTA EN CERO
            {
                // Reparenting to slot n moves the horse along row i-1.
                G_Caballos[i - 1].transform.SetParent(G_FilasCaballos[i - 1].G_Slots[I_Results[i]].transform);//SETEA EL PARENT PARA QUE TRANSICIONEN LOS CAB.
            }
        }
    }

    IEnumerator SelectGanador(int I)
    {
        yield return new WaitForSeconds(.5f);
        G_Ganador.SetActive(true);//AQUI ACTIVAR LA PANALLA DE GANADOR
        G_CaballosWinMensaje[I].SetActive(true);

        

        if (I == I_Caballoescogido)
        {
            txt_mensajeCaballoGanador.text = "¡Tu caballo ganó!";
        }
        else
        {
            // The displayed number is I+1, the dice sum for that index.
            txt_mensajeCaballoGanador.text = "Tu caballo perdió. El ganador fue el número " + (I+1).ToString() + ".";
        }

        yield return new WaitForSeconds(4);
        G_Ganador.SetActive(false);
        // Results are stored before ResetValues clears I_Results, and before the game counter
        // advances.
        AgregarResultadoAResultadosTresPartidas();
        ResetValues();
        AddPartidasRealizadas();
    }

    void AgregarResultadoAResultadosTresPartidas()
    {

        if (partidasRealizadas == 0)
        {
            
            for (int i = 0; i < 12; i++)
            {
                resultadosTresPartidas[0, i] = I_Results[i];   
            }
        }
        else if (partidasRealizadas == 1)
        {
            for (int i = 0; i < 12; i++)
            {
                resultadosTresPartidas[1, i] = I_Results[i];
            }
        }
        else if (partidasRealizadas == 2)
        {
            for (int i = 0; i < 12; i++)
            {
                resultadosTresPartidas[2, i] = I_Results[i];
            }
        }

    }
    

    void AddPartidasRealizadas()
    {

        for (int i = 0; i < 3; i++)
        {
            string data = "";
            for (int j = 0; j < 12; j++)
            {
                data = data + " " + resultadosTresPartidas[i, j];
            }
            Debug.Log(data);
        }


        partidasRealizadas += 1;
        // After the third game all throw buttons open; the summary screen and board swap happen
        // only once, on exactly 3.
        if(partidasRealizadas >= 3)
        {
            tresPartidasJugadas = true;

            ActivartodosLosBotonesDeLanzamiento();

            if(partidasRealizadas == 3)
            {                
                ResetTotalLanzamientos();
                StartCoroutine(SetearPantallaTresJugadasRealizadas());
                imageFondoJuego.overrideSprite = spriteFondo2;
                cuadroCaballos01.SetActive(false);
                cuadroCaballos02.SetActive(true);
                caballosTablero1.color = new Color(0,0,0,0);
                txtFrecuencia1.SetActive(false);
                txtFrecuencia2.SetActive(true);
                btnGestionClase02.SetActive(true);
            }
        }
        else
        {
            ResetTotalLanzamientos();
        }
    }

    void ActivartodosLosBotonesDeLanzamiento()
    {
        foreach (GameObject G in G_ThrowButtons)//ACTIVA TODOS LOS BOTONES DE LANZAR (6, 10, 100 Y 1000)
        {
            G.SetActive(true);
        }
    }

    IEnumerator SetearPantallaTresJugadasRealizadas()
    {
        yield return new WaitForSeconds(.1f);
        panelGestionClase.SetActive(true);
        btnJugarOtraPartida.SetActive(true);

        for (int i = 0; i < tablerosTresPartidas.Length; i++)
        {
            for (int j = 0; j < 12; j++)
            {
                // Moves each marker under the child whose index equals that sum's count, so counts
                // must not exceed the board's child slots.
                tablerosTresPartidas[i].transform.GetChild(0).GetChild(j).GetChild(0).GetChild(0)
                    .SetParent(tablerosTresPartidas[i].transform.GetChild(0).GetChild(j).
                    GetChild(resultadosTresPartidas[i, j]));
            }
        }
    }

    public void ApagarGestionClase()
    {
        panelGestionClase.SetActive(false);
    }

    IEnumerator DelayDeactive(GameObject G, float T)//DELAY DE LOS RESULTADOS DE LOS DADOS EN PANTALLA
    {
        yield return new WaitForSeconds(T);
        G.SetActive(false);
        Tx_ActResult.text = "";
    }

    IEnumerator DelayRoll()
    {
        if (I_RolledTimes == 1)
        {
            yield return new WaitForSeconds(I_TimeDice);
            B_Rolling = false;
        }
        else
        {
            yield return new WaitForSeconds(2);
            B_Rolling = false;
        }
    }

    bool ArrayContains(int[] I, int C)
    {
        bool B = false;
        for (int i = 0; i < I.Length; i++)
        {
            if (I[i] == C)
            {
                B = true;
            }
        }
        if(B == true)
        {
            return true;
        }
        return false;
    }
}

[Serializable]
public class SlotsCaballos
{
    public GameObject[] G_Slots;
}
