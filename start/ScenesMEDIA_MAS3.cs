using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// MEDIA_MAS3, the two dice horse race: its menu, the context animation, the race with its bar
/// chart and the class summary of three games, and the concluyamos animation.
/// </summary>
public static partial class Scenes
{
    // Slots of each horse's track, the states of the context and concluyamos animations.
    const int MEDIA_MAS3_Casillas = 6, MEDIA_MAS3_Contexto = 3, MEDIA_MAS3_Concluyamos = 2;

    static void MEDIA_MAS3(int clips)
    {
        Host.AddScene("MEDIA_MAS3_Menu", () => MEDIA_MAS3_Menu(clips));
        Host.AddScene("MEDIA_MAS3_Contexto", MEDIA_MAS3_AnimContexto);
        Host.AddScene("MEDIA_MAS3_Level", MEDIA_MAS3_Level);
        Host.AddScene("MEDIA_MAS3_Concluyamos", MEDIA_MAS3_AnimConcluyamos);
    }

    // The menu: the context, the race and the concluyamos, through ChangeScene.
    static void MEDIA_MAS3_Menu(int clips)
    {
        FirstScene("MEDIA_MAS3_Menu", clips);
        var escenas = new GameObject("SceneManager").AddComponent<ChangeScene>();
        Boton(null, "BtnContexto", escenas, "changeSceneString", "MEDIA_MAS3_Contexto");
        Boton(null, "BtnJugar", escenas, "changeSceneString", "MEDIA_MAS3_Level");
        Boton(null, "BtnConcluyamos", escenas, "changeSceneString", "MEDIA_MAS3_Concluyamos");
    }

    // The context: its animation stepped state by state, then the race.
    static void MEDIA_MAS3_AnimContexto()
    {
        ActivityScene("MEDIA_MAS3_Contexto");
        var gm = new GameObject("GMAnimContexto", typeof(ChangeScene)).AddComponent<MEDIA_MAS3_GMAnimContx>();
        Host.Set(gm, "G_LoadCanvas", new GameObject("CanvasCarga"));
        Host.Set(gm, "An_Contexto", new GameObject("AnimContexto", typeof(Animator)));
        gm.An_Contexto.Play("0");
        gm.I_MaxAnim = MEDIA_MAS3_Contexto;
        Boton(null, "BtnSiguiente", gm, "NextAnim");
        Boton(null, "BtnAnterior", gm, "PrevAnim");
        Boton(null, "BtnMenu", gm, "GoMenu");
    }

    // The concluyamos: its animation stepped state by state, the forward button locked at its end.
    static void MEDIA_MAS3_AnimConcluyamos()
    {
        ActivityScene("MEDIA_MAS3_Concluyamos");
        var concluyamos = new GameObject("Concluyamos").AddComponent<MEDIA_MAS3_Concluyamos>();
        Host.Set(concluyamos, "An_Contexto", new GameObject("AnimConcluyamos", typeof(Animator)));
        concluyamos.An_Contexto.Play("0");
        concluyamos.I_MaxAnim = MEDIA_MAS3_Concluyamos;
        Host.Set(concluyamos, "btn_adelantar", Boton(null, "BtnSiguiente", concluyamos, "NextAnim"));
        Boton(null, "BtnAnterior", concluyamos, "PrevAnim");
        Boton(null, "BtnReiniciar", concluyamos, "ResetAnimacion");
        Boton(null, "BtnMenu", new GameObject("SceneManager").AddComponent<ChangeScene>(), "changeSceneString", "MEDIA_MAS3_Menu");
    }

