/*
 * Registers and builds the three scenes of a number-line activity and turns its static round table
 * into the assets the level manager plays. The intro hands six dialogue lines and typing delays to
 * its manager, and the menu wires play and a stepped sistematización animation. The level builder
 * puts phase 1 (graduation buttons, ten tagged slots on the line, five runner cards with draggable
 * labels) and phase 2 (question panels, three answer buttons, a timer) under one canvas. It then
 * converts each round's three cases into OBRATOR_RTA2_PreguntasSO objects filed as Pr_Jugada1 to
 * Pr_Jugada5. Answers and question pictures written as "A+B" become two sprites looked up by
 * runner name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// OBRATOR_RTA2, runners on a number line: the intro dialogue, the menu with the sistematización,
/// and the level, whose five rounds of questions are the scene's data. The level is laid out in
/// canvas units (a canvas scaled to the world), as the runners' row spacing is.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Six lines, one for each S_Text field set in the intro.
    /// </summary>
    static readonly string[] OBRATOR_RTA2_Dialogo =
    {
        "¡Hola! Hoy se corre la gran carrera del barrio y necesitamos tu ayuda.",
        "Los corredores ya partieron y cada uno ha avanzado una distancia distinta.",
        "Para saber dónde está cada uno, los ubicaremos en una recta numérica.",
        "Primero elige la graduación de la recta: cuántos metros hay de una marca a la siguiente.",
        "Luego arrastra a cada corredor hasta la marca que corresponde a su distancia.",
        "Después responde preguntas sobre la carrera antes de que se acabe el tiempo. ¡Vamos!",
    };

    /// <summary>
    /// Runner names double as sprite names; a case with n distances uses the first n names.
    /// </summary>
    static readonly string[] OBRATOR_RTA2_Corredores = { "Ana", "Beto", "Carla", "Diego", "Elena" };

    // Each round's three cases: the runners' distances (Ana, Beto... in order), the line's first mark,
    // the right step, the runner (1-based) at each of the ten marks, and three phase-2 questions:
    // type 0 asks in words, 1 shows a runner, 2 shows two runners; "A+B" is two runners' pictures.
    static readonly (string[] distancias, int metros, int graduacion, int[] orden, (int tipo, string pregunta, string[] respuestas, int correcta)[] preguntas)[][] OBRATOR_RTA2_Jugadas =
    {
        new[]
        {
            (new[] { "50 m", "20 m", "70 m" }, 0, 10, new[] { 0, 0, 2, 0, 0, 1, 0, 3, 0, 0 }, new[]
            {
                (2, "Beto+Carla", new[] { "50 m", "40 m", "30 m" }, 1),
                (0, "¿Qué corredores están a 20 m uno del otro?", new[] { "Ana+Beto", "Ana+Carla", "Beto+Carla" }, 2),
                (0, "¿Cuántos metros le faltan a Ana para llegar a los 100 m?", new[] { "30 m", "50 m", "40 m" }, 2),
            }),
            (new[] { "15 m", "40 m", "35 m" }, 0, 5, new[] { 0, 0, 0, 1, 0, 0, 0, 3, 2, 0 }, new[]
            {
                (1, "Carla", new[] { "30 m", "40 m", "35 m" }, 3),
                (0, "¿Qué corredores están a 5 m uno del otro?", new[] { "Ana+Beto", "Beto+Carla", "Ana+Carla" }, 2),
                (0, "¿Cuántos metros separan a Ana de Beto?", new[] { "20 m", "25 m", "55 m" }, 2),
            }),
            (new[] { "4 m", "16 m", "10 m" }, 0, 2, new[] { 0, 0, 1, 0, 0, 3, 0, 0, 2, 0 }, new[]
            {
                (2, "Ana+Carla", new[] { "4 m", "14 m", "6 m" }, 3),
                (0, "¿Qué corredores están a 12 m uno del otro?", new[] { "Ana+Carla", "Beto+Carla", "Ana+Beto" }, 3),
                (0, "¿Cuántos metros le faltan a Carla para alcanzar a Beto?", new[] { "4 m", "6 m", "10 m" }, 2),
            }),
        },
        new[]
        {
            (new[] { "190 m", "130 m", "170 m" }, 100, 10, new[] { 0, 0, 0, 2, 0, 0, 0, 3, 0, 1 }, new[]
            {
                (1, "Beto", new[] { "130 m", "120 m", "140 m" }, 1),
                (0, "¿Qué corredores están a 40 m uno del otro?", new[] { "Ana+Carla", "Ana+Beto", "Beto+Carla" }, 3),
                (0, "¿Cuántos metros separan a Ana de Beto?", new[] { "50 m", "60 m", "90 m" }, 2),
            }),
            (new[] { "25 m", "60 m", "40 m" }, 20, 5, new[] { 0, 1, 0, 0, 3, 0, 0, 0, 2, 0 }, new[]
            {
                (2, "Ana+Beto", new[] { "35 m", "40 m", "25 m" }, 1),
                (0, "¿Qué corredores están a 15 m uno del otro?", new[] { "Ana+Carla", "Beto+Carla", "Ana+Beto" }, 1),
                (0, "¿Cuántos metros le faltan a Beto para llegar a los 100 m?", new[] { "60 m", "30 m", "40 m" }, 3),
            }),
            (new[] { "52 m", "59 m", "55 m" }, 50, 1, new[] { 0, 0, 1, 0, 0, 3, 0, 0, 0, 2 }, new[]
            {
                (1, "Carla", new[] { "50 m", "55 m", "5 m" }, 2),
                (0, "¿Qué corredores están a 4 m uno del otro?", new[] { "Ana+Carla", "Beto+Carla", "Ana+Beto" }, 2),
                (0, "¿Cuántos metros separan a Ana de Beto?", new[] { "9 m", "2 m", "7 m" }, 3),
            }),
        },
        new[]
        {
            (new[] { "40 m", "10 m", "90 m", "60 m" }, 0, 10, new[] { 0, 2, 0, 0, 1, 0, 4, 0, 0, 3 }, new[]
            {
                (2, "Beto+Diego", new[] { "60 m", "50 m", "40 m" }, 2),
                (0, "¿Qué corredores están a 20 m uno del otro?", new[] { "Ana+Diego", "Ana+Beto", "Carla+Diego" }, 1),
                (0, "¿Quién está más cerca de los 100 m?", new[] { "Diego", "Ana", "Carla" }, 3),
            }),
            (new[] { "215 m", "240 m", "205 m", "230 m" }, 200, 5, new[] { 0, 3, 0, 1, 0, 0, 4, 0, 2, 0 }, new[]
            {
                (1, "Diego", new[] { "225 m", "230 m", "235 m" }, 2),
                (0, "¿Qué corredores están a 15 m uno del otro?", new[] { "Ana+Carla", "Ana+Diego", "Beto+Diego" }, 2),
                (0, "¿Cuántos metros separan a Carla de Beto?", new[] { "35 m", "45 m", "25 m" }, 1),
            }),
            (new[] { "22 m", "12 m", "28 m", "16 m" }, 10, 2, new[] { 0, 2, 0, 4, 0, 0, 1, 0, 0, 3 }, new[]
            {
                (2, "Ana+Carla", new[] { "8 m", "4 m", "6 m" }, 3),
                (0, "¿Qué corredores están a 4 m uno del otro?", new[] { "Beto+Diego", "Ana+Diego", "Ana+Carla" }, 1),
                (0, "¿Cuántos metros separan a Beto de Carla?", new[] { "14 m", "16 m", "18 m" }, 2),
            }),
        },
        new[]
        {
            (new[] { "380 m", "310 m", "330 m", "370 m" }, 300, 10, new[] { 0, 2, 0, 3, 0, 0, 0, 4, 1, 0 }, new[]
            {
                (1, "Ana", new[] { "80 m", "370 m", "380 m" }, 3),
                (0, "¿Qué corredores están a 40 m uno del otro?", new[] { "Ana+Carla", "Beto+Diego", "Carla+Diego" }, 3),
                (0, "¿Cuántos metros separan a Beto de Ana?", new[] { "70 m", "60 m", "80 m" }, 1),
            }),
            (new[] { "7 m", "3 m", "9 m", "4 m" }, 0, 1, new[] { 0, 0, 0, 2, 4, 0, 0, 1, 0, 3 }, new[]
            {
                (2, "Beto+Carla", new[] { "5 m", "6 m", "12 m" }, 2),
                (0, "¿Qué corredores están a 1 m uno del otro?", new[] { "Ana+Carla", "Ana+Diego", "Beto+Diego" }, 3),
                (0, "¿Cuántos metros le faltan a Diego para alcanzar a Ana?", new[] { "4 m", "3 m", "11 m" }, 2),
            }),
            (new[] { "65 m", "45 m", "80 m", "55 m" }, 40, 5, new[] { 0, 2, 0, 4, 0, 1, 0, 0, 3, 0 }, new[]
            {
                (1, "Carla", new[] { "80 m", "75 m", "40 m" }, 1),
                (0, "¿Qué corredores están a 25 m uno del otro?", new[] { "Ana+Beto", "Carla+Diego", "Ana+Carla" }, 2),
                (0, "¿Cuántos metros separan a Beto de Carla?", new[] { "25 m", "40 m", "35 m" }, 3),
            }),
        },
        new[]
        {
            (new[] { "30 m", "80 m", "10 m", "60 m", "40 m" }, 0, 10, new[] { 0, 3, 0, 1, 5, 0, 4, 0, 2, 0 }, new[]
            {
                (2, "Carla+Beto", new[] { "90 m", "70 m", "60 m" }, 2),
                (0, "¿Qué corredores están a 10 m uno del otro?", new[] { "Ana+Elena", "Ana+Carla", "Diego+Elena" }, 1),
                (0, "¿Quién va en segundo lugar?", new[] { "Elena", "Beto", "Diego" }, 3),
            }),
            (new[] { "120 m", "105 m", "145 m", "110 m", "135 m" }, 100, 5, new[] { 0, 2, 4, 0, 1, 0, 0, 5, 0, 3 }, new[]
            {
                (1, "Elena", new[] { "135 m", "130 m", "35 m" }, 1),
                (0, "¿Qué corredores están a 5 m uno del otro?", new[] { "Ana+Diego", "Beto+Diego", "Carla+Elena" }, 2),
                (0, "¿Cuántos metros separan a Beto de Carla?", new[] { "45 m", "40 m", "35 m" }, 2),
            }),
            (new[] { "12 m", "2 m", "18 m", "6 m", "8 m" }, 0, 2, new[] { 0, 2, 0, 4, 5, 0, 1, 0, 0, 3 }, new[]
            {
                (2, "Diego+Carla", new[] { "12 m", "10 m", "14 m" }, 1),
                (0, "¿Qué corredores están a 2 m uno del otro?", new[] { "Ana+Elena", "Beto+Diego", "Diego+Elena" }, 3),
                (0, "¿Cuántos metros le faltan a Elena para alcanzar a Carla?", new[] { "8 m", "10 m", "12 m" }, 2),
            }),
        },
    };

    /// <summary>
    /// clips goes only to the intro, which is the scene built with FirstScene.
    /// </summary>
    static void OBRATOR_RTA2(int clips)
    {
        Host.AddScene("OBRATOR_RTA2_Intro", () => OBRATOR_RTA2_Intro(clips));
        Host.AddScene("OBRATOR_RTA2_Menu", OBRATOR_RTA2_Menu);
        Host.AddScene("OBRATOR_RTA2_Level", OBRATOR_RTA2_Level);
    }

    // The intro: the dialogue typed in a speech bubble (this activity's camera is "MAS_Camera"),
    // skip and pause.
    static void OBRATOR_RTA2_Intro(int clips)
    {
        FirstScene("OBRATOR_RTA2_Intro", clips, "MAS_Camera");
        // ChangeScene sits on the same object as the manager.
        var gm = new GameObject("AnimInGM", typeof(ChangeScene)).AddComponent<OBRATOR_RTA2_AnimInGameManager>();
        Host.Set(gm, "G_Loadcanvas", new GameObject("PanelCarga"));
        Host.Set(gm, "GloboText", new GameObject("Globo"));
        // GloboText must be set before gm.GloboText is read here; both dialogue texts become its
        // children.
        Host.Set(gm, "T_Texto", Texto(gm.GloboText, "TxtDialogo"));
        Host.Set(gm, "T_Texo_02", Texto(gm.GloboText, "TxtDialogo2"));
        // The loop bound matches the six dialogue lines, filling S_Text1 to S_Text6.
        for (int i = 0; i < 6; i++)
        {
            Host.Set(gm, "S_Text" + (i + 1), OBRATOR_RTA2_Dialogo[i]);
        }
        // Typing delays given to the manager: 0.1 per word and 1 extra.
        Host.Set(gm, "TimeForWords", 0.1f);
        Host.Set(gm, "ExtraTime", 1f);
        Boton(null, "BtnSaltar", gm, "NextText");
        Boton(null, "BtnPausar", gm, "StopText");
    }

    // The menu: play, and the sistematización animation stepped forward and back.
    static void OBRATOR_RTA2_Menu()
    {
        ActivityScene("OBRATOR_RTA2_Menu");
        var gm = new GameObject("MenuGM", typeof(ChangeScene)).AddComponent<OBRATOR_RTA2_MenuGameManager>();
        Host.Set(gm, "CanvasLoad", new GameObject("PanelCarga"));
        Host.Set(gm, "MainMenu", new GameObject("Menu"));
        // MainMenu must be set before gm.MainMenu is read; the play and sistematización buttons
        // become its children.
        Boton(gm.MainMenu, "BtnJugar", gm, "LoadLevel");
        Boton(gm.MainMenu, "BtnSistematizacion", gm, "Sistematizacion");
        Host.Set(gm, "Sistem", new GameObject("Sistematizacion", typeof(Animator)));
        // The animation starts on state "0", and LastAnim is set to 4 for SistemNav, which steps
        // forward on true and back on false.
        gm.Sistem.GetComponent<Animator>().Play("0");
        Host.Set(gm, "LastAnim", 4);
        Boton(gm.Sistem, "BtnAdelante", gm, "SistemNav", true);
        Boton(gm.Sistem, "BtnAtras", gm, "SistemNav", false);
        Boton(gm.Sistem, "BtnVolver", gm, "Menu");
    }

    // The level: phase 1 (the step buttons, the line's ten slots, the runners' cards with their
    // labels), phase 2 (the line as placed, the timer, the question panels, three answers) and the
    // answer animations.
    static void OBRATOR_RTA2_Level()
    {
        var camera = ActivityScene("OBRATOR_RTA2_Level");
        var gm = new GameObject("LevelGM", typeof(ChangeScene)).AddComponent<OBRATOR_RTA2_LevelGameManager>();
        gm.tag = "Game/GM/Level";
        var canvas = new GameObject("Canvas") { tag = "Level/Canvas" };
        // At scale 0.01 one canvas unit is 0.01 world units, so the 180-unit slot spacing is 1.8
        // world units.
        canvas.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        Host.Set(gm, "CanvasCarga", Child(canvas, "PanelCarga"));
        Host.Set(gm, "G_Instrucciones", Texto(canvas, "Instrucciones", "Elige la graduación de la recta y arrastra a cada corredor hasta su distancia."));
        Host.Set(gm, "G_GoodAn", Child(canvas, "AnimBien", typeof(Animator)));
        Host.Set(gm, "G_WrongAn", Child(canvas, "AnimMal", typeof(Animator)));
        Host.Set(gm, "G_Nivelsup", Child(canvas, "AnimNivelSuperado", typeof(Animator)));
        // Play starts at phase 1 of round 1, with both counters 1-based; I_MaxTime is 30.
        Host.Set(gm, "I_FaseAct", 1);
        Host.Set(gm, "I_JugadaAct", 1);
        Host.Set(gm, "I_MaxTime", 30);
        // An array of ten entries, all null here.
        Host.Set(gm, "Im_CorrFase1", new Image[10]);

        var fase1 = Child(canvas, "Fase1");
        Host.Set(gm, "Fase1", fase1);
        foreach (int n in new[] { 1, 2, 5, 10 })
        {
            // Each graduation button has two listeners: the manager's Graduacion, and
            // SetearMetrica on its own OBRATOR_RTA2_ButtonMetric. Both use the same step n.
            var boton = Boton(fase1, "BtnGraduacion" + n, gm, "Graduacion", n);
            Host.OnClick(boton, Host.Set(boton.gameObject.AddComponent<OBRATOR_RTA2_ButtonMetric>(), "Metrica", n), "SetearMetrica");
        }
        var recta = Child(fase1, "Recta");
        // The lambda builds the slot for mark i as a side effect and returns the mark's text, so
        // Tx_Metrica holds only the ten texts; ToList creates all the slots at once.
        Host.Set(gm, "Tx_Metrica", Enumerable.Range(0, 10).Select(i =>
        {
            var espacio = Child(recta, i.ToString(), typeof(OBRATOR_RTA2_EspacioRes), typeof(HorizontalLayoutGroup));
            espacio.tag = "Level/EspacioF1";
            // Slots run from x = -810 (i = 0) to 810 (i = 9), 180 apart and centred on 0, each
            // with a 100 by 50 collider.
            espacio.transform.localPosition = new Vector3(-810 + 180 * i, 100, 0);
            espacio.AddComponent<BoxCollider2D>().size = new Vector2(100, 50);
            return Texto(recta, "Marca" + i);
        }).ToList());
        var fila = Child(fase1, "Corredores", typeof(HorizontalLayoutGroup));
        fila.transform.localPosition = new Vector3(0, -300, 0);
        Host.Set(gm, "Hlg_Corredores", fila);
        // Five cards are always made, even for cases with only three or four runners.
        var corredores = Enumerable.Range(1, 5).Select(i => Child(fila, "Corredor" + i)).ToList();
        Host.Set(gm, "G_GoCorredores", corredores);
        Host.Set(gm, "Im_CorrG", corredores.Select((c, i) => Child(c, "ImCorredor" + (i + 1), typeof(Image))).ToList());
        Host.Set(gm, "Tx_DistanciasCorredores", corredores.Select((c, i) => Texto(c, "TxtDistancia" + (i + 1))).ToList());
        var etiquetas = corredores.Select((c, i) =>
        {
            ((RectTransform)c.transform).sizeDelta = new Vector2(300, 300);
            var etiqueta = Child(Child(c, "Origen" + (i + 1), typeof(HorizontalLayoutGroup)), "Etiqueta" + (i + 1), typeof(Image));
            etiqueta.AddComponent<BoxCollider2D>().size = new Vector2(60, 20);
            // I_respuesta is the runner's 1-based number, the same numbering the orden arrays use;
            // each label also gets the level's camera.
            Host.Set(Host.Set(etiqueta.AddComponent<OBRATOR_RTA2_Etiquetas>(), "I_respuesta", i + 1), "MAS_Camera", camera);
            return etiqueta;
        }).ToList();
        // The same label list is handed to two fields.
        Host.Set(gm, "Im_CorrC", etiquetas);
        Host.Set(gm, "Im_Corredores", etiquetas);
        // The hint is set first so that gm.G_SelectGradFirst can be read and hidden on the next
        // line.
        Host.Set(gm, "G_SelectGradFirst", Texto(fase1, "ElegirGraduacion", "Primero elige la graduación de la recta.").gameObject);
        gm.G_SelectGradFirst.SetActive(false);
        Boton(fase1, "BtnResponder", gm, "ResponderPregunta");
        var continuar1 = Boton(fase1, "BtnContinuar", gm, "Continuar").gameObject;

        var fase2 = Child(canvas, "Fase2");
        Host.Set(gm, "Fase2", fase2);
        Host.Set(gm, "Im_GraduacionActual", Child(fase2, "ImGraduacion", typeof(Image)));
        // One graduated-line sprite per step, in the same order as the buttons: 1, 2, 5, 10.
        Host.Set(gm, "Sp_Graduaciones", new[] { 1, 2, 5, 10 }.Select(n => Imagen("Recta graduada de " + n + " en " + n)).ToList());
        Host.Set(gm, "Tx_Metrica2", Enumerable.Range(0, 10).Select(i => Texto(fase2, "MarcaF2_" + i)).ToList());
        Host.Set(gm, "Im_CorrF2", Enumerable.Range(0, 10).Select(i => Child(fase2, "CorredorF2_" + i, typeof(Image))).ToList());
        Host.Set(gm, "Tx_Timer", Texto(fase2, "Tiempo"));
        var cuadro = Child(fase2, "Preguntas", typeof(OBRATOR_RTA2_CuadroRespuestas)).GetComponent<OBRATOR_RTA2_CuadroRespuestas>();
        Host.Set(gm, "CResp", cuadro);
        // Only panel 1 carries an OBRATOR_RTA2_PreguntasF2; the Preguntas array given to the box
        // has three empty entries.
        var paneles = new[] { Child(cuadro.gameObject, "Pregunta0"), Child(cuadro.gameObject, "Pregunta1", typeof(OBRATOR_RTA2_PreguntasF2)), Child(cuadro.gameObject, "Pregunta2") };
        Host.Set(cuadro, "G_Preguntas", paneles);
        Host.Set(cuadro, "Preguntas", new OBRATOR_RTA2_PreguntasF2[3]);
        Host.Set(cuadro, "Tx_Pregunta0", Texto(paneles[0], "TxtPregunta0"));
        Texto(paneles[1], "TxtPregunta1", "¿A cuántos metros de la partida está este corredor?");
        Host.Set(paneles[1].GetComponent<OBRATOR_RTA2_PreguntasF2>(), "Im_PreguntasIm", new[] { Child(paneles[1], "ImPregunta", typeof(Image)) });
        Texto(paneles[2], "TxtPregunta2", "¿Cuántos metros separan a estos dos corredores?");
        for (int i = 0; i < 2; i++)
        {
            // Two images named "0" and "1", tagged "Game/Pr/Image", inside the panel that asks
            // about two runners.
            Child(paneles[2], i.ToString(), typeof(Image)).tag = "Game/Pr/Image";
        }
        // SetResp receives 1, 2 or 3, the same 1-based numbering each question's correcta uses.
        var respuestas = Enumerable.Range(1, 3).Select(i => Boton(fase2, "BtnRespuesta" + i, gm, "SetResp", i)).ToList();
        Host.Set(gm, "Bt_RespuestasF2", respuestas);
        Host.Set(cuadro, "S_RespuestaS", respuestas.Select((b, i) => Texto(b.gameObject, "TxtRespuesta" + (i + 1))).ToArray());
        // Six images: indices 0–2 are ImRespuesta1–3 and indices 3–5 are ImRespuestaB1–3, so
        // button i owns entries i and i + 3.
        Host.Set(cuadro, "Im_RespuestaIm", respuestas.Select((b, i) => Child(b.gameObject, "ImRespuesta" + (i + 1), typeof(Image)))
            .Concat(respuestas.Select((b, i) => Child(b.gameObject, "ImRespuestaB" + (i + 1), typeof(Image)))).ToArray());
        Boton(fase2, "BtnResponder", gm, "ResponderPregunta");
        // Index 0 is phase 1's continue button and index 1 is phase 2's; both start hidden.
        Host.Set(gm, "G_ContinuarButton", new[] { continuar1, Boton(fase2, "BtnContinuar", gm, "Continuar").gameObject });
        continuar1.SetActive(false);
        gm.G_ContinuarButton[1].SetActive(false);

        for (int j = 0; j < 5; j++)
        {
            // Rounds 1 to 5 become Pr_Jugada1 to Pr_Jugada5, each a list of three cases in table
            // order.
            Host.Set(gm, "Pr_Jugada" + (j + 1), OBRATOR_RTA2_Jugadas[j].Select(c =>
            {
                var caso = ScriptableObject.CreateInstance<OBRATOR_RTA2_PreguntasSO>();
                // Sprites follow the number of distances: three distances give Ana, Beto and
                // Carla.
                caso.Sp_Corredores = OBRATOR_RTA2_Corredores.Take(c.distancias.Length).Select(Imagen).ToArray();
                caso.I_DistanciaCorredores = c.distancias;
                caso.I_MetrosCorredor = c.metros;
                caso.I_GraduacionCorr = c.graduacion;
                // In the table, index i of orden holds the runner at metros + i × graduacion. In
                // round 1's first case, orden[2] = 2 puts Beto (20 m) at 0 + 2 × 10.
                caso.I_OrdenRespuestas = c.orden.ToList();
                caso.Pregunta = c.preguntas.Select(p =>
                {
                    // correcta is 1-based: round 1's first case shows Beto+Carla, and 70 − 20 = 50
                    // m is answer 1.
                    var pregunta = new Pregunta2 { I_TipoPr = p.tipo, I_RCorr = p.correcta };
                    // A '+' marks a two-picture answer, so "Ana+Beto" becomes the sprites of Ana
                    // and Beto; anything else, such as "Diego" or "30 m", stays text.
                    var alternativas = p.respuestas.Select(r => r.Contains('+')
                        ? new Respuesta2 { B_Imagen = true, B_2Im = true, Sp_Respuesta = r.Split('+').Select(Imagen).ToArray() }
                        : new Respuesta2 { S_Respuesta = r }).ToArray();
                    // Only the fields of the question's type are filled: type 0 gets text, type 1
                    // gets one runner's sprite, and any other type gets two sprites.
                    if (p.tipo == 0)
                    {
                        pregunta.S_Pregunta0 = p.pregunta;
                        pregunta.Respuestas0 = alternativas;
                    }
                    else if (p.tipo == 1)
                    {
                        pregunta.Sp_Sprite1 = Imagen(p.pregunta);
                        pregunta.Respuestas1 = alternativas;
                    }
                    else
                    {
                        // Type 2 text is split like an answer, so "Beto+Carla" gives two sprites.
                        pregunta.Sp_Sprite2 = p.pregunta.Split('+').Select(Imagen).ToArray();
                        pregunta.Respuestas2 = alternativas;
                    }
                    return pregunta;
                }).ToArray();
                return caso;
            }).ToList());
        }
    }
}
