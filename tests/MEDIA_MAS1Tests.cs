/*
 * Plays the MEDIA_MAS1 volume activity through its menu and scenes, and checks what a player would
 * see. It covers scene loading, the exploratory cube grid, turning the figure, the three question
 * levels, passing or repeating a level, the closing animation and the instructions panel. Each
 * test opens a scene through the fixture. It acts on objects by name by clicking, typing and
 * setting controls, advances simulated time with Host.Run, and ends with NoFaults. The Answer
 * overloads read the correct values from the level's current question object, so they work
 * whichever question is showing, and they shift exactly one value by one to make an answer wrong.
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

// MEDIA_MAS1, volume of solids, played from its menu as the start builds it.
public class MEDIA_MAS1Tests : ActivityFixture
{
    // The menu, then one of its scenes past its loading panel.
    static T OpenFromMenu<T>(string boton) where T : Object
    {
        Open("MEDIA_MAS1_MainMenu");
        // The 2.1 s run after the click covers the loading panel, so the scene's component exists
        // when FindObjectOfType looks for it; if the scene holds none, the result is null.
        Click(boton, 2.1f);
        return Object.FindObjectOfType<T>();
    }

    static string Text(string name) => Get<TMP_Text>(name).text;
    static string Star(int i) => Get<Image>("Estrella" + i).sprite.name;
    /// <summary>
    /// Grid cubes are found as active clones of Cubo, which keeps other objects in the scene out of
    /// the count.
    /// </summary>
    static int Cubes() => Host.Active().Count(g => g.name == "Cubo(Clone)");
    /// <summary>
    /// InvariantCulture gives a dot whatever the machine's culture, and the dot is then swapped for
    /// a comma as the level fields expect, e.g. 13.5f becomes "13,5".
    /// </summary>
    static string Decimal(float f) => f.ToString(CultureInfo.InvariantCulture).Replace('.', ',');

    // Each level's answers (one off when wrong), typed and chosen as a player would, then Responder.
    static void Answer(MEDIA_MAS1_PreguntasL1 p, bool right)
    {
        // A wrong Level 1 answer changes only the cube count, e.g. 12 becomes 13, so exactly one
        // field is off while the volume and unit stay right.
        Commands.Type("InputCubos", (p.I_Cubos + (right ? 0 : 1)).ToString());
        Commands.Type("InputVolumen", p.I_Volumen.ToString());
        Commands.Set("DropdownMedida", p.I_Medida.ToString());
        Click("BtnResponder", 2.4f);
    }
    static void Answer(MEDIA_MAS1_PreguntasL2 p, bool right)
    {
        // A wrong Level 2 answer changes only the area, by one, and leaves the volume and both
        // units right.
        Commands.Type("InputArea", Decimal(p.F_Area + (right ? 0 : 1)));
        Commands.Set("DropdownArea", p.I_MedidaArea.ToString());
        Commands.Type("InputVolumen", Decimal(p.F_Volumen));
        Commands.Set("DropdownVolumen", p.I_MedidaVolumen.ToString());
        Click("BtnResponder", 2.4f);
    }
    static void Answer(MEDIA_MAS1_PreguntasL3 p, bool right)
    {
        // Level 3 has a single numeric field, so a wrong answer is the volume plus one.
        Commands.Type("InputVolumen", Decimal(p.F_Volumen + (right ? 0 : 1)));
        Commands.Set("DropdownVolumen", p.I_MedidaVolumen.ToString());
        Click("BtnResponder", 2.4f);
    }

    [Fact]
    public void MM1a_MenuButtonsLoadTheirScenes()
    {
        Open("MEDIA_MAS1_MainMenu");
        // Each pair is a menu button and the scene it must load; the loop returns to the menu
        // after each one, so every button is pressed from a fresh menu.
        foreach (var (boton, escena) in new[] { ("BtnExploratorio", "MEDIA_MAS1_Exploratorio"), ("BtnNivel1", "MEDIA_MAS1_Level1"),
            ("BtnNivel2", "MEDIA_MAS1_Level2"), ("BtnNivel3", "MEDIA_MAS1_Level3"), ("BtnSistematizacion", "MEDIA_MAS1_Sistematizacion") })
        {
            Click(boton, 1f);
            // Only the chosen scene stays loaded, so the menu is unloaded rather than kept
            // underneath.
            Assert.Equal(new[] { escena }, Host.LoadedScenes);
            // The scene's VerificadorNivel must report the scene's own name as its current level.
            Assert.Equal(escena, GameObject.Find("VerificadorNivel").GetComponent<VerificarNivel>().lvlActual);
            Click("BtnMenu", 1f);
            Assert.Equal(new[] { "MEDIA_MAS1_MainMenu" }, Host.LoadedScenes);
        }
        NoFaults();
    }

    [Fact]
    public void MM1b_ExploratorioGridFollowsTheSliders()
    {
        OpenFromMenu<MEDIA_MAS1_AddCubes>("BtnExploratorio");
        // The sliders start at one cube, shown as 1 cm³.
        Assert.Equal((1, "Volumen: 1 cm<sup>3"), (Cubes(), Text("Text_Volumen")));
        Commands.Set("SliderAlto", "3");
        Commands.Set("SliderAncho", "4");
        Commands.Set("SliderLargo", "5");
        // 3 × 4 × 5 gives 60 cubes, and the volume text follows the cube count.
        Assert.Equal((60, "Volumen: 60 cm<sup>3"), (Cubes(), Text("Text_Volumen")));
        Commands.Set("SliderAlto", "1");
        // Dropping the height to 1 leaves 4 × 5 = 20 cubes, so the grid also removes cubes and
        // does not only add them.
        Assert.Equal((20, "Volumen: 20 cm<sup>3"), (Cubes(), Text("Text_Volumen")));
        NoFaults();
    }

    [Fact]
    public void MM1c_FigureTurnsWithTheMouseAndToAPresetView()
    {
        OpenFromMenu<MEDIA_MAS1_RotarObjeto>("BtnExploratorio");
        var figura = GameObject.Find("Cubos").transform;
        // A drag from the figure toward the view button must turn it by more than 30 degrees from
        // its starting rotation.
        Assert.True(Commands.Drag("Cubos", "BtnVistaArriba"));
        Assert.True(Quaternion.Angle(Quaternion.identity, figura.rotation) > 30);

        Click("BtnVistaAbajo");
        // The preset turn is still running here, and the original-view button refuses the click
        // until it ends.
        Assert.False(Commands.Click("BtnVistaOriginal"));
        Host.Run(1.5f);
        // After 1.5 s the figure lies within 1 degree of the Vista7Abajo marker's rotation.
        Assert.True(Quaternion.Angle(GameObject.Find("Vista7Abajo").transform.rotation, figura.rotation) < 1);
        Assert.True(Commands.Click("BtnVistaOriginal"));
        NoFaults();
    }

    [Fact]
    public void MM1d_Level1AnswersAndTheTimerFromQuestion2()
    {
        var gm = OpenFromMenu<MEDIA_MAS1_GMLevel1>("BtnNivel1");
        Assert.Equal("Prisma de 3 × 2 × 2 cubos de 1 cm de arista", gm.Ri_ImagenCam.texture.name);
        Commands.Set("SliderX", "3");
        // Slider X moves the inner cube to x = 3 and labels it "3".
        Assert.Equal(("3", 3f), (Text("TxtPosX"), GameObject.Find("CuboInterior").transform.position.x));
        // Even after 61 s the first question has no timer and still offers Responder, so the timer
        // starts only from question 2.
        Host.Run(61f);
        Assert.False(Shown("Temporizador"));
        Assert.True(Shown("BtnResponder"));
        Assert.Equal("Estrella vacía", Star(1));

        Answer(gm.Pr_ActPreg, true);
        Assert.Equal("Estrella buena", Star(1));
        // After the answer, the unit dropdown reads cm³.
        Assert.Contains("dropdown DropdownMedida: cm³", Commands.Screen());
        Click("BtnContinuar");
        // Question 2 starts its countdown at 60.
        Assert.Equal("60", Text("TxtTiempo"));
        Answer(gm.Pr_ActPreg, false);
        Assert.Equal("Estrella mala", Star(2));
        // One right answer out of two so far.
        Assert.Equal(1, gm.I_RespCorr);

        Click("BtnContinuar");
        // Letting all 60 s run out counts question 3 as wrong and hides Responder; Continuar
        // appears 2.4 s later.
        Host.Run(60f);
        Assert.Equal("0", Text("TxtTiempo"));
        Assert.Equal("Estrella mala", Star(3));
        Assert.False(Shown("BtnResponder"));
        Host.Run(2.4f);
        Assert.True(Shown("BtnContinuar"));
        NoFaults();
    }

    [Fact]
    public void MM1e_Level2FillHeightAndDecimalAnswers()
    {
        var gm = OpenFromMenu<MEDIA_MAS1_GMLevel2>("BtnNivel2");
        // The first question has a base of 4.5 and a height of 3 cm, and the fill starts at 0 cm.
        Assert.Equal(("3 cm", "4.5", "0 cm"), (Text("TxtAltura"), Text("TxtCubosBase"), Text("TxtAlturaRelleno")));
        Assert.False(Shown("Relleno(Clone)"));
        // Slider value 2 gives a fill of 2 cm with a y scale of 2, one unit per cm.
        Commands.Set("SliderAltura", "2");
        Assert.Equal(("2 cm", 2f), (Text("TxtAlturaRelleno"), Get<Transform>("Relleno(Clone)").localScale.y));
        Commands.Set("SliderAltura", "0");
        Assert.Equal(("0 cm", false), (Text("TxtAlturaRelleno"), Shown("Relleno(Clone)")));

        var primera = gm.Pr_ActPreg;
        // The first question's answers are typed as literals: area 4,5, and volume 4.5 × 3 = 13,5.
        Commands.Type("InputArea", "4,5");
        Commands.Set("DropdownArea", "2");
        Commands.Type("InputVolumen", "13,5");
        Commands.Set("DropdownVolumen", "3");
        Click("BtnResponder", 2.4f);
        Assert.Equal("Estrella buena", Star(1));
        Click("BtnContinuar");
        // Continuar swaps in a new question object and removes the fill.
        Assert.NotSame(primera, gm.Pr_ActPreg);
        Assert.False(Shown("Relleno(Clone)"));
        NoFaults();
    }

    [Fact]
    public void MM1f_Level3PrismsAndACylinderInPi()
    {
        // Seed 3 fixes the random question order, so the fifth question is always the cylinder
        // N3P13.
        Host.Seed(3);
        var gm = OpenFromMenu<MEDIA_MAS1_GMLevel3>("BtnNivel3");
        Assert.Equal(("5 cm", "12 cm<sup>2"), (Text("TxtAltura"), Text("TxtAreaBase")));
        // Slider value 35 reads as 3.5 cm, so each slider step is a tenth of a centimetre.
        Commands.Set("SliderAltura", "35");
        Assert.Equal(("3.5 cm", 3.5f), (Text("TxtAlturaRelleno"), Get<Transform>("Relleno(Clone)").localScale.y));
        for (int i = 0; i < 4; i++)
        {
            // The π sign stays hidden through the four prism questions.
            Assert.False(Shown("Pi"));
            Answer(gm.Pr_ActPreg, true);
            Click("BtnContinuar");
        }
        Assert.Equal("N3P13", gm.Pr_ActPreg.name);
        Assert.True(Shown("Pi"));
        Assert.Equal("4 π cm<sup>2", Text("TxtAreaBase"));
        // The cylinder's volume is typed as the number that goes with π, 20, and not as an
        // expanded decimal.
        Commands.Type("InputVolumen", "20");
        Commands.Set("DropdownVolumen", "3");
        Click("BtnResponder", 2.4f);
        // All five answers count as right, including the cylinder.
        Assert.Equal(("Estrella buena", 5), (Star(5), gm.I_RespCorr));
        NoFaults();
    }

    [Fact]
    public void MM1g_FiveQuestionsPassOrRepeatFromZero()
    {
        var gm = OpenFromMenu<MEDIA_MAS1_GMLevel1>("BtnNivel1");
        // Answers one question per value, then runs 2.6 s so the end-of-level panel is up before
        // the checks.
        void Nivel1(params bool[] answers)
        {
            foreach (bool right in answers)
            {
                Answer(gm.Pr_ActPreg, right);
                Click("BtnContinuar");
            }
            Host.Run(2.6f);
        }
        // Two right out of five is not a pass: only Repetir is offered.
        Nivel1(true, true, false, false, false);
        Assert.Equal("1", Get<Animator>("AnimNivelNoSuperado").currentState);
        Assert.Equal((true, false), (Shown("BtnRepetirNivel"), Shown("BtnSiguienteNivel")));
        Click("BtnRepetirNivel");
        // Repeating clears the stars and hides the end panel.
        Assert.Equal(("Estrella vacía", false), (Star(1), Shown("FinNivel")));
        // One right out of five also fails.
        Nivel1(true, false, false, false, false);
        Assert.Equal((true, false), (Shown("BtnRepetirNivel"), Shown("BtnSiguienteNivel")));
        Click("BtnRepetirNivel");
        // Three right out of five passes, so the pass mark lies at three.
        Nivel1(true, true, false, true, false);
        Assert.Equal("1", Get<Animator>("AnimNivelSuperado").currentState);
        Assert.Equal((false, true), (Shown("BtnRepetirNivel"), Shown("BtnSiguienteNivel")));

        // Siguiente takes Level 1 straight to Level 2.
        Click("BtnSiguienteNivel", 2.1f);
        Assert.Equal(new[] { "MEDIA_MAS1_Level2" }, Host.LoadedScenes);
        var gm2 = Object.FindObjectOfType<MEDIA_MAS1_GMLevel2>();
        foreach (bool right in new[] { true, true, false, false, false })
        {
            Answer(gm2.Pr_ActPreg, right);
            Click("BtnContinuar");
        }
        Host.Run(2.6f);
        Click("BtnRepetirNivel");
        // Repeating resets the question number to 1 and the right count to 0.
        Assert.Equal((1, 0), (gm2.I_NumPreg, gm2.I_RespCorr));
        NoFaults();
    }

    // How many handlers each change of these sliders, fields and dropdowns runs.
    static void RunOnce(params UnityEventBase[] events) => Assert.All(events, e =>
        Assert.Single((IList)typeof(UnityEventBase).GetField("runtime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(e)));

    [Fact]
    public void MM1j_LevelsRunEachHandlerOncePerChange()
    {
        var l1 = OpenFromMenu<MEDIA_MAS1_GMLevel1>("BtnNivel1");
        // 3 s of running lets the level finish its setup and register its listeners before they
        // are counted.
        Host.Run(3f);
        RunOnce(l1.Sl_XPosition.onValueChanged, l1.Sl_YPosition.onValueChanged, l1.Sl_ZPosition.onValueChanged,
            l1.If_Cubos.onEndEdit, l1.If_Volumen.onEndEdit, l1.Dd_Medida.onValueChanged);
        Click("BtnMenu", 1f);
        // Level scenes get 5 s after the menu click to load.
        Click("BtnNivel2", 5f);
        var l2 = Object.FindObjectOfType<MEDIA_MAS1_GMLevel2>();
        RunOnce(l2.Sl_AlturaFill.onValueChanged, l2.If_Area.onEndEdit, l2.Dd_AreaMedida.onValueChanged, l2.If_Volumen.onEndEdit, l2.Dd_VolumenMedida.onValueChanged);
        Click("BtnMenu", 1f);
        Click("BtnNivel3", 5f);
        var l3 = Object.FindObjectOfType<MEDIA_MAS1_GMLevel3>();
        RunOnce(l3.Sl_AlturaFill.onValueChanged, l3.If_Volumen.onEndEdit, l3.Dd_VolumenMedida.onValueChanged);
        NoFaults();
    }

    [Fact]
    public void MM1h_SistematizacionPlayPauseAndSteps()
    {
        Open("MEDIA_MAS1_MainMenu");
        // The closing animation is playing on arrival, which the pause icon shows.
        Click("BtnSistematizacion");
        var anim = Get<Animator>("AnimConcluyamos");
        float Tiempo() => anim.GetCurrentAnimatorStateInfo(0).normalizedTime;
        Assert.Equal((true, false), (Shown("ImgPausa"), Shown("ImgReproducir")));

        Click("BtnPlayPausa");
        // Pausing freezes normalizedTime, so a further second leaves it unchanged.
        float pausa = Tiempo();
        Host.Run(1f);
        Assert.Equal(pausa, Tiempo());
        Assert.Equal((false, true), (Shown("ImgPausa"), Shown("ImgReproducir")));
        Click("BtnAdelantar", 1f);
        // Adelantar advances the paused animation by 0.05 to 0.1 of its length.
        Assert.InRange(Tiempo(), pausa + 0.05f, pausa + 0.1f);
        Click("BtnRetroceder", 1f);
        // Retroceder steps back by up to 0.05 from the paused point.
        Assert.InRange(Tiempo(), pausa - 0.05f, pausa);

        Click("BtnPlayPausa", 1f);
        // Once resumed, the animation gains more than 0.9 in the next second.
        Assert.True(Tiempo() > pausa + 0.9f);
        Assert.Equal((true, false), (Shown("ImgPausa"), Shown("ImgReproducir")));
        NoFaults();
    }

    [Fact]
    public void MM1i_InstructionsOpenAndClose()
    {
        Open("MEDIA_MAS1_MainMenu");
        var panel = Get<Animator>("PanelInstrucciones");
        Click("BtnInstrucciones");
        // The instructions panel is driven by its animator's show and hide states.
        Assert.Equal("Anim_MostrarInstrucciones", panel.currentState);
        Assert.StartsWith("En el Exploratorio", Get<Text>("TxtInstrucciones").text);
        Click("BtnCerrarInstrucciones");
        Assert.Equal("Anim_EsconderInstrucciones", panel.currentState);
        NoFaults();
    }
}
