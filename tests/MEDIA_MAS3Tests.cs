/*
 * Plays the MEDIA_MAS3 horse race, in which the sum of two dice moves horse 2 to 12 one slot
 * toward slot 6. Carrera goes from the menu into the race and returns its MEDIA_MAS3_Dice
 * component, and Partida plays one full game with single throws. The tests cover the context and
 * closing animations, the screen after a throw, the winner and the reset, and the class summary
 * after three games, which unlocks bulk throws.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// MEDIA_MAS3, the two dice horse race, played from its menu as the start builds it.
public class MEDIA_MAS3Tests : ActivityFixture
{
    static MEDIA_MAS3_Dice Carrera()
    {
        Open("MEDIA_MAS3_Menu");
        Click("BtnJugar", 1f);
        return Object.FindObjectOfType<MEDIA_MAS3_Dice>();
    }

    static string Texto(string name) => Get<TMP_Text>(name).text;

    // One game: a horse chosen, single throws until a horse reaches the end, then the reset.
    static int Partida(int caballo)
    {
        Click("BtnCaballo" + caballo);
        // Throws at most 70 times, 3 s apart, and stops as soon as a winner shows.
        for (int i = 0; i < 70 && !Shown("Ganador"); i++) Click("BtnLanzar1", 3f);
        // Range(2, 11) covers sums 2 to 12, and exactly one winner must show.
        int ganador = Enumerable.Range(2, 11).Single(s => Shown("CaballoGanador" + s));
        // 5 s lets the race reset to horse selection.
        Host.Run(5f);
        return ganador;
    }

    [Fact]
    public void MM3a_ContextAnimationStepsToTheRace()
    {
        Open("MEDIA_MAS3_Menu");
        Click("BtnContexto", 1f);
        var anim = Get<Animator>("AnimContexto");
        // Anterior on the first state leaves it at state 0.
        Click("BtnAnterior");
        Assert.Equal("0", anim.currentState);
        foreach (string estado in new[] { "1", "2", "3" })
        {
            Click("BtnSiguiente");
            Assert.Equal(estado, anim.currentState);
        }
        // Siguiente after the last state loads the race scene.
        Click("BtnSiguiente", 1f);
        Assert.Equal(new[] { "MEDIA_MAS3_Level" }, Host.LoadedScenes);
        NoFaults();
    }

    [Fact]
    public void MM3b_AThrowMovesTheHorseOfTheSumUntilOneWins()
    {
        var dice = Carrera();
        Click("BtnCaballo7");
        Assert.Contains("Flecha7 shows Flecha sobre el caballo 7", Commands.Screen());
        Assert.False(Shown("SeleccionCaballo"));

        // The screen after the throw, as the start prints it 2 s on: the dice, their sum, the horse
        // of the sum one slot on.
        Click("BtnLanzar1", 2f);
        // Each die must show exactly one face from 1 to 6; the two faces give the sum.
        int[] caras = new[] { "Dado1Cara", "Dado2Cara" }.Select(d => Enumerable.Range(1, 6).Single(i => Shown(d + i))).ToArray();
        int suma = caras.Sum();
        Assert.Equal(suma.ToString(), Texto("TxtResultado"));
        // The horse of the sum moves from slot 0 to slot 1 of its row.
        Assert.Equal("Fila" + suma + "Casilla1", Commands.Find("Caballo" + suma).transform.parent.name);
        Assert.Contains("Caballo" + suma + " shows Caballo " + suma + " at (1, " + suma + ")", Commands.Screen());
        // That sum's bar counts one throw.
        Assert.Equal("1", Texto("TxtBarra" + suma));
        Assert.Contains("1 veces en total", Texto("TxtTotalLanzamientos"));
        Host.Run(1f);
        // A second later the dice faces are hidden again.
        Assert.False(Shown("Dado1Cara" + caras[0]));

        for (int i = 0; i < 70 && !Shown("Ganador"); i++) Click("BtnLanzar1", 3f);
        int ganador = Enumerable.Range(2, 11).Single(s => Shown("CaballoGanador" + s));
        // I_Results is indexed by sum minus one, and the winner is the horse that reached 6.
        Assert.Equal(6, dice.I_Results[ganador - 1]);
        // Horse 7 was chosen, so the message depends on whether 7 won.
        Assert.Equal(ganador == 7 ? "¡Tu caballo ganó!" : "Tu caballo perdió. El ganador fue el número " + ganador + ".", Texto("TxtGanador"));
        Assert.Contains("CaballoGanador" + ganador + " shows Caballo " + ganador + " ganador", Commands.Screen());
        Assert.Contains("Caballo" + ganador + " shows Caballo " + ganador + " at (6, " + ganador + ")", Commands.Screen());
        Host.Run(5f);
        Assert.True(Shown("SeleccionCaballo"));
        // The reset puts the winner back in slot 0.
        Assert.Equal("Fila" + ganador + "Casilla0", Commands.Find("Caballo" + ganador).transform.parent.name);
        NoFaults();
    }

    [Fact]
    public void MM3c_ThreeGamesShowTheSummaryAndUnlockBulkThrows()
    {
        var dice = Carrera();
        Assert.False(Shown("BtnLanzar100"));
        var ganadores = new[] { Partida(7), Partida(6), Partida(8) };
        // After three games the class summary opens.
        Assert.Equal(3, dice.partidasRealizadas);
        Assert.True(Shown("GestionClase"));
        for (int p = 1; p <= 3; p++)
        {
            // Each game's mark lies in its winner's column at slot 6.
            Assert.Equal("Partida" + p + "Suma" + ganadores[p - 1] + "Casilla6", Commands.Find("Partida" + p + "Suma" + ganadores[p - 1]).transform.GetComponentsInChildren<Transform>().Single(t => t.name == "Marca").parent.name);
            Assert.Contains(Commands.Screen(), l => l.EndsWith(" shows Marca de la partida " + p + " at (" + ganadores[p - 1] + ", 6)"));
        }
        Click("BtnJugarOtraPartida");
        Assert.False(Shown("GestionClase"));
        Assert.Equal("Hipódromo con gráfico de la clase", Get<Image>("Fondo").overrideSprite.name);

        // After the summary the bulk-throw buttons are shown.
        Assert.True(Shown("BtnLanzar1000"));
        Click("BtnLanzar10", 1f);
        Click("BtnLanzar100", 4f);
        // 10 + 100 throws give 110 in both the stored counts and the bar labels; bars without a
        // number count as 0.
        Assert.Equal(110, dice.I_GrafResult.Sum());
        Assert.Equal(110, Enumerable.Range(1, 12).Sum(i => int.TryParse(Texto("TxtBarra" + i), out int n) ? n : 0));
        Assert.Contains("110 veces en total", Texto("TxtTotalLanzamientos"));
        NoFaults();
    }

    [Fact]
    public void MM3d_ConcluyamosStepsAndStopsAtItsEnd()
    {
        Open("MEDIA_MAS3_Menu");
        Click("BtnConcluyamos", 1f);
        var anim = Get<Animator>("AnimConcluyamos");
        Click("BtnSiguiente");
        Click("BtnSiguiente");
        Click("BtnSiguiente");
        Assert.Equal("3", anim.currentState);
        // At the last state Siguiente refuses the click, and Anterior makes it interactable again.
        Assert.False(Commands.Click("BtnSiguiente"));
        Click("BtnAnterior");
        Assert.Equal("2", anim.currentState);
        Assert.True(Get<Button>("BtnSiguiente").interactable);

        Click("BtnMenu", 1f);
        Assert.Equal(new[] { "MEDIA_MAS3_Menu" }, Host.LoadedScenes);
        NoFaults();
    }
}
