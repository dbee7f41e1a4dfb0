/*
 * Plays EVRARIA_MAS2 from its menu, across its three levels and its sistematizacion screen. Levels
 * 1 and 2 are answered with the Es and No Es buttons, chosen against the current question's
 * correct answer. Level 3 is answered by dragging two labels into slots "0" and "1", which fills
 * I_OrdenRespuestasLevel3. Results are read from the level game manager's counters, the star row
 * under Estrellas and the shown objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// EVRARIA_MAS2, plane figures, played from its menu as the start builds it.
public class EVRARIA_MAS2Tests : ActivityFixture
{
    /// <summary>
    /// Looked up on every use, so it always finds the level manager in the current scene.
    /// </summary>
    static EVRARIA_MAS2_LevelGM Level => Object.FindObjectOfType<EVRARIA_MAS2_LevelGM>();

    static EVRARIA_MAS2_LevelGM OpenLevel(int level)
    {
        Open("EVRARIA_MAS2_MainMenu");
        Click("BtnJugar");
        Click("BtnNivel" + level, 1f);
        return Level;
    }

    static Vector2 At(string name) => GameObject.Find(name).transform.position;
    /// <summary>
    /// GetComponentsInChildren includes Estrellas itself first, so Skip(1) keeps only the stars.
    /// </summary>
    static string[] Stars() => GameObject.Find("Estrellas").GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name).ToArray();
    /// <summary>
    /// The row is padded with empty stars up to five: Row("EstrellaBuena(Clone)") gives that star
    /// followed by four empty ones.
    /// </summary>
    static string[] Row(params string[] shown) => shown.Concat(Enumerable.Repeat("EstrellaVacia(Clone)", 5 - shown.Length)).ToArray();

    // Levels 1 and 2: picks "Es" or "No Es", answers and waits for the animation; a miss goes on
    // to the next question.
    static void Answer(bool right)
    {
        bool es = Level.Pr_ActPregunta.S_RespuestaCorrecta == "Es";
        // Es is clicked when whether the answer is "Es" matches whether this answer should be
        // right; otherwise No Es is clicked.
        Click(es == right ? "BtnEs" : "BtnNoEs");
        Click("BtnResponder", 2.3f);
        if (!right) Click("BtnSiguientePregunta", 0.3f);
    }

    static void Play(params bool[] answers)
    {
        foreach (bool right in answers) Answer(right);
    }

    [Fact]
    public void EM2a_MenuOpensEachLevel()
    {
        foreach (int level in new[] { 1, 2, 3 })
        {
            // Each level starts from a reset host, so the previous level's scenes do not linger.
            Host.Reset();
            var gm = OpenLevel(level);
            Assert.Equal(new[] { "EVRARIA_MAS2_Level" }, Host.LoadedScenes);
            Assert.Equal("EVRARIA_MAS2_Level", GameObject.Find("VerificadorNivel").GetComponent<VerificarNivel>().lvlActual);
            Assert.Equal(level, GameObject.FindWithTag("Level/GGM").GetComponent<EVRARIA_MAS2_GeneralGM>().I_LevelSelected);
            Assert.Equal(level, gm.I_ActLevel);
            // The question text comes from S_TextoFiguras at level minus 1.
            Assert.Equal(gm.S_TextoFiguras[level - 1], Get<TMPro.TMP_Text>("TxtPregunta").text);
            Assert.Equal(level < 3, Shown("Nivel1y2"));
            Assert.Equal(level == 3, Shown("Nivel3"));
            Assert.Same(gm.Pr_ActPregunta.Sp_Figuras[0], Get<Image>(level < 3 ? "ImFigura" : "ImFigura1").sprite);
        }
        // After the loop the level 3 question is open, so both labels must show its texts.
        Assert.Equal(Level.Pr_ActPregunta.S_TextoEtiquetas, new[] { 1, 2 }.Select(i => Get<TMPro.TMP_Text>("TxtEtiqueta" + i).text));
        Host.Run(1.5f);
        Assert.False(Shown("PantallaCarga"));
        NoFaults();
    }

    [Fact]
    public void EM2b_YesNoRightAndWrong()
    {
        var gm = OpenLevel(2);
        Click(gm.Pr_ActPregunta.S_RespuestaCorrecta == "Es" ? "BtnEs" : "BtnNoEs");
        Click("BtnResponder", 0.5f);
        Assert.Equal("GoodAnim", Get<Animator>("AnimBien").currentState);
        Host.Run(1.8f);
        Assert.False(Shown("AnimBien"));
        Assert.Equal(Row("EstrellaBuena(Clone)"), Stars());
        // A right answer moves to question 2 and counts one correct.
        Assert.Equal((2, 1), (gm.I_ActPregunta, gm.I_RespuestasCorrectas));

        var pregunta = gm.Pr_ActPregunta;
        Click(pregunta.S_RespuestaCorrecta == "Es" ? "BtnNoEs" : "BtnEs");
        Click("BtnResponder", 0.5f);
        Assert.Equal("WrongAnim", Get<Animator>("AnimMal").currentState);
        Host.Run(1.8f);
        Assert.False(Shown("AnimMal"));
        Assert.Equal(Row("EstrellaBuena(Clone)", "EstrellaMala(Clone)"), Stars());
        // A wrong answer keeps the same question until BtnSiguientePregunta is clicked.
        Assert.Same(pregunta, gm.Pr_ActPregunta);
        Click("BtnSiguientePregunta", 0.3f);
        Assert.False(Shown("BtnSiguientePregunta"));
        Assert.NotSame(pregunta, gm.Pr_ActPregunta);
        Assert.Equal((3, 1), (gm.I_ActPregunta, gm.I_RespuestasCorrectas));
        NoFaults();
    }

    [Fact]
    public void EM2c_LabelsDraggedIntoTheSlots()
    {
        var gm = OpenLevel(3);
        foreach (bool right in new[] { true, false })
        {
            var orden = gm.Pr_ActPregunta.I_OrdenRespuestas;
            // The labels are numbered 1 and 2, so 3 - primera is always the other one: 1 gives 2,
            // 2 gives 1.
            int primera = right ? orden[0] : orden[1];
            // The second label dropped on slot 1 pushes the first across to slot 0.
            Assert.True(Commands.Drag("Etiqueta" + primera, "1"));
            Host.Run(0.1f);
            Assert.True(Commands.Drag("Etiqueta" + (3 - primera), "1"));
            Host.Run(0.1f);
            // The order array lists the labels by slot, so slot 0 holds primera.
            Assert.Equal(new[] { primera, 3 - primera }, gm.I_OrdenRespuestasLevel3);
            Assert.Equal("1", GameObject.Find("Etiqueta" + (3 - primera)).transform.parent.name);
            Assert.Equal(new[] { At("0"), At("1") }, new[] { At("Etiqueta" + primera), At("Etiqueta" + (3 - primera)) });
            Click("BtnResponder", 0.5f);
            Assert.Equal(right ? "GoodAnim" : "WrongAnim", Get<Animator>(right ? "AnimBien" : "AnimMal").currentState);
            Host.Run(2f);
        }
        Assert.Equal(Row("EstrellaBuena(Clone)", "EstrellaMala(Clone)"), Stars());
        Assert.Equal((2, 1), (gm.I_ActPregunta, gm.I_RespuestasCorrectas));
        Assert.False(Shown("BtnResponder"));
        Click("BtnSiguientePregunta", 0.3f);
        // The next question clears both slots to 0 and sends the labels back to their homes.
        Assert.Equal(new[] { 0, 0 }, gm.I_OrdenRespuestasLevel3);
        Assert.Equal(new[] { new Vector2(-3, -3), new Vector2(3, -3) }, new[] { At("Etiqueta1"), At("Etiqueta2") });
        Assert.True(Shown("BtnResponder"));
        NoFaults();
    }

    [Fact]
    public void EM2g_LabelCarriedOverAFullSlotLeavesItsLabelThere()
    {
        var gm = OpenLevel(3);
        Assert.True(Commands.Drag("Etiqueta1", "0"));
        Host.Run(0.1f);
        // Etiqueta2 carried over slot 0 and let go back at its home.
        DragOver("Etiqueta2", "0", "Etiquetas");
        Host.Run(0.1f);

        Assert.True(Commands.Drag("Etiqueta2", "0"));
        Host.Run(0.1f);
        // Dropping Etiqueta2 on the taken slot 0 pushes Etiqueta1 across to slot 1.
        Assert.Equal(new[] { 2, 1 }, gm.I_OrdenRespuestasLevel3);
        Assert.Equal(new[] { At("0"), At("1") }, new[] { At("Etiqueta2"), At("Etiqueta1") });
        NoFaults();
    }

    [Fact]
    public void EM2h_PushedLabelTakenBackHomeEmptiesItsSlotsAnswer()
    {
        var gm = OpenLevel(3);
        Assert.True(Commands.Drag("Etiqueta1", "1"));
        Host.Run(0.1f);
        Assert.True(Commands.Drag("Etiqueta2", "1"));
        Host.Run(0.1f);
        Assert.True(Commands.Drag("Etiqueta1", "Etiquetas"));
        Host.Run(0.1f);
        // Taking the pushed label home empties slot 0 and leaves Etiqueta2 in slot 1.
        Assert.Equal(new[] { 0, 2 }, gm.I_OrdenRespuestasLevel3);
        NoFaults();
    }

    [Fact]
    public void EM2d_LevelEndNextRepeatAndBackToTheMenu()
    {
        var gm = OpenLevel(1);
        // Three right out of five passes the level.
        Play(true, false, true, false, true);
        Assert.True(Shown("TxtNivelSuperado"));
        Assert.False(Shown("TxtNivelNoSuperado"));
        Assert.True(Shown("BtnSiguienteNivel"));

        Click("BtnSiguienteNivel", 1f);
        Assert.Equal((2, 1, 0), (gm.I_ActLevel, gm.I_ActPregunta, gm.I_RespuestasCorrectas));
        Assert.Equal("¿Es un círculo?", Get<TMPro.TMP_Text>("TxtPregunta").text);
        Assert.Equal(Row(), Stars());
        // Two right out of five does not, so the next level is not offered.
        Play(false, true, false, true, false);
        Assert.True(Shown("TxtNivelNoSuperado"));
        Assert.False(Shown("BtnSiguienteNivel"));

        Click("BtnRepetir", 0.3f);
        // Repeating resets the question and correct counters but keeps the level.
        Assert.Equal((2, 1, 0), (gm.I_ActLevel, gm.I_ActPregunta, gm.I_RespuestasCorrectas));
        Assert.False(Shown("CambioNivel"));
        Play(true, true, true, true, true);
        var general = GameObject.FindWithTag("Level/GGM");
        Click("BtnMenu", 1f);
        // Going back to the menu destroys the general manager object found before the click.
        Assert.False(general);
        Assert.Equal(new[] { "EVRARIA_MAS2_MainMenu" }, Host.LoadedScenes);
        Assert.True(Shown("BtnJugar"));
        NoFaults();
    }

    [Fact]
    public void EM2e_SistematizacionStepsWithinItsBounds()
    {
        Open("EVRARIA_MAS2_MainMenu");
        Click("BtnSistematizacion");
        var animator = Get<Animator>("AnimSistematizacion");
        Assert.False(Shown("BtnSistemAnterior"));
        for (int i = 2; i <= 5; i++)
        {
            Click("BtnSistemSiguiente");
            Assert.Equal(i.ToString(), animator.currentState);
        }
        // At step 5 the next button can no longer be clicked.
        Assert.False(Commands.Click("BtnSistemSiguiente"));
        Click("BtnSistemAnterior");
        Assert.Equal("4", animator.currentState);
        Click("BtnVolver");
        Click("BtnSistematizacion");
        // Leaving and reopening the screen resets the animation and hides the previous button.
        Assert.Equal("AnimVacia", animator.currentState);
        Assert.False(Shown("BtnSistemAnterior"));
        NoFaults();
    }

    [Fact]
    public void EM2f_InfoMessageOpensAndCloses()
    {
        OpenLevel(1);
        Click("BtnInfo");
        Assert.Equal("animMensajeInfo_abrir", Get<Animator>("MensajeInfo").currentState);
        Assert.StartsWith("Mira la figura", Get<TMPro.TMP_Text>("TxtMensajeInfo").text);
        Click("BtnCerrarInfo");
        Assert.Equal("animMensajeInfo_cerrar", Get<Animator>("MensajeInfo").currentState);
        NoFaults();
    }
}
