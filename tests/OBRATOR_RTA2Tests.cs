/*
 * Plays the runners activity: an intro that types its texts, a menu with a stepped
 * sistematización, and a level of five rounds. Each round starts with phase 1, where the player
 * picks the graduation and drags one label per runner onto numbered marks. Phase 2 follows, with
 * three timed multiple-choice questions. A wrong answer or a timeout in phase 2 sends the same
 * round back to phase 1. The helpers read the right graduation, mark order and answers from
 * Pr_PreguntaAct, so they can play any case.
 */
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// OBRATOR_RTA2, runners on a number line, played from its intro as the start builds it.
public class OBRATOR_RTA2Tests : ActivityFixture
{
    /// <summary>
    /// Looked up on each read, so it always refers to the open level.
    /// </summary>
    static OBRATOR_RTA2_LevelGameManager Level => Object.FindObjectOfType<OBRATOR_RTA2_LevelGameManager>();

    // The intro skipped to its last text, which leads to the menu.
    static void OpenMenu()
    {
        Open("OBRATOR_RTA2_Intro");
        for (int i = 0; i < 5; i++) Click("BtnSaltar");
        // The 5 s wait lets the menu scene load after the last skip.
        Host.Run(5f);
    }

    static OBRATOR_RTA2_LevelGameManager OpenLevel()
    {
        OpenMenu();
        Click("BtnJugar", 1f);
        return Level;
    }

    static void Drag(string label, int mark) => Assert.True(Commands.Drag(label, mark.ToString()));

    // Where the case puts runner k.
    static int Mark(int k) => Level.Pr_PreguntaAct.I_OrdenRespuestas.IndexOf(k);

    // The right step, every runner on its mark, answered and continued to phase 2.
    static void Phase1()
    {
        Click("BtnGraduacion" + Level.Pr_PreguntaAct.I_GraduacionCorr);
        // Labels are numbered 1 to n, where n is the number of runner distances.
        for (int k = 1; k <= Level.Pr_PreguntaAct.I_DistanciaCorredores.Length; k++) Drag("Etiqueta" + k, Mark(k));
        // The 3 s wait lets the result animation finish before Continuar.
        Click("BtnResponder", 3f);
        Click("BtnContinuar");
    }

    // Picks the right answer or the next one, answers and continues.
    static void Answer(bool right, float seconds = 3f)
    {
        int correcta = Level.Pr_PreguntaAct.Pregunta[Level.I_SubPreAct].I_RCorr;
        // The wrong option cycles through the three answers: 1 → 2, 2 → 3, 3 → 1.
        Click("BtnRespuesta" + (right ? correcta : correcta % 3 + 1));
        Click("BtnResponder", seconds);
        Click("BtnContinuar");
    }

    [Fact]
    public void OR2a_IntroTypesItsTextsAndEndsInTheMenu()
    {
        Open("OBRATOR_RTA2_Intro");
        var intro = Object.FindObjectOfType<OBRATOR_RTA2_AnimInGameManager>();
        Host.Run(3f);
        // After 3 s the dialogue holds only a prefix of S_Text1 while it types; 1.5 s later the
        // whole text is shown.
        Assert.StartsWith(Get<TMP_Text>("TxtDialogo").text, intro.S_Text1);
        Assert.NotEqual(intro.S_Text1, Get<TMP_Text>("TxtDialogo").text.Trim());
        Host.Run(1.5f);
        Assert.Equal(intro.S_Text1, Get<TMP_Text>("TxtDialogo").text.Trim());
        Host.Run(3f);
        // The first dialogue then empties and the second starts; 20 s later the menu has loaded.
        Assert.Equal("", Get<TMP_Text>("TxtDialogo").text);
        Assert.StartsWith("Los corredores", Get<TMP_Text>("TxtDialogo2").text);
        Host.Run(20f);
        Assert.Equal(new[] { "OBRATOR_RTA2_Menu" }, Host.LoadedScenes);
        Assert.True(Shown("BtnJugar"));
        NoFaults();
    }

