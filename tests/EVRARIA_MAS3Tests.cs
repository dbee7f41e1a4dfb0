/*
 * Plays the EVRARIA_MAS3 activity through its main menu, opening each level or animation by its
 * button and asserting on what the UI shows. Correcta reads the expected answer out of the level's
 * manager by reflection, so a test can pick the right alternative or a wrong one without knowing
 * the question. Answer builds on it to play whole rounds. After each answer the star sprite and
 * the message animator state are read together to check the grading. Every test ends with
 * NoFaults, which fails on any logged exception or error.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// EVRARIA_MAS3, the cardinal points, played from its menu as the start builds it.
public class EVRARIA_MAS3Tests : ActivityFixture
{
    static void OpenScene(string escena)
    {
        // Every scene is reached from the main menu, so it starts in the state the menu leaves.
        // The 2 s wait lets the chosen scene come up before the test looks for its objects.
        Open("EVRARIA_MAS3_MainMenu");
        Click("btn_" + escena, 2f);
    }

    // The answer the level's manager holds for the question on screen (levels 1 and 3).
    static int Correcta()
    {
        // The manager is matched by type-name prefix, so its type is never referenced. First
        // throws if no such behaviour exists in the open scene.
        var gm = Object.FindObjectsOfType<MonoBehaviour>().First(b => b.GetType().Name.StartsWith("EVRARIA_MAS3_GameManager"));
        // preguntaActual is a private instance field and AlternativaCorrecta is a public field of
        // its value. Convert turns whatever numeric type that field holds into an int.
        object pregunta = gm.GetType().GetField("preguntaActual", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(gm);
        return System.Convert.ToInt32(pregunta.GetType().GetField("AlternativaCorrecta").GetValue(pregunta));
    }

    /// <summary>
    /// The null-conditional makes a star with no override sprite read as null instead of throwing.
    /// </summary>
    static string Estrella(int i) => Get<Image>("estrella_" + i).overrideSprite?.name;
    static string Mensaje() => Get<Animator>("Canvas_MensajeBuenaMala").currentState;

    // Chooses the right alternative or the next one and answers; a miss goes on through continue.
    static void Answer(bool right)
    {
        int correcta = Correcta();
        // correcta % 4 + 1 always picks another of the alternatives 1 to 4. For example, 2 gives 3
        // and 4 wraps round to 1.
        Click("btn_alternativa_" + (right ? correcta : correcta % 4 + 1));
        // After a right answer, the next question is up by 3 s (see EM3a). The 3.5 s wait covers
        // that.
        Click("btn_respuesta", 3.5f);
        // A miss leaves the round waiting on btn_continuar, so it is pressed to move on.
        if (!right) Click("btn_continuar", 1f);
    }

    [Fact]
    public void EM3a_Level1RightAndWrongWithTheCorrectButtonMarkedAndTheHint()
    {
        OpenScene("Nivel1");
        // The hint starts hidden and btn_pista toggles it. The first press shows it with its text;
        // the second press hides the text.
        Assert.False(Shown("Image_pista_puntosCardinales"));
        Click("btn_pista");
        Assert.True(Shown("Image_pista_puntosCardinales") && Shown("txt_pista"));
        Click("btn_pista");
        Assert.False(Shown("txt_pista"));

        string primera = Get<Text>("txt_Pregunta").text;
        Click("btn_alternativa_" + Correcta());
        Click("btn_respuesta", 0.5f);
        // 0.5 s after a right answer, the praise animation is playing, the first star is marked
        // correct and no continue button is offered.
        Assert.Equal(("Anim_mensajeMuyBien", "Estrella correcta"), (Mensaje(), Estrella(1)));
        Assert.False(Shown("btn_continuar"));
        // By 3 s after the answer, the level has moved on by itself to a different question.
        Host.Run(2.5f);
        Assert.NotEqual(primera, Get<Text>("txt_Pregunta").text);

        int correcta = Correcta();
        Click("btn_alternativa_" + (correcta % 4 + 1));
        Click("btn_respuesta", 3f);
        Assert.Equal(("Anim_mensajeIntentaloConOtro", "Estrella incorrecta"), (Mensaje(), Estrella(2)));
        // After a miss, the correct button turns green and the alternatives refuse further clicks
        // until the player continues.
        Assert.Equal("Botón verde", Get<Image>("btn_alternativa_" + correcta).overrideSprite.name);
        Assert.False(Commands.Click("btn_alternativa_1"));
        string segunda = Get<Text>("txt_Pregunta").text;
        Click("btn_continuar", 1f);
        Assert.NotEqual(segunda, Get<Text>("txt_Pregunta").text);
        // Continuing brings a new question and puts the previously green button back to blue.
        Assert.Equal("Botón azul", Get<Image>("btn_alternativa_" + correcta).overrideSprite.name);
        NoFaults();
    }

    [Fact]
    public void EM3b_Level2MovesRouteClearAndTheMapAgain()
    {
        // Seed 5 fixes the random draw, which is what makes the question text asserted below
        // predictable.
        Host.Seed(5);
        OpenScene("Nivel2");
        Assert.Equal("¿Qué camino podemos recorrer para llegar a la Heladería?", Get<Text>("txt_Pregunta").text);
        Assert.Equal(new Vector2(-6.39f, -2.8f), (Vector2)GameObject.Find("Punto_Inicial").transform.position);

        // Each direction button fills the next move slot, so the second press shows Sur in
        // movimiento_2. btn_C clears all moves, which hides the first slot again.
        Click("btn_Oeste");
        Click("btn_Sur");
        Assert.Equal("Sur", Get<Image>("movimiento_2").overrideSprite.name);
        Click("btn_C");
        Assert.False(Shown("movimiento_1"));

        Host.Run(1f);
        Click("btn_Norte");
        Click("btn_Este");
        Click("btn_Este");
        // North, east, east from the start is graded correct. Three moves give four line points,
        // the last one on Punto_Final, and the map stays visible.
        Click("btn_responder", 2f);
        var line = GameObject.Find("LineRender").GetComponent<LineRenderer>();
        Assert.Equal(4, line.positionCount);
        Assert.True(Vector2.Distance(GameObject.Find("Punto_Final").transform.position, line.GetPosition(3)) < 0.01f);
        Assert.Equal(("Anim_mensajeMuyBien", "Estrella correcta"), (Mensaje(), Estrella(1)));
        Assert.False(Shown("MapaEscondido"));

        // 5 s later the round resets: the line is emptied, the map is hidden again and the moves
        // are cleared.
        Host.Run(5f);
        Assert.Equal(0, line.positionCount);
        Assert.True(Shown("MapaEscondido"));
        Assert.False(Shown("movimiento_1"));
        // btn_verEscenario shows the map for a limited time and refuses a second press meanwhile.
        // The map is hidden again by 5.1 s after the press.
        Click("btn_verEscenario", 4.5f);
        Assert.False(Shown("MapaEscondido"));
        Assert.False(Commands.Click("btn_verEscenario"));
        Host.Run(0.6f);
        Assert.True(Shown("MapaEscondido"));
        NoFaults();
    }

    [Fact]
    public void EM3c_Level3RouteDrawnAndDestinationChosen()
    {
        OpenScene("Nivel3");
        var line = GameObject.Find("LineRender").GetComponent<LineRenderer>();
        Vector2 inicio = GameObject.Find("Punto_Inicial").transform.position;
        int correcta = Correcta();
        Click("btn_alternativa_" + (correcta % 4 + 1));
        Click("btn_respuesta", 3f);
        Assert.Equal(("Anim_mensajeIntentaloConOtro", "Estrella incorrecta"), (Mensaje(), Estrella(1)));
        Assert.Equal("Botón verde", Get<Image>("btn_alternativa_" + correcta).overrideSprite.name);

        // The route of the question, read from its text, drawn step by step from the start.
        string ruta = Get<Text>("txt_Pregunta").text.Split(": ")[1].TrimEnd('?');
        // The line has one point per route letter plus the start, so a route of n steps gives n +
        // 1 points.
        Assert.Equal(ruta.Length + 1, line.positionCount);
        // Each E or O moves 2.16 units along x and each N or S moves 1.9 units along y. For
        // example, the route NEE ends at inicio + (4.32, 1.9).
        Vector2 fin = inicio + new Vector2(2.16f * (ruta.Count(c => c == 'E') - ruta.Count(c => c == 'O')), 1.9f * (ruta.Count(c => c == 'N') - ruta.Count(c => c == 'S')));
        Assert.True(Vector2.Distance(fin, line.GetPosition(ruta.Length)) < 0.01f);

        // Continuing clears the drawn route before the next question.
        Click("btn_continuar", 1f);
        Assert.Equal(0, line.positionCount);
        Answer(true);
        Assert.Equal(("Anim_mensajeMuyBien", "Estrella correcta"), (Mensaje(), Estrella(2)));
        NoFaults();
    }

    [Fact]
    public void EM3d_LevelEndPassedAndNotPassed()
    {
        OpenScene("Nivel1");
        // Three right answers out of five end in the passed animation. The second round below has
        // only two right and ends in the not-passed one.
        foreach (bool right in new[] { true, false, true, false, true }) Answer(right);
        Assert.Equal("Anim_NivelSuperado", Get<Animator>("Canvas_FinNivel").currentState);

        // btn_menu returns to the menu, from which level 1 starts afresh.
        Click("btn_menu", 1f);
        Click("btn_Nivel1", 2f);
        foreach (bool right in new[] { false, true, false, true, false }) Answer(right);
        Assert.Equal("Anim_NivelNoSuperado", Get<Animator>("Canvas_FinNivel").currentState);
        NoFaults();
    }

    [Fact]
    public void EM3e_ContextAndSistematizacionStepAndReturnToTheMenu()
    {
        OpenScene("Contexto");
        var anim = Get<Animator>("AnimacionContexto");
        // Pressing back at the very start leaves the context animation at time 0.
        Click("btn_anterior");
        Assert.Equal(0f, anim.GetCurrentAnimatorStateInfo(0).normalizedTime);
        // Three steps forward and one back leave the same state at normalized time 0.2.
        for (int i = 0; i < 3; i++) Click("btn_siguiente");
        Click("btn_anterior");
        Assert.Equal("AnimacionContexto", anim.currentState);
        Assert.Equal(0.2f, anim.GetCurrentAnimatorStateInfo(0).normalizedTime, 3);
        // Stepping on until the button disappears, with at most nine presses, ends the context and
        // leaves only the main menu loaded.
        for (int i = 0; i < 9 && Shown("btn_siguiente"); i++) Click("btn_siguiente");
        Assert.Equal(new[] { "EVRARIA_MAS3_MainMenu" }, Host.LoadedScenes);

        Click("btn_Sistematizacion", 1f);
        anim = Get<Animator>("AnimacionSistematizacion");
        // btn_adelantar is pressed every 0.1 s until it refuses, at most eleven times. By then the
        // animation is at least 90% through and the button is no longer interactable.
        for (int i = 0; i < 11 && Commands.Click("btn_adelantar"); i++) Host.Run(0.1f);
        Assert.True(anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9f);
        Assert.False(Get<Button>("btn_adelantar").interactable);
        Click("btn_menu", 1f);
        Assert.Equal(new[] { "EVRARIA_MAS3_MainMenu" }, Host.LoadedScenes);
        NoFaults();
    }
}
