/*
 * Plays EVRARIA_MAS1 from its menu, with the menu scene loaded additively beside an empty sc_MAS
 * scene as the library would open it. Tests click buttons, drag objects and wait in simulated
 * time. They then check sprites, animator triggers, scene lists and transforms. Answer reads the
 * game manager's private expected index, so a test can pick a right or wrong picture on purpose,
 * and Play chains those answers across rounds.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// EVRARIA_MAS1, views of cube figures, played from its menu as the start builds it.
public class EVRARIA_MAS1Tests : ActivityFixture
{
    // The level 1-2 scene writes its answer pictures under the data folder.
    public EVRARIA_MAS1Tests() => Host.SetDataPath(Path.Combine(Path.GetTempPath(), "EVRARIA_MAS1Tests"));

    // The menu beside the launcher's host scene, as the library opens it, and one of its buttons.
    static void OpenFrom(string boton)
    {
        // The activity is registered before any scene loads, so its scenes can be found.
        Scenes.RegisterActivity("EVRARIA_MAS1_MainMenu", 0);
        Host.AddScene("sc_MAS", () => { });
        Host.LoadScene("sc_MAS");
        // The menu is loaded additively, so LoadedScenes keeps sc_MAS first.
        Host.LoadScene("EVRARIA_MAS1_MainMenu", LoadSceneMode.Additive);
        Host.Run(1f);
        Click(boton, 1f);
    }

    static string[] Triggers(string name) => Get<Animator>(name).triggers.ToArray();

    // Picks the picture the round expects (A to C) or the next one, and answers.
    static void Answer(bool right)
    {
        var gm = Object.FindObjectOfType<EVRARIA_MAS1_GameManager>();
        // respuestaEsperada is an index from 0 to 2 into "ABC". A wrong answer takes the next
        // letter modulo 3; for example, an expected 2 gives (2+1)%3 = 0, which is A.
        int esperada = (int)typeof(EVRARIA_MAS1_GameManager).GetField("respuestaEsperada", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gm);
        Click("btn_Alternativa" + "ABC"[right ? esperada : (esperada + 1) % 3]);
        Click("btn_Responder", 0.5f);
    }

    // Answers rounds, with Continuar after a wrong one.
    static void Play(params bool[] answers)
    {
        foreach (bool right in answers)
        {
            Answer(right);
            // After a wrong answer the round waits for Continuar, so that button is clicked before
            // moving on.
            if (!right) Click("btn_Continuar");
            Host.Run(2.5f);
        }
    }

    [Fact]
    public void EM1a_LevelRoundsEndAndTheNextLevelIsLevel2()
    {
        OpenFrom("btn_Nivel1");
        Assert.Equal("Nivel 1", Get<Text>("txt_NivelActual").text);
        var figura = GameObject.FindWithTag("FiguraActual");
        Assert.StartsWith("Prefab_N1_F", figura.name);
        Assert.StartsWith("VISTA DESDE", Get<Text>("txt_Vista").text);
        // "Prefab_N1_F" is 11 characters long, so index 11 is the figure's digit: Prefab_N1_F3
        // gives "3".
        string f = figura.name.Substring(11, 1);
        var screen = Commands.Screen();
        Assert.Contains(figura.name + " shows Nivel 1, figura " + f + " at (1, 0)", screen);
        // Each alternative must show an image for this figure, for some view 1 to 3, ending in its
        // own letter.
        Assert.All("ABC", l => Assert.Contains(screen, s => Regex.IsMatch(s, "^btn_Alternativa" + l + " shows Image_N1_F" + f + "_V[1-3]_" + l + "$")));
        Assert.False(Shown("btn_SiguienteNivel"));
        // Each alternative's override sprite is the sprite its answer script holds.
        Assert.All("ABC", l => Assert.Same(Get<EVRARIA_MAS1_CambiarImagenRespuesta>("btn_Alternativa" + l).sprAUsar, Get<Image>("btn_Alternativa" + l).overrideSprite));
        Assert.NotNull(Get<EVRARIA_MAS1_CambiarImagenRespuesta>("btn_AlternativaA").sprAUsar);

        Answer(true);
        Assert.Equal("Respuesta correcta", Get<Image>("Resultado1").sprite.name);
        Assert.Equal(new[] { "Buena" }, Triggers("Canvas_BuenasMalas"));
        Host.Run(2f);
        // The round's figure is destroyed once the result has shown, so the Unity object tests
        // false.
        Assert.False(figura);
        Assert.True(Shown("btn_Responder"));

        Answer(false);
        Assert.Equal("Respuesta incorrecta", Get<Image>("Resultado2").sprite.name);
        Assert.Equal("Mala", Triggers("Canvas_BuenasMalas").Last());
        Host.Run(3f);
        // After a wrong answer Responder stays hidden until Continuar is clicked.
        Assert.False(Shown("btn_Responder"));
        Click("btn_Continuar", 2.5f);
        Assert.Null(Get<Image>("Image_Respuesta").overrideSprite);
        // Together with the earlier rounds this makes four, and the next-level button is still
        // hidden.
        Play(false, true);
        Assert.False(Shown("btn_SiguienteNivel"));
        Play(false);
        // The fifth round ends the level. Two right out of five fires FinMalo, and the next level
        // is still offered.
        Assert.Equal(new[] { "FinMalo" }, Triggers("Canvas_FinNivel"));

        Click("btn_SiguienteNivel", 1f);
        Assert.Equal(new[] { "sc_MAS", "EVRARIA_MAS1_Nivel1Y2" }, Host.LoadedScenes);
        // The same Nivel1Y2 scene serves level 2, told apart by the checker's tag.
        Assert.Equal("Nivel2", GameObject.Find("VerificadorNivel").tag);
        Assert.Equal("Nivel 2", Get<Text>("txt_NivelActual").text);
        Assert.StartsWith("Prefab_N2_F", GameObject.FindWithTag("FiguraActual").name);
        NoFaults();
    }

    [Fact]
    public void EM1b_TransitionPausesResumesAndGoesToLevel3()
    {
        OpenFrom("btn_Nivel2");
        Play(true, true, true, true, true);
        Click("btn_SiguienteNivel", 1f);
        Assert.Equal(new[] { "sc_MAS", "EVRARIA_MAS1_Transitorio" }, Host.LoadedScenes);
        var animacion = Get<Animator>("AnimacionTransitoria");
        // The transition starts paused, with speed 0 and the "Reanudar" sprite, and each click on
        // btn_Pausa toggles both.
        Assert.Equal((0f, "Reanudar"), (animacion.speed, Get<Image>("btn_Pausa").sprite.name));
        Click("btn_Pausa");
        Assert.Equal((1f, "Pausar"), (animacion.speed, Get<Image>("btn_Pausa").sprite.name));
        Click("btn_Pausa");
        Assert.Equal(0f, animacion.speed);

        Click("btn_IrNivel3", 1f);
        Assert.Equal(new[] { "sc_MAS", "EVRARIA_MAS1_Nivel3" }, Host.LoadedScenes);
        NoFaults();
    }

    [Fact]
    public void EM1c_CubesOnTheGridAnswerTheSituation()
    {
        OpenFrom("btn_Nivel3");
        var grilla = Get<EVRARIA_MAS1_GridManager>("Grilla");
        Assert.True(Shown("Situacion1"));
        Assert.False(Shown("Situacion2"));
        Assert.True(Commands.Drag("CuboRojo", "Casilla_A1"));
        Assert.True(Commands.Drag("CuboAzul", "Casilla_C3"));
        Host.Run(0.5f);
        // After the two drops the grid's values equal the correct answer of the current situation.
        Assert.Equal(grilla.situacionActualNivel3.respuestaCorrecta, grilla.valoresGrilla);
        Assert.True(Shown("CuboRojo(Clone)"));

        Click("btn_Responder", 0.5f);
        Assert.Equal("Respuesta correcta", Get<Image>("Resultado1").sprite.name);
        Assert.Equal(new[] { "Buena" }, Triggers("Canvas_BuenasMalas"));
        Host.Run(2f);
        Assert.True(Shown("Situacion2"));
        Assert.False(Shown("Situacion1"));
        Assert.False(Shown("CuboRojo"));
        // A correct answer moves to the next situation and clears every cell back to sinColor.
        Assert.All(grilla.valoresGrilla, c => Assert.Equal(EVRARIA_MAS1_CasillaGrilla.ColorCasilla.sinColor, c));

        // A single yellow cube does not match the second situation, so the answer is wrong.
        Assert.True(Commands.Drag("CuboAmarillo", "Casilla_A2"));
        Host.Run(0.5f);
        Click("btn_Responder", 0.5f);
        Assert.Equal("Respuesta incorrecta", Get<Image>("Resultado2").sprite.name);
        Assert.Equal("Mala", Triggers("Canvas_BuenasMalas").Last());
        Click("btn_Continuar", 2.5f);
        Assert.True(Shown("Situacion3"));
        NoFaults();
    }

    [Fact]
    public void EM1d_SistematizacionTurnsTheGroupAndSwitchesButtonsAndFaces()
    {
        OpenFrom("btn_Sistematizacion");
        // The renderers are collected once, so later material checks look at the same faces.
        var caras = Object.FindObjectsOfType<MeshRenderer>();
        Click("btn_VistaFrente");
        Assert.All(caras, c => Assert.Equal(c.name == "cara1" ? "Azul borde negro" : "Blanco borde negro", c.material.name));

        Click("btn_Rotar", 4f);
        // The turn must reach 188 degrees on y, checked to two decimals, after four seconds.
        Assert.Equal(188f, GameObject.Find("GrupoCubos").transform.eulerAngles.y, 2);
        Assert.All(caras, c => Assert.Equal("Blanco borde negro", c.material.name));
        Assert.Null(Get<Image>("ImagenVista").sprite);
        // After a turn the view buttons and side labels swap.
        Assert.Equal((false, true, false, true), (Shown("btn_VistaFrente"), Shown("btn_VistaAtras"), Shown("txt_LadoOriginal"), Shown("txt_LadoGirado")));
        Click("btn_VistaAtras");
        Assert.Equal("Vista desde atrás", Get<Image>("ImagenVista").overrideSprite.name);

        Click("btn_Rotar", 4f);
        // Adding 1 and taking modulo 360 accepts a y near 0 from either side: 359.999 gives 0.999
        // and 0.001 gives 1.001.
        Assert.Equal(1f, (GameObject.Find("GrupoCubos").transform.eulerAngles.y + 1) % 360, 2);
        Assert.Equal((true, false), (Shown("btn_VistaFrente"), Shown("btn_VistaAtras")));
        NoFaults();
    }

    [Fact]
    public void EM1i_RotarPressedAgainDuringATurnTurnsBack()
    {
        OpenFrom("btn_Sistematizacion");
        // The second press comes half a second in, while the first turn is still running.
        Click("btn_Rotar", 0.5f);
        Click("btn_Rotar", 4f);
        Assert.Equal(1f, (GameObject.Find("GrupoCubos").transform.eulerAngles.y + 1) % 360, 2);
        Assert.Equal((true, false), (Shown("btn_VistaFrente"), Shown("btn_VistaAtras")));
    }

    [Fact]
    public void EM1e_InstructionsShowAndHide()
    {
        Open("EVRARIA_MAS1_MainMenu");
        Click("btn_Instrucciones");
        Assert.Equal("Anim_MostrarInstrucciones", Get<Animator>("PanelInstrucciones").currentState);
        Click("btn_CerrarInstrucciones");
        Assert.Equal("Anim_EsconderInstrucciones", Get<Animator>("PanelInstrucciones").currentState);
    }

    [Fact]
    public void EM1f_FigureTurnsWithTheMouseAndToAPresetView()
    {
        OpenFrom("btn_Nivel1");
        var figura = GameObject.Find("EVRARIA_MAS1_ParentFigura").transform;
        // Dragging across the figure turns it, so its y angle leaves 0.
        Assert.True(Commands.Drag("EVRARIA_MAS1_ParentFigura", "Image_Respuesta"));
        Assert.NotEqual(0f, figura.eulerAngles.y);

        Click("btn_VistaArriba", 3f);
        var arriba = GameObject.Find("vista6Arriba").transform.rotation;
        // Comparing absolute values of the components lets a quaternion and its negation, which
        // are the same rotation, both pass.
        Assert.All(new[] { (arriba.x, figura.rotation.x), (arriba.y, figura.rotation.y), (arriba.z, figura.rotation.z) }, c => Assert.Equal(Mathf.Abs(c.Item1), Mathf.Abs(c.Item2), 3));
        NoFaults();
    }

    [Fact]
    public void EM1h_FigureReachesTheBackViewFromTheFront()
    {
        OpenFrom("btn_Nivel1");
        var figura = GameObject.Find("EVRARIA_MAS1_ParentFigura").transform;
        Click("btn_VistaFrente", 3f);
        Click("btn_VistaAtras", 3f);
        // Going from front to back must end within half a degree of the vista4Lateral3 marker.
        Assert.InRange(Quaternion.Angle(figura.rotation, GameObject.Find("vista4Lateral3").transform.rotation), 0f, 0.5f);
    }

    [Fact]
    public void EM1g_GameManagerPutsTheAnswerSprites()
    {
        Scenes.RegisterActivity("EVRARIA_MAS1_MainMenu", 0);
        // The level scene is loaded directly, without the menu, and a single Step lets the game
        // manager set the sprites.
        Host.LoadScene("EVRARIA_MAS1_Nivel1Y2");
        Host.Step();
        Assert.Equal("ABC".Select(l => "Nivel 1, figura 1, vista 1: alternativa " + l), "ABC".Select(l => Get<Image>("btn_Alternativa" + l).overrideSprite.name));
    }
}
