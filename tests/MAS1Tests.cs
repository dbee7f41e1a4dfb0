/*
 * Plays the OBRATOR_MAS1 game scene, where a monkey shows groups of fruit and the player estimates
 * the total by choosing an alternative; level 3 also asks for a typed number. Count plays one
 * situation as a player would, reading the groups, referent and loose counts off the screen and
 * waiting out the display. Right turns that total into the right alternative, and Answer grades
 * one situation right or wrong. Drawn reads each level's private list of situations by reflection.
 * Stars reads the five star sprites so grading can be checked after every answer.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using MAS1;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// OBRATOR_MAS1, fruit estimation with the monkey, played from its scene as the start builds it.
public class MAS1Tests : ActivityFixture
{
    // The data folder, with the group pictures where installing the activity puts them.
    static readonly string Data = Path.Combine(AppContext.BaseDirectory, "ma1data");

    public MAS1Tests()
    {
        // The N*.png pictures among the sample activity's files are copied under the data path the
        // game reads. Overwriting lets every test instance repeat the copy.
        Directory.CreateDirectory(Path.Combine(Data, "Resources", "OBRATOR_MAS1"));
        foreach (string png in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data", "files", "OBRATOR_MAS1"), "N*.png"))
            File.Copy(png, Path.Combine(Data, "Resources", "OBRATOR_MAS1", Path.GetFileName(png)), true);
        Host.SetDataPath(Data);
    }

    static OBRATOR_MAS1_GameController OpenLevel(int level)
    {
        Open("OBRATOR_MAS1_Juego");
        Click("btn_Nivel" + level);
        // Returns the level's controller, used to read its drawn situations.
        return UnityEngine.Object.FindObjectOfType<OBRATOR_MAS1_GameController>();
    }

    static IList Drawn(OBRATOR_MAS1_GameController gm, int level) =>
        (IList)typeof(OBRATOR_MAS1_GameController).GetField("preguntasNivel" + level, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gm);

    /// <summary>
    /// Keeps only the words made entirely of digits. For example, a text with the words Entre, 20
    /// and 30 gives [20, 30].
    /// </summary>
    static int[] Numbers(string name) => Get<Text>(name).text.Split(' ', '\n').Where(w => w != "" && w.All(char.IsDigit)).Select(int.Parse).ToArray();

    // Shows the fruit, counts it as a player would (groups × referent + loose) and waits for the buttons.
    static int Count()
    {
        // The counts are read 5 s after the click, while the fruit is up. The further 5.5 s wait
        // for the answer buttons, which appear by 10.5 s.
        Click("btn_ClickMono", 5f);
        // For example, 3 groups with a referent of 4 plus 2 loose pieces give 14.
        int total = Numbers("txt_Grupos")[0] * Numbers("txt_ReferenteFrutas")[0] + Numbers("txt_ElementosSueltos")[0];
        Host.Run(5.5f);
        return total;
    }

    // The alternative that holds the total: "más de" in level 1, the first interval in levels 2-3.
    static int Right(int total)
    {
        int[] n = Numbers("txt_Alternativa1");
        // A single number is level 1's "más de n", which holds when total > n. Two numbers form a
        // closed interval. When the first alternative doesn't hold the total, the second is taken
        // as right.
        return (n.Length == 1 ? total > n[0] : total >= n[0] && total <= n[1]) ? 1 : 2;
    }

    static void Answer(bool right)
    {
        int correcta = Right(Count());
        // 3 - correcta swaps 1 and 2, which gives the wrong alternative.
        Click("btn_Alternativa" + (right ? correcta : 3 - correcta));
        Click("btn_ResponderSituacionActual");
    }

    static string[] Stars() => Enumerable.Range(1, 5).Select(i => Get<Image>("Estrella" + i).overrideSprite.name).ToArray();

    // The controller logs its answer count and each lost star as errors; any other error is a fault.
    static new void NoFaults() => NoFaults(m => m.StartsWith("Error: CONTADOR") || m == "Error: Estrella No Conseguida");

    [Fact]
    public void MA1a_ChoosingALevelDrawsFiveSituations()
    {
        foreach (int level in new[] { 1, 2, 3 })
        {
            var gm = OpenLevel(level);
            Assert.Equal("Nivel " + level, Get<Text>("txt_NivelActual").text);
            Assert.False(Shown("Canvas_InicioJuego"));
            // Choosing a level draws five distinct situations for it.
            Assert.Equal(5, Drawn(gm, level).Cast<object>().Distinct().Count());
            // Before any fruit is shown, the bananas image holds a texture 1 pixel wide.
            Assert.Equal(1, Get<Image>("Imagen_GruposDePlatanos_ElementosPlatanos").overrideSprite.texture.width);
            Count();
            // Level 1 offers "more than" and "less than"; levels 2 and 3 offer two intervals.
            Assert.StartsWith(level == 1 ? "Más de " : "Entre ", Get<Text>("txt_Alternativa1").text);
            Assert.StartsWith(level == 1 ? "Menos de " : "Entre ", Get<Text>("txt_Alternativa2").text);
        }
        NoFaults();
    }

    [Fact]
    public void MA1b_FruitShownAtMostTwiceThenTheButtons()
    {
        OpenLevel(1);
        Assert.False(Shown("btn_ResponderSituacionActual"));
        // 1 s after the click the Atentos prompt is up, and the monkey ignores further clicks.
        Click("btn_ClickMono", 1f);
        Assert.True(Shown("Atentos"));
        Assert.False(Commands.Click("btn_ClickMono"));
        // The fruit is showing by 4.1 s and gone by 10.1 s. The answers are not up yet at that
        // point and arrive by 10.5 s.
        Host.Run(3.1f);
        Assert.True(Shown("Frutas"));
        Host.Run(6f);
        Assert.False(Shown("Frutas"));
        Assert.False(Shown("btn_Alternativa1"));
        Host.Run(0.4f);
        Assert.True(Shown("btn_Alternativa1") && Shown("btn_Alternativa2") && Shown("btn_ResponderSituacionActual"));

        // A second showing is allowed. A third click shows nothing and leaves the buttons in
        // place.
        Click("btn_ClickMono", 4.1f);
        Assert.True(Shown("Frutas"));
        Host.Run(6.3f);
        Click("btn_ClickMono", 5f);
        Assert.False(Shown("Atentos") || Shown("Frutas"));
        Assert.True(Shown("btn_Alternativa1"));
        NoFaults();
    }

    [Fact]
    public void MA1c_Levels1And2RightAndWrongAnswers()
    {
        foreach (int level in new[] { 1, 2 })
        {
            OpenLevel(level);
            Answer(true);
            // A right answer shows Si and confetti. The confetti plays and is hidden again within
            // 2.6 s.
            Assert.True(Shown("Texto_Si") && Shown("Confeti"));
            Host.Run(0.1f);
            Assert.True(Get<ParticleSystem>("Confeti").isPlaying);
            Host.Run(2.5f);
            Assert.False(Shown("Confeti"));
            Answer(false);
            Assert.True(Shown("IntentaloDeNuevo"));
            Assert.False(Shown("Texto_Si"));
            // Each level starts over with blank stars; here the first star is won and the second
            // lost.
            Assert.Equal(new[] { "Estrella conseguida", "Estrella no conseguida", "Estrella", "Estrella", "Estrella" }, Stars());
        }

        // The choice of the last situation is not graded again: Responder waits for a new one.
        Count();
        Click("btn_ResponderSituacionActual");
        Assert.Equal("Estrella", Stars()[2]);
        Click("btn_Alternativa2");
        // The chosen alternative is scaled to 1.2 on y while the other stays at 1.
        Assert.Equal(1.2f, Get<RectTransform>("btn_Alternativa2").localScale.y);
        Assert.Equal(1f, Get<RectTransform>("btn_Alternativa1").localScale.y);
        // Once an alternative is chosen, Responder grades the third star.
        Click("btn_ResponderSituacionActual");
        Assert.NotEqual("Estrella", Stars()[2]);
        NoFaults();
    }

    [Fact]
    public void MA1d_Level3RangeThenATypedNumberInsideIt()
    {
        OpenLevel(3);
        // The range's lower end, its upper end, one past it, then the wrong range.
        foreach (int paso in new[] { 0, 1, 2, 3 })
        {
            int correcta = Right(Count());
            int[] range = Numbers("txt_Alternativa" + correcta);
            // Only paso 3 picks the wrong range. A wrong range ends the situation without the
            // number input, hence the break.
            Click("btn_Alternativa" + (paso == 3 ? 3 - correcta : correcta));
            Click("btn_ResponderSituacionActual");
            if (paso == 3) break;
            Assert.True(Shown("input_RespuestaNivel3"));
            Assert.False(Shown("btn_Alternativa1"));
            // For a range of 20 to 30, the typed numbers are 20, then 30, then 31. Both ends count
            // as right and one past the upper end doesn't.
            Assert.True(Commands.Type("input_RespuestaNivel3", (paso == 0 ? range[0] : range[1] + paso - 1).ToString()));
            Click("btn_ResponderSituacionActual");
            Assert.False(Shown("input_RespuestaNivel3"));
        }
        // The two ends win stars, the number past the range and the wrong range lose them, and the
        // fifth star is still blank.
        Assert.Equal(new[] { "Estrella conseguida", "Estrella conseguida", "Estrella no conseguida", "Estrella no conseguida", "Estrella" }, Stars());
        NoFaults();
    }

    [Fact]
    public void MA1e_LevelEndRetryNextLevelAndMenu()
    {
        var gm = OpenLevel(1);
        // Two right answers out of five lose the level, showing Perdiste without a next-level
        // button.
        foreach (bool right in new[] { true, true, false, false, false }) Answer(right);
        Assert.True(Shown("Panel_Perdiste"));
        Assert.False(Shown("Panel_Ganaste") || Shown("btn_SiguienteNivel"));

        var drawn = Drawn(gm, 1);
        Click("btn_Reintentar");
        Assert.False(Shown("Canvas_FinJuego"));
        // Retry draws a new list of situations and clears the stars.
        Assert.NotSame(drawn, Drawn(gm, 1));
        Assert.All(Stars(), s => Assert.Equal("Estrella", s));
        // Three right answers out of five win and offer the next level.
        foreach (bool right in new[] { true, false, true, false, true }) Answer(right);
        Assert.True(Shown("Panel_Ganaste"));
        Assert.False(Shown("Panel_Perdiste"));

        Click("btn_SiguienteNivel");
        Assert.Equal("Nivel 2", Get<Text>("txt_NivelActual").text);
        Assert.Equal(5, Drawn(gm, 2).Count);
        // Level 2 is finished with five misses. Menu then closes the end canvas and shows the
        // level buttons.
        foreach (int i in Enumerable.Range(0, 5)) Answer(false);
        Click("btn_Menu");
        Assert.True(Shown("btn_Nivel1"));
        Assert.False(Shown("Canvas_FinJuego"));
        NoFaults();
    }

    [Fact]
    public void MA1f_HintOfEachLevel()
    {
        foreach (int level in new[] { 1, 2, 3 })
        {
            OpenLevel(level);
            Click("btn_Pista");
            // Each level's hint plays its own animator state.
            Assert.Equal("mostrarPistaNivel" + level, Get<Animator>("Canvas_Pista").currentState);
        }
        NoFaults();
    }

    [Fact]
    public void MA1g_DialogueAndInstructions()
    {
        Open("OBRATOR_MAS1_Juego");
        const string linea = "¡Hola amigos!\nSoy Doroteo y vivo en la selva...";
        Host.Run(1.5f);
        // The first line types out gradually. After 1.5 s only 1 to 10 characters are shown,
        // always a prefix of the line, and the voice is playing. The whole line is shown by 7.5 s.
        Assert.InRange(Get<Text>("txt_dialogoMono").text.Length, 1, 10);
        Assert.True(Get<AudioSource>("mono_parlante_animaciones").isPlaying);
        Assert.StartsWith(Get<Text>("txt_dialogoMono").text, linea);
        Host.Run(6f);
        Assert.Equal(linea, Get<Text>("txt_dialogoMono").text);
        // Three context steps of 11 s each reach the last line. One more press closes the context
        // and shows the loading canvas for under 2.5 s.
        foreach (int i in Enumerable.Range(0, 3)) Click("btn_siguienteParteAnimacionContexto", 11f);
        Assert.Equal("Acompáñame a la selva y ayúdame a saber, cómo cuantas frutas logro esconder...", Get<Text>("txt_dialogoMono").text);
        Click("btn_siguienteParteAnimacionContexto");
        Assert.False(Shown("Canvas_Animacion_Contexto") || Shown("mono_parlante_animaciones"));
        Assert.True(Shown("Canvas_Carga"));
        Host.Run(2.5f);
        Assert.False(Shown("Canvas_Carga"));

        Click("btn_Instrucciones");
        Assert.Equal("Haz clic sobre el mono. Luego en tu respuesta.", Get<Text>("txt_Instrucciones").text);
        Click("btn_CerrarInstrucciones", 0.5f);
        Assert.False(Shown("Panel_Instrucciones"));

        // Sistematizacion reuses the monkey's dialogue with its own step button, and seven steps
        // of 10 s close it.
        Click("btn_Sistematizacion", 3f);
        Assert.Equal("¿Cómo supiste cuánta fruta escondía?", Get<Text>("txt_dialogoMono").text);
        Assert.False(Shown("btn_siguienteParteAnimacionContexto"));
        foreach (int i in Enumerable.Range(0, 7)) Click("btn_siguienteParteAnimSistematizacion", 10f);
        Assert.False(Shown("Canvas_Animacion_Contexto"));

        // A choice sounds the click.
        Click("btn_Nivel1");
        // A situation is counted first so the alternatives are up to be chosen.
        Count();
        Click("btn_Alternativa1");
        Assert.True(Get<AudioSource>("SonidoClick").isPlaying);
        NoFaults();
    }
}
