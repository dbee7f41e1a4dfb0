/*
 * Plays the counting activity through its three levels of five stations each. Choosing a station
 * fades into a round that spawns numeroContar items. In a round the player can cross items out,
 * drag them into the chest or restore them, then types a count. A right first answer earns a star
 * and a ticket, and a right second answer only the ticket. Two wrong answers give a cross and wait
 * on Continuar. After five stations the level shows a win or lose panel. The level managers report
 * a missed star through the log, so tests that miss one filter that message out.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// OBRATOR_RTA1, counting collections, played from its menu as the start builds it.
public class OBRATOR_RTA1Tests : ActivityFixture
{
    /// <summary>
    /// Each lookup finds the level's manager in the open scene, or null when another level is open;
    /// Asked relies on that null to fall through.
    /// </summary>
    static OBRATOR_RTA1_Manager1 Level1 => Object.FindObjectOfType<OBRATOR_RTA1_Manager1>();
    /// <summary>
    /// Asked reads Level3 last, without a null check, so it needs one of the three managers to be
    /// in the scene.
    /// </summary>
    static OBRATOR_RTA1_Manager3 Level3 => Object.FindObjectOfType<OBRATOR_RTA1_Manager3>();

    // How many items the open round asks for, in whichever level is open.
    static int Asked() => Level1?.numeroContar ?? Object.FindObjectOfType<OBRATOR_RTA1_Manager2>()?.numeroContar ?? Level3.numeroContar;

    static void OpenLevel(int level)
    {
        Open("OBRATOR_RTA1_MainMenu");
        Click("BtnNivel" + level, 1f);
    }

    // Chooses a station and waits out the fade until its round starts.
    static void Station(string boton) => Click(boton, 3.5f);

    // Types a count, answers and waits for the result to go.
    static void Answer(int count, float seconds = 2.6f)
    {
        Assert.True(Commands.Type("InputRespuesta", count.ToString()));
        Click("BtnResponder", seconds);
    }

    // A station's round: each answer right or wrong, Continuar after two wrong ones, then the fade back.
    static void Round(string boton, params bool[] answers)
    {
        Station(boton);
        int asked = Asked();
        // A wrong answer is the asked count plus one, so it can never match.
        foreach (bool right in answers) Answer(right ? asked : asked + 1);
        if (!answers.Last()) Click("BtnContinuar");
        // With a right last answer the round fades back by itself; after Continuar the 3.5 s wait
        // lets the fade to the station map finish either way.
        Host.Run(3.5f);
    }

    /// <summary>
    /// The name of the override sprite, or null when no override is set.
    /// </summary>
    static string Sprite(string name) => Get<Image>(name).overrideSprite?.name;

    // The managers log a star not earned as an error; nothing else may fail.
    static void NoFaultsButTheStar() => NoFaults(m => m == "Error: Estrella No Conseguida");

    [Fact]
    public void OR1a_MenuMessageShowsAndHides()
    {
        Open("OBRATOR_RTA1_MainMenu");
        Assert.False(Shown("PanelMensaje"));
        Click("BtnInstrucciones");
        Assert.StartsWith("Cuenta los objetos", Get<TMP_Text>("TxtMensaje").text);
        Click("BtnCerrar");
        Assert.False(Shown("PanelMensaje"));
        Assert.True(Shown("BtnNivel1"));
        NoFaults();
    }

    [Fact]
    public void OR1b_StationStartsARoundAfterTheFade()
    {
        OpenLevel(1);
        Click("BtnCuerdas", 1f);
        // One second in, the fade is still running: no interface and no items yet.
        Assert.False(Shown("Interfaz"));
        Assert.Empty(Object.FindObjectsOfType<OBRATOR_RTA1_Tachable>());

        Host.Run(2.5f);
        Assert.Equal("¿Cuántas cuerdas hay?", Get<TMP_Text>("TxtPregunta").text);
        Assert.Equal("Cuerda", Sprite("Miniatura"));
        Assert.True(Shown("Interfaz"));
        Assert.False(Shown("BtnCuerdas"));
        var items = Object.FindObjectsOfType<OBRATOR_RTA1_Tachable>();
        // The rope count falls in 19–23. There is one crossable item per rope, each parented under
        // ContenedorCuerdas.
        Assert.InRange(Level1.numeroContar, 19, 23);
        Assert.Equal(Level1.numeroContar, items.Length);
        Assert.All(items, t => Assert.Equal("ContenedorCuerdas", t.transform.parent.name));
        NoFaults();
    }

    [Fact]
    public void OR1c_TacharCrossesItemsOutAndBack()
    {
        OpenLevel(2);
        Station("BtnBasquet");
        Assert.Equal("¿Cuántas pelotas de básquetbol hay?", Get<TMP_Text>("TxtPregunta").text);
        string pelota = Object.FindObjectOfType<OBRATOR_RTA1_Tachable>().name;
        // Clicking an item before choosing Tachar marks nothing. With Tachar on, each click
        // toggles that item's Tacha mark.
        Click(pelota);
        Assert.False(Shown("Tacha" + pelota));

        Click("BtnTachar");
        Click(pelota);
        Assert.True(Shown("Tacha" + pelota));
        Click(pelota);
        Assert.False(Shown("Tacha" + pelota));
        NoFaults();
    }

    [Fact]
    public void OR1d_DraggedItemsStayInTheChestOrGoBack()
    {
        OpenLevel(3);
        Station("BtnCaja");
        var gm = Level3;
        // The round's spawned items are listed in Seleccionados; the first two are used here.
        string a = gm.Seleccionados[0].name, b = gm.Seleccionados[1].name;
        Click("BtnArrastrar");

        // Dropped on Cofre, the item snaps to the chest's position, within 0.01, and counts as one
        // action.
        Assert.True(Commands.Drag(a, "Cofre"));
        Host.Run(0.5f);
        Assert.True(Get<OBRATOR_RTA1_DragSprite>(a).enCofre);
        Assert.True(Vector2.Distance(GameObject.Find("Cofre").transform.position, Get<Transform>(a).position) < 0.01f);
        Assert.Equal(1, gm.acciones);

        Vector3 inicio = Get<Transform>(b).position;
        // Dropped anywhere else, here on the answer button, the item returns to its start and no
        // action is counted.
        Assert.True(Commands.Drag(b, "BtnResponder"));
        Host.Run(0.5f);
        Assert.False(Get<OBRATOR_RTA1_DragSprite>(b).enCofre);
        Assert.Equal(inicio, Get<Transform>(b).position);
        Assert.Equal(1, gm.acciones);
        NoFaults();
    }

    [Fact]
    public void OR1e_TypedCountRightSecondTryOrWrong()
    {
        OpenLevel(1);
        var gm = Level1;
        Station("BtnCuerdas");
        // A right first try shows confetti and hides the interface. After 6 s the map is back,
        // that station is disabled, and it holds a star and a ticket.
        Answer(gm.numeroContar, 0.5f);
        Assert.True(Shown("Confeti"));
        Assert.False(Shown("Interfaz"));
        Host.Run(6f);
        Assert.True(Shown("BtnPeluches"));
        Assert.False(Get<Button>("BtnCuerdas").interactable);
        Assert.Equal(("Estrella conseguida", "Ticket"), (Sprite("Estrella1"), Sprite("TicketCuerdas")));

        Station("BtnPeluches");
        // A wrong try shows the retry prompt, and the interface returns after 2.1 s. A right
        // second try then gives the ticket without the star.
        Answer(gm.numeroContar + 1, 0.5f);
        Assert.True(Shown("IntentaloDeNuevo"));
        Host.Run(2.1f);
        Assert.True(Shown("Interfaz"));
        Answer(gm.numeroContar);
        Host.Run(3.5f);
        Assert.Equal(("Estrella no conseguida", "Ticket"), (Sprite("Estrella2"), Sprite("TicketPeluches")));

        Station("BtnMunecas");
        Answer(gm.numeroContar + 1);
        // After two misses the message states the real count, and the interface stays hidden until
        // Continuar. The tally is then 1 right and 3 wrong over 3 stations played.
        Answer(gm.numeroContar - 1, 0.5f);
        Assert.Equal("Hay " + gm.numeroContar + " muñecas", Get<TMP_Text>("TxtIncorrecta").text);
        Host.Run(2.1f);
        Assert.False(Shown("Interfaz"));
        Click("BtnContinuar", 3.5f);
        Assert.Equal(("Estrella no conseguida", "Cruz"), (Sprite("Estrella3"), Sprite("TicketMunecas")));
        Assert.Equal((1, 3, 3), (gm.buenas, gm.malas, gm.juego));
        NoFaultsButTheStar();
    }

    [Fact]
    public void OR1f_FiveStationsEndOnTheWinOrLosePanel()
    {
        // Each level plays one pattern at all five stations. Level 1 answers right and wins with
        // tickets. Level 2 misses twice and loses with crosses. Level 3 misses then hits, and
        // loses despite its tickets, so second-try tickets do not win the level. Only the first
        // four ticket buttons are checked.
        foreach (var (level, estaciones, answers, won, mark) in new[]
        {
            (1, new[] { "BtnCuerdas", "BtnPeluches", "BtnMunecas", "BtnAutos", "BtnBaldes" }, new[] { true }, true, "Ticket"),
            (2, new[] { "BtnBasquet", "BtnFutbol", "BtnRugby", "BtnTennis", "BtnVolley" }, new[] { false, false }, false, "Cruz"),
            (3, new[] { "BtnCaja", "BtnFlores", "BtnCielo", "BtnArbustos", "BtnJuegos" }, new[] { false, true }, false, "Ticket"),
        })
        {
            // Each level starts from a reset host and a fresh menu.
            Host.Reset();
            OpenLevel(level);
            foreach (string estacion in estaciones) Round(estacion, answers);
            Assert.Equal(won, Shown("PanelGanaste"));
            Assert.Equal(!won, Shown("PanelPerdiste"));
            List<GameObject> tickets = level == 1 ? Level1.ticketsBotones : level == 2 ? Object.FindObjectOfType<OBRATOR_RTA1_Manager2>().ticketsBotones : Level3.ticketsBotones;
            Assert.All(tickets.Take(4), t => Assert.Equal(mark, t.GetComponent<Image>().sprite.name));
        }
        Click("BtnMenu", 1f);
        Assert.Equal(new[] { "OBRATOR_RTA1_MainMenu" }, Host.LoadedScenes);
        NoFaultsButTheStar();
    }

    [Fact]
    public void OR1g_EmpezarDeNuevoRestoresTheItemsWhileTriesRemain()
    {
        OpenLevel(1);
        Station("BtnAutos");
        string a = Level1.Seleccionados[0].name, b = Level1.Seleccionados[1].name;
        Vector3 inicio = Get<Transform>(a).position;
        Click("BtnArrastrar");
        Assert.True(Commands.Drag(a, "Cofre"));
        Host.Run(0.5f);
        // Empezar de nuevo clears the cross and sends the chest item home on the first two
        // presses. On the third press the cross stays, so a round allows two restarts.
        for (int i = 0; i < 3; i++)
        {
            Click("BtnTachar");
            Click(b);
            Assert.True(Shown("Tacha" + b));
            Click("BtnEmpezarDeNuevo");
            Assert.Equal(i == 2, Shown("Tacha" + b));
        }
        Assert.Equal(inicio, Get<Transform>(a).position);
        Assert.False(Get<OBRATOR_RTA1_DragSprite>(a).enCofre);
        NoFaults();
    }

    [Fact]
    public void OR1h_SistematizacionSlidesStepAndCountTheMarks()
    {
        Open("OBRATOR_RTA1_MainMenu");
        Click("BtnSistematizacion", 1f);
        string first = Get<TMP_Text>("TxtSuperior").text;
        Assert.False(Get<Button>("BtnAnterior").interactable);

        // Siguiente moves to slide 1, which starts the count at Uno with one car marked. Over 5.5
        // s it counts on to Cinco, with all five marked.
        Click("BtnSiguiente", 1.3f);
        Assert.True(Shown("Slide1"));
        Assert.False(Shown("Slide0"));
        Assert.Equal("Uno", Get<TMP_Text>("TxtConteo").text);
        Assert.Equal(1, Enumerable.Range(1, 5).Count(i => Shown("TachaAutito" + i)));
        Host.Run(5.5f);
        Assert.Equal("Cinco", Get<TMP_Text>("TxtConteo").text);
        Assert.Equal(5, Enumerable.Range(1, 5).Count(i => Shown("TachaAutito" + i)));

        // Anterior restores slide 0 and its top text.
        Click("BtnAnterior");
        Assert.Equal(first, Get<TMP_Text>("TxtSuperior").text);
        Assert.False(Shown("Slide1"));
        // Six forward steps from slide 0 reach Slide6, the last slide, where Siguiente is
        // disabled.
        for (int i = 0; i < 6; i++) Click("BtnSiguiente");
        Assert.True(Shown("Slide6"));
        Assert.False(Get<Button>("BtnSiguiente").interactable);
        Assert.True(Get<Button>("BtnAnterior").interactable);
        NoFaults();
    }

    // The ropes and the dolls in each of their cases: the items shown are the count asked, which is right.
    [Fact]
    public void OR1i_EachCaseShowsAsManyItemsAsItAsks()
    {
        // Each station has a count it must produce within seeds 1–12. Every seed answers with the
        // number of items actually spawned, and confetti confirms the round accepts that number.
        // caso must appear among the asked counts, so that case is really played.
        foreach (var (estacion, caso) in new[] { ("BtnCuerdas", 21), ("BtnMunecas", 13) })
        {
            var asked = new HashSet<int>();
            for (int seed = 1; seed <= 12; seed++)
            {
                Host.Reset();
                Host.Seed(seed);
                OpenLevel(1);
                Station(estacion);
                asked.Add(Level1.numeroContar);
                Answer(Object.FindObjectsOfType<OBRATOR_RTA1_Tachable>().Length, 0.5f);
                Assert.True(Shown("Confeti"), estacion + " " + Level1.numeroContar);
            }
            Assert.Contains(caso, asked);
        }
        NoFaults();
    }
}
