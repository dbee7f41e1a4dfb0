/*
 * Drives the RTA_MEDIA2 level through its menu and buttons and checks what its scripts show and
 * count. OpenLevel, Answer and Play build on each other, and each one waits the seconds the
 * animations take before the test asserts anything. Level is looked up anew on every use, so it
 * always reads the GM in the scene that is loaded at that moment.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// RTA_MEDIA2, the picture quiz, played from its menu as the start builds it.
public class RTA_MEDIA2Tests : ActivityFixture
{
    static RTA_MEDIA2_LevelGM Level => Object.FindObjectOfType<RTA_MEDIA2_LevelGM>();

    /// <summary>
    /// The one-second wait after the level button lets the level scene load before Level looks for
    /// its GM. The menu scene is gone by then, as RM2a checks.
    /// </summary>
    static RTA_MEDIA2_LevelGM OpenLevel(int level)
    {
        Open("RTA_MEDIA2_Menu");
        Click("BtnNivel" + level, 1f);
        return Level;
    }

    /// <summary>
    /// GetComponentsInChildren also returns the Estrellas object's own transform first, and Skip(1)
    /// drops it. That leaves only the star names in the order they were added, for example
    /// EstrellaBuena(Clone) then EstrellaMala(Clone).
    /// </summary>
    static string[] Stars() => GameObject.Find("Estrellas").GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name).ToArray();

    // Picks the right alternative or the next one, answers, and waits for the answer's animation.
    static void Answer(bool right)
    {
        int correcta = Level.P_PregAct.I_RespCorr;
        // A wrong pick is the next alternative, wrapping round. A correct 3 gives 3 % 3 + 1 = 1
        // and a correct 1 gives 2, so while I_RespCorr is 1 to 3 the pick never matches it.
        Click("BtnAlternativa" + (right ? correcta : correcta % 3 + 1));
        // The 2.1 seconds match the 0.5 plus 1.6 that RM2b waits for the answer animation and the
        // star.
        Click("BtnResponder", 2.1f);
    }

    // Five answers; a wrong one goes on through the teacher correction.
    static void Play(params bool[] answers)
    {
        foreach (bool right in answers)
        {
            Answer(right);
            // Without this click a wrong answer leaves the same question up with Responder
            // disabled, and the next Answer would fail.
            if (!right) Click("BtnCorreccionProfesor");
        }
    }

    [Fact]
    public void RM2a_MenuOpensEachLevelAndTheSistematizacion()
    {
        Open("RTA_MEDIA2_Menu");
        Click("BtnSistematizacion");
        Assert.True(Shown("BtnVolver"));
        Assert.False(Shown("BtnNivel1"));
        Click("BtnVolver");
        Assert.True(Shown("BtnNivel1"));

        foreach (int level in new[] { 1, 2 })
        {
            // Host.Reset clears the previous level's scenes, so each pass opens the level from a
            // fresh menu.
            Host.Reset();
            var gm = OpenLevel(level);
            Assert.Equal(new[] { "RTA_MEDIA2_Level" }, Host.LoadedScenes);
            Assert.Equal("RTA_MEDIA2_Level", GameObject.Find("VerificadorNivel").GetComponent<VerificarNivel>().lvlActual);
            Assert.Equal(level, GameObject.FindWithTag("GM/General").GetComponent<RTA_MEDIA2_GeneralGM>().I_LevelSelected);
            Assert.Equal(level, gm.I_NAct);
            Assert.Equal(level == 1, Shown("Nivel1"));
            Assert.Equal(level == 2, Shown("Nivel2"));
        }
        // After the loop, level 2 is open, so its question text comes from S_N2Pregunta.
        Assert.Equal(Level.P_PregAct.S_N2Pregunta, Get<TMPro.TMP_Text>("TxtPregunta").text);
        NoFaults();
    }

    [Fact]
    public void RM2b_RightAndWrongAnswers()
    {
        var gm = OpenLevel(1);
        var first = gm.P_PregAct;
        Assert.Equal(first.S_N1Alterativas, new[] { 1, 2, 3 }.Select(i => Get<TMPro.TMP_Text>("TxtAlternativa" + i).text));

        Click("BtnAlternativa" + first.I_RespCorr);
        Click("BtnResponder", 0.5f);
        Assert.Equal("G", Get<Animator>("AnimBien").currentState);
        Host.Run(1.6f);
        Assert.False(Shown("AnimBien"));
        Assert.Equal(new[] { "EstrellaBuena(Clone)" }, Stars());
        Assert.NotSame(first, gm.P_PregAct);
        Assert.Equal((1, 1), (gm.I_PregAct, gm.I_RespCorr));

        var second = gm.P_PregAct;
        Click("BtnAlternativa" + (second.I_RespCorr % 3 + 1));
        Click("BtnResponder", 0.5f);
        Assert.Equal("W", Get<Animator>("AnimMal").currentState);
        Host.Run(1.6f);
        Assert.Equal(new[] { "EstrellaBuena(Clone)", "EstrellaMala(Clone)" }, Stars());
        Assert.Same(second, gm.P_PregAct);
        Assert.True(Shown("BtnCorreccionProfesor"));
        var marcada = Get<Button>("BtnAlternativa" + second.I_RespCorr);
        // After a wrong answer the right alternative shows its selected sprite. It is also the
        // only level 1 button, Responder included, that stays interactable.
        Assert.Same(marcada.spriteState.selectedSprite, marcada.GetComponent<Image>().sprite);
        Assert.All(gm.Bt_RespL1.Append(gm.Bt_Responder1), b => Assert.Equal(b == marcada, b.interactable));
        // Two questions have been asked but there is still one right answer, because the wrong one
        // does not count.
        Assert.Equal((2, 1), (gm.I_PregAct, gm.I_RespCorr));
        NoFaults();
    }

    [Fact]
    public void RM2c_TeacherCorrectionMovesOnAfterAWrongAnswer()
    {
        var gm = OpenLevel(2);
        var pregunta = gm.P_PregAct;
        Answer(false);
        // Responder stays disabled until the correction is clicked, so this click is refused.
        Assert.False(Commands.Click("BtnResponder"));

        Click("BtnCorreccionProfesor");
        Assert.False(Shown("CorreccionProfesor"));
        Assert.NotSame(pregunta, gm.P_PregAct);
        Assert.All(gm.Bt_RespL2.Append(gm.Bt_Responder2), b => Assert.True(b.interactable));
        Answer(true);
        Assert.Equal((2, 1), (gm.I_PregAct, gm.I_RespCorr));
        NoFaults();
    }

    [Fact]
    public void RM2d_HintImageToggles()
    {
        var gm = OpenLevel(1);
        Assert.False(Shown("Pista"));
        Click("BtnPista");
        Assert.Same(gm.P_PregAct.Sp_SubDiv, Get<Image>("Pista").sprite);
        Click("BtnPista");
        Assert.False(Shown("Pista"));

        // A hint shown at level 1's last question is not level 2's.
        Play(true, true, true, true);
        // The hint is opened on the fifth question and left open through the answer and the change
        // of level.
        Click("BtnPista");
        Answer(true);
        Host.Run(2f);
        Click("BtnSiguienteNivel");
        Assert.Equal((false, false), (Shown("Pista"), Shown("BtnPista")));
    }

    [Fact]
    public void RM2e_LevelEndPassesRepeatsAndGoesBackToTheMenu()
    {
        var gm = OpenLevel(1);
        // Three right answers out of five finish level 1 with the completed animation and offer
        // only the next level.
        Play(true, false, true, false, true);
        Assert.Equal("LC", Get<Animator>("AnimNivelCompleto").currentState);
        Host.Run(2f);
        Assert.True(Shown("BtnSiguienteNivel"));
        Assert.False(Shown("BtnRepetirNivel"));

        Click("BtnSiguienteNivel");
        // Moving on resets the question and right-answer counts and clears the stars.
        Assert.Equal((2, 0, 0), (gm.I_NAct, gm.I_PregAct, gm.I_RespCorr));
        Assert.True(Shown("Nivel2"));
        Assert.Empty(Stars());
        // Two right answers out of five end level 2 with the not-completed animation and offer
        // only a repeat.
        Play(true, false, false, true, false);
        Assert.Equal("LNC", Get<Animator>("AnimNivelNoCompleto").currentState);
        Host.Run(2f);
        Assert.True(Shown("BtnRepetirNivel"));
        Assert.False(Shown("BtnSiguienteNivel"));

        Click("BtnRepetirNivel");
        Assert.Equal((2, 0, 0), (gm.I_NAct, gm.I_PregAct, gm.I_RespCorr));
        Assert.False(Shown("NivelTerminado"));

        Play(false, false, false, false, false);
        Host.Run(2f);
        var general = GameObject.FindWithTag("GM/General");
        Click("BtnMenu", 1f);
        // A destroyed Unity object compares as false, so this checks that the general GM went away
        // with the level scene.
        Assert.False(general);
        Assert.Equal(new[] { "RTA_MEDIA2_Menu" }, Host.LoadedScenes);
        Assert.True(Shown("BtnNivel1"));
        NoFaults();
    }
}
