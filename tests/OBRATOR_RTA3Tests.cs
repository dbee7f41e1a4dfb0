/*
 * Plays the fractions activity: a menu with an information panel and Concluyamos, and three levels
 * of five plays each. In a play the player picks a graduation and drags each fraction onto a mark
 * of the line. A right answer earns a good star. A first miss shows a retry, sends the fractions
 * home and re-enables the graduations. A second miss marks a bad star and moves on to the next
 * play. After five plays, three right answers pass the level and two do not; the end offers the
 * next level or a repeat.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// OBRATOR_RTA3, fractions on a number line, played from its menu as the start builds it.
public class OBRATOR_RTA3Tests : ActivityFixture
{
    static OBRATOR_RTA3_GMLevel Level => Object.FindObjectOfType<OBRATOR_RTA3_GMLevel>();

    static OBRATOR_RTA3_GMLevel OpenLevel(int level)
    {
        Open("OBRATOR_RTA3_Menu");
        Click("BtnNivel" + level, 1f);
        return Level;
    }

    /// <summary>
    /// Expects an override sprite on the star; the name read would fail without one.
    /// </summary>
    static string Star(int i) => Get<Image>("Estrella" + i).overrideSprite.name;

    // Mark j of the line of step n: "n#2" where the line itself bears that name.
    static string Mark(int j, int n) => j == n ? j + "#2" : j.ToString();

    // One of the right steps and each fraction on its mark for it.
    static void Place(int which = 0)
    {
        // A question may accept several graduations; which picks one of them by index.
        int n = Level.Pr_PreguntaAct.I_GradCorr[which];
        Click("BtnGraduacion" + n);
        var orden = Level.Pr_PreguntaAct.I_PosCorr[which].I_OrdenCorr;
        for (int j = 0; j < orden.Count; j++)
        {
            // A zero in the order means no fraction goes on that mark. For example, the order [0,
            // 2, 1] drags Fraccion2 to mark 1 and Fraccion1 to mark 2.
            if (orden[j] != 0) Assert.True(Commands.Drag("Fraccion" + orden[j], Mark(j, n)));
        }
    }

    static void Respond()
    {
        Click("BtnResponder", 2.6f);
        Click("BtnContinuar");
    }

    // A right answer, or two misses (answered with no step chosen).
    static void Play(params bool[] answers)
    {
        foreach (bool right in answers)
        {
            if (right) Place();
            else Respond();
            // A right play is Place then Respond. A miss plays Respond twice with nothing placed,
            // which uses up both tries of the play.
            Respond();
        }
    }

    [Fact]
    public void OR3a_MenuOpensALevelAndTheInformation()
    {
        Open("OBRATOR_RTA3_Menu");
        Click("BtnInformacion");
        Assert.Equal("Anim_abrirInformacion", Get<Animator>("Informacion").currentState);
        Assert.StartsWith("Elige la graduación", Get<TMP_Text>("TxtInformacion").text);
        Click("BtnCerrarInformacion");
        Assert.Equal("Anim_cerrarInformacion", Get<Animator>("Informacion").currentState);

        Click("BtnNivel2", 1f);
        var gm = Level;
        Assert.Equal(new[] { "OBRATOR_RTA3_Level" }, Host.LoadedScenes);
        Assert.Equal("OBRATOR_RTA3_Level", GameObject.Find("VerificadorNivel").GetComponent<VerificarNivel>().lvlActual);
        Assert.Equal((1, 2, 1), (GameObject.FindWithTag("Game/GM/General").GetComponent<OBRATOR_RTA3_GMGeneral>().I_Nivel, gm.I_NivelAct, gm.I_JugadaAct));
        Assert.True(Shown("Fondo2"));
        Assert.False(Shown("Fondo1"));
        Assert.Same(gm.Nivel2_1[0], gm.Pr_PreguntaAct);
        Assert.Equal(new[] { "2", "7" }, new[] { 1, 2 }.Select(i => Get<TMP_Text>("Numerador" + i).text));
        // Level 2's first question shows graduations 4, 5 and 6, the part of each name after
        // "BtnGraduacion".
        Assert.Equal(new[] { "4", "5", "6" }, gm.G_Graduaciones.Where(g => g.activeSelf).Select(g => g.name.Substring(13)));
        NoFaults();
    }

    [Fact]
    public void OR3b_ChooseTheStepPlaceTheFractionsAndVerify()
    {
        var gm = OpenLevel(3);
        // Uses the second right graduation of level 3's first question; the recorded order must
        // equal its order.
        Place(1);
        Assert.Equal(gm.Pr_PreguntaAct.I_PosCorr[1].I_OrdenCorr, gm.I_OrdenRespuestas);
        // Choosing a graduation and placing fractions disables every graduation button.
        Assert.All(gm.G_Graduaciones, g => Assert.False(g.GetComponent<Button>().interactable));
        Click("BtnResponder", 0.5f);
        Assert.Equal("Corr", Get<Animator>("AnimCorrecto").currentState);
        Assert.Equal("Estrella buena", Star(1));
        Host.Run(2.1f);
        Click("BtnContinuar");

        int n = gm.Pr_PreguntaAct.I_GradCorr[0];
        Click("BtnGraduacion" + n);
        // Fraccion1 on mark 0 is a first miss: the retry animation plays and the star stays empty.
        Assert.True(Commands.Drag("Fraccion1", "0"));
        Assert.Equal(1, gm.I_OrdenRespuestas[0]);
        Click("BtnResponder", 0.5f);
        Assert.Equal("InCOrr", Get<Animator>("AnimIntentaloDeNuevo").currentState);
        Assert.Equal("Estrella vacía", Star(2));
        Host.Run(2.1f);
        Click("BtnContinuar");
        // The play stays the same, with I_Etapa 1, the fraction back home and the graduations
        // enabled again.
        Assert.Equal((1, 2), (gm.I_Etapa, gm.I_JugadaAct));
        Assert.Equal("OrigenFraccion1", Commands.Find("Fraccion1").transform.parent.name);
        Assert.True(gm.G_Graduaciones[0].GetComponent<Button>().interactable);

        Click("BtnResponder", 0.5f);
        Assert.Equal("InCOrr", Get<Animator>("AnimIncorrecto").currentState);
        Assert.Equal("Estrella mala", Star(2));
        Host.Run(2.1f);
        Click("BtnContinuar");
        // The second miss gives the bad star and moves to play 3 with one right so far.
        Assert.Equal((0, 3, 1), (gm.I_Etapa, gm.I_JugadaAct, gm.I_PregCorrectas));
        NoFaults();
    }

    [Fact]
    public void OR3c_LevelEndNextRepeatAndBackToTheMenu()
    {
        var gm = OpenLevel(1);
        // Three right of five passes; the next-level button appears after the 2.6 s animation.
        Play(true, true, false, true, false);
        Assert.Equal("LSup", Get<Animator>("AnimNivelSuperado").currentState);
        Host.Run(2.6f);
        Assert.True(Shown("BtnSiguienteNivel"));
        Assert.False(Shown("BtnRepetirNivel"));

        Click("BtnSiguienteNivel");
        Assert.Equal((2, 1, 0), (gm.I_NivelAct, gm.I_JugadaAct, gm.I_PregCorrectas));
        Assert.True(Shown("Fondo2"));
        Assert.Equal("Estrella vacía", Star(1));
        Play(false, true, false, true, false);
        Assert.Equal("InCOrr", Get<Animator>("AnimNivelNoSuperado").currentState);
        Host.Run(2.6f);
        Assert.True(Shown("BtnRepetirNivel"));
        Assert.False(Shown("BtnSiguienteNivel"));

        Click("BtnRepetirNivel");
        // Repeating the level resets its play and right-answer counters.
        Assert.Equal((2, 1, 0), (gm.I_NivelAct, gm.I_JugadaAct, gm.I_PregCorrectas));
        Play(false, false, false, false, false);
        Host.Run(2.6f);
        Click("BtnMenu", 1f);
        Assert.Equal(new[] { "OBRATOR_RTA3_Menu" }, Host.LoadedScenes);
        Assert.Equal("OBRATOR_RTA3_Menu", GameObject.Find("VerificadorNivel").GetComponent<VerificarNivel>().lvlActual);
        Assert.Equal(0, GameObject.FindWithTag("Game/GM/General").GetComponent<OBRATOR_RTA3_GMGeneral>().I_Nivel);
        Assert.True(Shown("BtnNivel1"));
        NoFaults();
    }

    [Fact]
    public void OR3d_ConcluyamosPlaysAndPauses()
    {
        Open("OBRATOR_RTA3_Menu");
        Click("BtnConcluyamos");
        Assert.False(Shown("BtnNivel1"));
        var concluyamos = Get<Animator>("Concluyamos");
        // Before Reproducir the animator is disabled and the pause button is hidden.
        Assert.False(concluyamos.enabled || Shown("BtnPausar"));

        // The pause button shows as the animation starts; both buttons hide at its end.
        Click("BtnReproducir", 1f);
        Click("BtnPausar", 1f);
        float t = concluyamos.GetCurrentAnimatorStateInfo(0).normalizedTime;
        Host.Run(1f);
        // While paused, the animation's normalized time stays the same over a full second.
        Assert.Equal(t, concluyamos.GetCurrentAnimatorStateInfo(0).normalizedTime);
        Click("BtnReproducir", 10f);
        Assert.True(concluyamos.GetCurrentAnimatorStateInfo(0).normalizedTime > t && Shown("BtnPausar"));
        Host.Run(10f);
        Assert.False(Shown("BtnPausar") || Shown("BtnReproducir"));

        Click("BtnVolver");
        Assert.True(Shown("BtnNivel1"));
        NoFaults();
    }

    // A fraction dragged across a mark another fraction holds and let go away from the line leaves
    // that mark taken: a later drop there sends its fraction home, not on top of it.
    [Fact]
    public void OR3e_AFractionPassingATakenMarkLeavesItTaken()
    {
        var gm = OpenLevel(1);
        int n = gm.Pr_PreguntaAct.I_GradCorr[0];
        Click("BtnGraduacion" + n);
        Assert.True(Commands.Drag("Fraccion2", Mark(1, n)));
        DragOver("Fraccion1", Mark(1, n), "OrigenFraccion1");
        // The parent check expects "1", so this question's right step is other than 1.
        Assert.Equal(("OrigenFraccion1", "1"), (Commands.Find("Fraccion1").transform.parent.name, Commands.Find("Fraccion2").transform.parent.name));

        Assert.True(Commands.Drag("Fraccion1", Mark(1, n)));
        Assert.Equal(("1", "OrigenFraccion2"), (Commands.Find("Fraccion1").transform.parent.name, Commands.Find("Fraccion2").transform.parent.name));
        // I_OrdenRespuestas maps each mark to the fraction on it.
        Assert.Equal(1, gm.I_OrdenRespuestas[1]);
        NoFaults();
    }
}