    // The race: a horse per sum from 2 to 12 on its track, the dice, the throw buttons, the bar
    // chart of the sums, the winner message and the class summary of three games.
    static void MEDIA_MAS3_Level()
    {
        var camara = ActivityScene("MEDIA_MAS3_Level");
        var dice = new GameObject("GameManager", typeof(ChangeScene)).AddComponent<MEDIA_MAS3_Dice>();
        Host.Set(dice, "MCC", camara.gameObject);
        dice.numberDice = 2;
        dice.I_MaxSlots = MEDIA_MAS3_Casillas;
        // The dice and their sum stay up 2.5 s, past the 2 s a command lets pass.
        dice.I_TimeDice = 2.5f;
        dice.I_TotalHeightSprites = dice.I_MaxHeightSprite = dice.I_FullScreenHeight = 346;
        dice.I_NotFullScreenHeight = 250;
        dice.Tx_TotalRoll = Texto(new GameObject("Textos"), "TxtTotalLanzamientos");
        dice.TX_HighValue = Texto(dice.Tx_TotalRoll.transform.parent.gameObject, "TxtValorMaximo");
        dice.Tx_ActResult = Texto(dice.Tx_TotalRoll.transform.parent.gameObject, "TxtResultado");
        Host.Set(dice, "imageFondoJuego", new GameObject("Fondo", typeof(Image)));
        dice.imageFondoJuego.sprite = Imagen("Hipódromo");
        dice.spriteFondo2 = Imagen("Hipódromo con gráfico de la clase");

        var grafico = new GameObject("Grafico");
        Host.Set(dice, "Im_Results", Enumerable.Range(1, 12).Select(i =>
        {
            var barra = Child(grafico, "Barra" + i, typeof(Image));
            Texto(barra, "TxtBarra" + i);
            return barra;
        }).ToArray());
        Host.Set(dice, "G_Dice1", Enumerable.Range(1, 6).Select(i => Cuadro(null, "Dado1Cara" + i, "Dado con " + i)).ToList());
        Host.Set(dice, "G_Dice2", Enumerable.Range(1, 6).Select(i => Cuadro(null, "Dado2Cara" + i, "Dado con " + i)).ToList());

        // The tracks: row s-2 for the horse of sum s, slot 0 its start; slot k of sum s stands at
        // (k, s) and lays out the horse it holds.
        dice.cuadroCaballos01 = new GameObject("CuadroCaballos");
        dice.cuadroCaballos02 = new GameObject("CuadroCaballosClase");
        dice.cuadroCaballos02.SetActive(false);
        Host.Set(dice, "caballosTablero1", Child(dice.cuadroCaballos01, "Caballos", typeof(Image)));
        dice.G_FilasCaballos = Enumerable.Range(2, 11).Select(s =>
        {
            var fila = Child(dice.caballosTablero1.gameObject, "Fila" + s);
            fila.transform.localPosition = new Vector3(0, s, 0);
            return new SlotsCaballos { G_Slots = Enumerable.Range(0, MEDIA_MAS3_Casillas + 1).Select(k =>
            {
                var casilla = Child(fila, "Fila" + s + "Casilla" + k, typeof(HorizontalLayoutGroup));
                casilla.transform.localPosition = new Vector3(k, 0, 0);
                return casilla;
            }).ToArray() };
        }).ToArray();
        Host.Set(dice, "G_Caballos", dice.G_FilasCaballos.Select((f, i) => Dibujo(f.G_Slots[0], "Caballo" + (i + 2), "Caballo " + (i + 2))).ToList());

        var seleccion = new GameObject("SeleccionCaballo");
        Host.Set(dice, "G_SeleccionCaballo", seleccion);
        for (int s = 2; s <= 12; s++)
        {
            Boton(seleccion, "BtnCaballo" + s, dice, "SelectCaballos", s - 1);
        }
        Host.Set(dice, "G_FlechasSelec", Enumerable.Range(1, 12).Select(i => Cuadro(dice.cuadroCaballos01, "Flecha" + i, "Flecha sobre el caballo " + i)).ToList());
        var lanzar = Boton(null, "BtnLanzar1", dice, "TimesToRoll", 1);
        Host.OnClick(lanzar, dice, "RollDice");
        Host.Set(dice, "G_ThrowButtons", new[] { 10, 100, 1000 }.Select(n =>
        {
            var boton = Boton(null, "BtnLanzar" + n, dice, "TimesToRoll", n);
            Host.OnClick(boton, dice, "RollDice");
            return boton.gameObject;
        }).ToList());
        Boton(null, "BtnMenu", dice, "GoMenu");

        var ganador = new GameObject("Ganador");
        Host.Set(dice, "G_Ganador", ganador);
        dice.txt_mensajeCaballoGanador = Texto(ganador, "TxtGanador");
        Host.Set(dice, "G_CaballosWinMensaje", Enumerable.Range(1, 12).Select(s => Cuadro(ganador, "CaballoGanador" + s, "Caballo " + s + " ganador")).ToList());

        // The class summary: for each of the three games a board whose column j holds the marker
        // of sum j+1 in the slot of its count; slot k of column j stands at (j, k) and lays out
        // the marker it holds.
        var gestion = new GameObject("GestionClase");
        Host.Set(dice, "panelGestionClase", gestion);
        Host.Set(dice, "tablerosTresPartidas", Enumerable.Range(1, 3).Select(p =>
        {
            var columnas = Child(Child(gestion, "Partida" + p), "Columnas");
            for (int j = 1; j <= 12; j++)
            {
                var columna = Child(columnas, "Partida" + p + "Suma" + j);
                columna.transform.localPosition = new Vector3(j, 0, 0);
                for (int k = 0; k <= MEDIA_MAS3_Casillas; k++)
                {
                    var casilla = Child(columna, "Partida" + p + "Suma" + j + "Casilla" + k, typeof(HorizontalLayoutGroup));
                    casilla.transform.localPosition = new Vector3(0, k, 0);
                    if (k == 0) Dibujo(casilla, "Marca", "Marca de la partida " + p);
                }
            }
            return columnas.transform.parent.gameObject;
        }).ToArray());
        Host.Set(dice, "btnJugarOtraPartida", Boton(gestion, "BtnJugarOtraPartida", dice, "ApagarGestionClase"));
        gestion.SetActive(false);
        Host.Set(dice, "btnGestionClase02", Boton(null, "BtnGestionClase", gestion, "SetActive", true));
        dice.btnGestionClase02.SetActive(false);
        Host.Set(dice, "txtFrecuencia1", Texto(dice.cuadroCaballos01, "TxtFrecuencia").gameObject);
        Host.Set(dice, "txtFrecuencia2", Texto(dice.cuadroCaballos02, "TxtFrecuenciaClase").gameObject);
    }
}
