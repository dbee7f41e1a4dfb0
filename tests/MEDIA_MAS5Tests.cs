/*
 * Plays the Alicia and Sombrerero card game and checks its scores against the tokens and sprites
 * on screen. In level 1 each click draws a pair of cards, and Alicia scores exactly when both
 * cards are red. Each point stacks a token in that player's column, and a new sequence clears
 * tokens, scores and cards. In level 2 all 500 results are laid out at once and a slider shows the
 * first so many. A sequence is credited to whoever leads once more than 485 results are shown, and
 * that tally carries over into later sequences. The last two tests step the intro panels and the
 * Concluyamos texts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// MEDIA_MAS5, the card game of Alicia and the Sombrerero, played from its menu as the start builds it.
public class MEDIA_MAS5Tests : ActivityFixture
{
    /// <summary>
    /// Parses the named Text as an int, so it throws if the text is not a plain number.
    /// </summary>
    static int Puntaje(string name) => int.Parse(Get<Text>(name).text);
    /// <summary>
    /// Direct children of Fichas only, read fresh on each use.
    /// </summary>
    static Transform[] Fichas => GameObject.Find("Fichas").transform.Cast<Transform>().ToArray();

    [Fact]
    public void MM5a_DrawsStackTokensForTheWinnerAndANewSequenceClears()
    {
        Open("MEDIA_MAS5_MainMenu");
        Click("BtnNivel1", 1f);
        Click("BtnSacarCarta");
        // Two clicks leave a single token; the 0.4 s wait lets each draw finish before the next
        // click.
        Click("BtnSacarCarta", 0.4f);
        Assert.Single(Fichas);
        for (int i = 0; i < 30; i++)
        {
            int antes = Puntaje("Text_Resultados_Alicia");
            Click("BtnSacarCarta", 0.4f);
            // Alicia's score rises on a draw exactly when both shown cards have the red sprite.
            Assert.Equal(Puntaje("Text_Resultados_Alicia") > antes, new[] { "CartaIzquierda", "CartaDerecha" }.All(c => Get<SpriteRenderer>(c).sprite.name == "Carta roja"));
        }

        int alicia = Puntaje("Text_Resultados_Alicia"), sombrerero = Puntaje("Text_Resultados_Sombrerero");
        // The two scores sum to 30, and both players have scored at least once.
        Assert.Equal(30, alicia + sombrerero);
        Assert.True(alicia > 0 && sombrerero > 0);
        // Alicia's tokens sit at x −5.15 and the Sombrerero's at 5.15, one token per point.
        Assert.Equal(alicia, Fichas.Count(f => f.position.x == -5.15f));
        Assert.Equal(sombrerero, Fichas.Count(f => f.position.x == 5.15f));
        // Tokens stack up from y −2.5 in steps of 0.136. For example, 12 Alicia tokens put the top
        // one at −2.5 + 11 × 0.136 = −1.004, checked to three places.
        Assert.Equal(-2.5f + (alicia - 1) * 0.136f, Fichas.Where(f => f.position.x < 0).Max(f => f.position.y), 3);
        Assert.Equal("AnimSacarCarta", Get<Animator>("AnimCartas").currentState);

        // A new sequence removes every token, zeroes both scores and empties the card sprites. The
        // next draw starts a new stack at −2.5.
        Click("BtnNuevaSecuencia");
        Assert.Empty(Fichas);
        Assert.Equal(0, Puntaje("Text_Resultados_Alicia") + Puntaje("Text_Resultados_Sombrerero"));
        Assert.Null(Get<SpriteRenderer>("CartaIzquierda").sprite);
        Click("BtnSacarCarta", 0.4f);
        Assert.Equal(-2.5f, Assert.Single(Fichas).position.y);
        NoFaults();
    }

    [Fact]
    public void MM5b_TheSliderBrowses500ResultsAndTotalsAfter485()
    {
        Open("MEDIA_MAS5_MainMenu");
        Click("BtnNivel2", 1f);
        // All 500 tokens exist as soon as level 2 opens; the slider only decides how many are
        // active.
        Assert.Equal(500, Fichas.Length);
        Assert.True(Commands.Set("Slider_Juego", "100"));
        var vistas = Fichas.Where(f => f.gameObject.activeSelf).ToArray();
        Assert.Equal(100, vistas.Length);
        // Ficha1 clones are Alicia's results, so her score equals the number of those among the
        // shown tokens.
        Assert.Equal(vistas.Count(f => f.name == "Ficha1(Clone)"), Puntaje("Text_Resultados_Alicia"));
        Assert.Equal(100, Puntaje("Text_Resultados_Alicia") + Puntaje("Text_Resultados_Sombrerero"));
        // The new-sequence button stays disabled while only part of the 500 are shown; it is
        // clicked here only after the slider reaches 500.
        Assert.False(Get<Button>("BtnNuevaSecuencia").interactable);

        Commands.Set("Slider_Juego", "485");
        // At 485 shown, no sequence has been credited; at 486 the leader at that point gets one
        // win.
        Assert.Equal(0, Puntaje("TxtGanadasAlicia") + Puntaje("TxtGanadasSombrerero"));
        Commands.Set("Slider_Juego", "486");
        Assert.Equal(486, Fichas.Count(f => f.gameObject.activeSelf));
        Assert.Equal(1, Puntaje(Puntaje("Text_Resultados_Alicia") > Puntaje("Text_Resultados_Sombrerero") ? "TxtGanadasAlicia" : "TxtGanadasSombrerero"));
        Commands.Set("Slider_Juego", "500");
        // Moving on to 500 does not credit the same sequence a second time.
        Assert.Equal(1, Puntaje("TxtGanadasAlicia") + Puntaje("TxtGanadasSombrerero"));

        // A new sequence resets the slider to 0, hides all 500 tokens and disables the button
        // again. The won tallies persist, so 490 in the second sequence brings their total to 2.
        Click("BtnNuevaSecuencia", 1f);
        Assert.Equal(0f, Get<Slider>("Slider_Juego").value);
        Assert.Equal("0", Get<Text>("Text_Resultados_Alicia").text);
        Assert.Equal(500, Fichas.Count(f => !f.gameObject.activeSelf));
        Assert.False(Get<Button>("BtnNuevaSecuencia").interactable);
        Commands.Set("Slider_Juego", "490");
        Assert.Equal(2, Puntaje("TxtGanadasAlicia") + Puntaje("TxtGanadasSombrerero"));
        NoFaults();
    }

    [Fact]
    public void MM5c_IntroPanelsStepForwardAndBack()
    {
        Open("MEDIA_MAS5_MainMenu");
        Click("BtnNivel1", 1f);
        // Retroceder is disabled on the first panel.
        Assert.False(Get<Button>("BtnRetroceder").interactable);
        Click("BtnAdelantar");
        Click("BtnAdelantar");
        // Two forward steps reach panel 3, shown with Fondo2 and the class icon.
        Assert.True(Shown("Texto3") && Shown("Fondo2") && Shown("IconoGestionClase"));
        Assert.False(Shown("Texto2") || Shown("Fondo1"));
        Click("BtnRetroceder");
        Click("BtnRetroceder");
        Assert.True(Shown("Texto1") && Shown("Fondo1"));
        Assert.False(Shown("Texto2") || Shown("IconoGestionClase"));
        Assert.False(Get<Button>("BtnRetroceder").interactable);
        // Four forward steps from the first panel leave the animation canvas hidden. Siguiente
        // then shows the fifth text and removes the forward button.
        for (int i = 0; i < 4; i++) Click("BtnAdelantar");
        Assert.False(Shown("CanvasAnimacion"));

        Click("BtnSiguiente");
        Assert.True(Shown("Texto5") && Shown("Fondo2"));
        Assert.False(Shown("BtnAdelantar"));
        NoFaults();
    }

    [Fact]
    public void MM5d_ConcluyamosPastItsLastTextLoadsTheMenu()
    {
        Open("MEDIA_MAS5_MainMenu");
        Click("BtnConcluyamos", 1f);
        for (int i = 0; i < 4; i++) Click("BtnAdelantar");
        // Stepping back once and forward again keeps the Concluyamos scene on its last text; only
        // the next forward step loads the menu.
        Click("BtnRetroceder");
        Click("BtnAdelantar");
        Assert.True(Shown("Texto5"));
        Assert.Equal(new[] { "MEDIA_MAS5_Concluyamos" }, Host.LoadedScenes);
        Click("BtnAdelantar", 1f);
        Assert.Equal(new[] { "MEDIA_MAS5_MainMenu" }, Host.LoadedScenes);
        NoFaults();
    }
}