    [Fact]
    public void OR2b_MenuOpensTheLevelAndStepsTheSistematizacion()
    {
        OpenMenu();
        var sistem = Object.FindObjectOfType<OBRATOR_RTA2_MenuGameManager>().Sistem.GetComponent<Animator>();
        Click("BtnSistematizacion");
        Assert.False(Shown("BtnJugar"));
        Click("BtnAtras");
        // Atras on the first slide stays at state "0", and five Adelante steps stop at "4", so the
        // slides run 0–4.
        Assert.Equal("0", sistem.currentState);
        for (int i = 0; i < 5; i++) Click("BtnAdelante");
        Assert.Equal("4", sistem.currentState);
        Click("BtnAtras");
        Assert.Equal("3", sistem.currentState);
        Click("BtnVolver");
        Assert.False(Shown("Sistematizacion"));

        Click("BtnJugar", 1f);
        Assert.Equal(new[] { "OBRATOR_RTA2_Level" }, Host.LoadedScenes);
        Assert.True(Shown("Fase1"));
        // The level starts on the first round's question set.
        Assert.Equal(Level.Pr_Jugada1, Level.Pr_Preguntas);
        Assert.Equal(Level.Pr_PreguntaAct.I_DistanciaCorredores[0], Get<TMP_Text>("TxtDistancia1").text);
        NoFaults();
    }

    [Fact]
    public void OR2c_ChooseTheStepDragTheRunnersAndVerify()
    {
        var gm = OpenLevel();
        // Dragging a label before any graduation is chosen opens the ElegirGraduacion prompt and
        // leaves the label at its origin.
        Drag("Etiqueta1", 0);
        Host.Run(0.1f);
        Assert.True(Shown("ElegirGraduacion"));
        Assert.Equal("Origen1", Commands.Find("Etiqueta1").transform.parent.name);

        Click("BtnGraduacion" + gm.Pr_PreguntaAct.I_GraduacionCorr);
        int uno = Mark(1), dos = Mark(2);
        Drag("Etiqueta1", dos);
        Drag("Etiqueta2", uno);
        // Dropping label 1 on the mark label 2 holds swaps them: label 2 takes label 1's former
        // mark. I_OrdenRespuestasFase1 maps each mark to the label on it.
        Drag("Etiqueta1", uno);
        Assert.Equal((1, 2), (gm.I_OrdenRespuestasFase1[uno], gm.I_OrdenRespuestasFase1[dos]));
        Assert.Equal(dos.ToString(), Commands.Find("Etiqueta2").transform.parent.name);

        Host.Run(1.1f);
        // Dropped off the line, here on a runner, label 2 goes home and its mark resets to 0,
        // which means empty.
        Assert.True(Commands.Drag("Etiqueta2", "Corredor2"));
        Assert.Equal("Origen2", Commands.Find("Etiqueta2").transform.parent.name);
        Assert.Equal(0, gm.I_OrdenRespuestasFase1[dos]);

        // The swapped order is wrong. After Continuar, phase 1 repeats with every mark emptied and
        // the labels back at their origins.
        Click("BtnResponder", 0.5f);
        Assert.Equal("WrongAnim", Get<Animator>("AnimMal").currentState);
        Host.Run(2.5f);
        Click("BtnContinuar");
        Assert.Equal(1, gm.I_FaseAct);
        Assert.All(gm.I_OrdenRespuestasFase1, v => Assert.Equal(0, v));
        Assert.Equal("Origen1", Commands.Find("Etiqueta1").transform.parent.name);

        Click("BtnGraduacion" + gm.Pr_PreguntaAct.I_GraduacionCorr);
        for (int k = 1; k <= gm.Pr_PreguntaAct.I_DistanciaCorredores.Length; k++) Drag("Etiqueta" + k, Mark(k));
        Click("BtnResponder", 0.5f);
        Assert.Equal("GoodAnim", Get<Animator>("AnimBien").currentState);
        Host.Run(2.5f);
        Click("BtnContinuar");
        Assert.Equal(2, gm.I_FaseAct);
        Assert.True(Shown("Fase2"));
        // Phase 2 draws runner 1's sprite at the mark it was placed on.
        Assert.Equal(gm.Pr_PreguntaAct.Sp_Corredores[0], Get<Image>("CorredorF2_" + Mark(1)).sprite);
        NoFaults();
    }

    [Fact]
    public void OR2d_Phase2RightWrongAndTimeout()
    {
        var gm = OpenLevel();
        Phase1();
        Answer(true);
        Assert.Equal(1, gm.I_SubPreAct);
        Assert.True(Shown("ImRespuestaB1"));
        Answer(true);
        Assert.Equal(2, gm.I_SubPreAct);
        Assert.False(Shown("ImRespuestaB1"));
        Assert.Equal(gm.Pr_PreguntaAct.Pregunta[2].S_Pregunta0, Get<TMP_Text>("TxtPregunta0").text);

        Click("BtnRespuesta" + gm.Pr_PreguntaAct.Pregunta[2].I_RCorr);
        // An option picked but not answered does not stop the timer. After 29 s it reads 1, and by
        // 30.5 s the question times out as wrong.
        Host.Run(29f);
        Assert.Equal("1", Get<TMP_Text>("Tiempo").text);
        Host.Run(1.5f);
        Assert.Equal("WrongAnim", Get<Animator>("AnimMal").currentState);
        Host.Run(1.5f);
        Click("BtnContinuar");
        // A timeout returns the same round to phase 1 with the sub-question reset.
        Assert.Equal((1, 1, 0), (gm.I_JugadaAct, gm.I_FaseAct, gm.I_SubPreAct));

        Phase1();
        Answer(false);
        Assert.Equal((1, 1, 0), (gm.I_JugadaAct, gm.I_FaseAct, gm.I_SubPreAct));
        Assert.True(Shown("Fase1"));
        NoFaults();
    }

    [Fact]
    public void OR2e_FiveRoundsEndInTheMenu()
    {
        var gm = OpenLevel();
        for (int jugada = 1; jugada <= 5; jugada++)
        {
            Assert.Equal((jugada, 1), (gm.I_JugadaAct, gm.I_FaseAct));
            Phase1();
            Answer(true);
            Answer(true);
            // The last round's 6 s wait covers its ending before the menu loads.
            Answer(true, jugada < 5 ? 3f : 6f);
        }
        Host.Run(1f);
        Assert.Equal(new[] { "OBRATOR_RTA2_Menu" }, Host.LoadedScenes);
        NoFaults();
    }

    // Continuar follows the answer as scored, not labels moved or an option picked after it.
    [Fact]
    public void OR2f_ContinuarFollowsTheScoredAnswer()
    {
        var gm = OpenLevel();
        Click("BtnGraduacion" + gm.Pr_PreguntaAct.I_GraduacionCorr);
        Click("BtnResponder", 3f);
        for (int k = 1; k <= gm.Pr_PreguntaAct.I_DistanciaCorredores.Length; k++) Drag("Etiqueta" + k, Mark(k));
        // Labels placed after Responder has scored an empty placement do not count: Continuar
        // still repeats phase 1.
        Click("BtnContinuar");
        Assert.Equal(1, gm.I_FaseAct);

        Phase1();
        int correcta = gm.Pr_PreguntaAct.Pregunta[0].I_RCorr;
        Click("BtnRespuesta" + (correcta % 3 + 1));
        Click("BtnResponder", 3f);
        Click("BtnRespuesta" + correcta);
        Click("BtnContinuar");
        // Choosing the right option after a wrong one was scored still sends the round back to
        // phase 1.
        Assert.Equal((1, 0), (gm.I_FaseAct, gm.I_SubPreAct));
        NoFaults();
    }

    // A wrong answer, phase 1 again and back in phase 2 within the time: the new try gets its whole time.
    [Fact]
    public void OR2g_ATimerOfAnEarlierTryEndsNoNewOne()
    {
        var gm = OpenLevel();
        Phase1();
        Answer(false);
        Phase1();
        Host.Run(25f);
        Assert.False(Shown("AnimMal") || Shown("BtnContinuar"));
        // 25 s into the new phase 2, the clock reads 5, so this try got its own full time.
        Assert.Equal((2, "5"), (gm.I_FaseAct, Get<TMP_Text>("Tiempo").text));
        NoFaults();
    }

    // A label dragged across a slot another label holds and let go away from the line leaves that
    // slot taken: a later drop there sends its label home, not on top of it.
    [Fact]
    public void OR2h_ALabelPassingATakenSlotLeavesItTaken()
    {
        var gm = OpenLevel();
        Click("BtnGraduacion" + gm.Pr_PreguntaAct.I_GraduacionCorr);
        string uno = Mark(1).ToString();
        Drag("Etiqueta2", Mark(1));
        DragOver("Etiqueta1", uno, "Origen1");
        Assert.Equal(("Origen1", uno), (Commands.Find("Etiqueta1").transform.parent.name, Commands.Find("Etiqueta2").transform.parent.name));

        Drag("Etiqueta1", Mark(1));
        Assert.Equal((uno, "Origen2"), (Commands.Find("Etiqueta1").transform.parent.name, Commands.Find("Etiqueta2").transform.parent.name));
        Assert.Equal(1, gm.I_OrdenRespuestasFase1[Mark(1)]);
        NoFaults();
    }
}
