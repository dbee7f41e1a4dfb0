/*
 * Registers this activity's menu and level scenes with Host and builds each one when it loads. The
 * menu creates the general object and the menu manager with three level buttons. It also builds an
 * information panel and the concluyamos animation, which is held stopped until played. The level
 * builds a canvas, eight number lines of 3n+1 slots each, a graduation button per line and three
 * fraction labels. It then turns every row of OBRATOR_RTA3_Niveles into a question asset for the
 * level manager. Host.Set writes a manager member named by its string, and that member is read
 * back later, so each name must match a member exactly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// OBRATOR_RTA3, fractions on a number line from 0 to 3: the menu, where the general object that
/// carries the chosen level lives, with the information panel and the concluyamos animation, and the
/// level, whose questions are the scene's data. The level is laid out in canvas units.
/// </summary>
public static partial class Scenes
{
    // A question of each turn of each level: the fractions, the steps offered, the right ones and,
    // for each right step in order, the fraction (1-based) at each mark of its line, one digit a mark.
    static readonly ((int num, int den)[] fracciones, int[] graduaciones, int[] correctas, string[] posiciones)[][] OBRATOR_RTA3_Niveles =
    {
        new[]
        {
            (new[] { (1, 2), (3, 2) }, new[] { 2, 3, 5 }, new[] { 2 }, new[] { "0102000" }),
            (new[] { (1, 3), (2, 3), (4, 3) }, new[] { 2, 3, 4 }, new[] { 3 }, new[] { "0120300000" }),
            (new[] { (1, 4), (5, 4) }, new[] { 3, 4, 5 }, new[] { 4 }, new[] { "0100020000000" }),
            (new[] { (2, 3), (5, 3) }, new[] { 2, 3, 5 }, new[] { 3 }, new[] { "0010020000" }),
            (new[] { (3, 2), (5, 2), (1, 2) }, new[] { 2, 3, 5 }, new[] { 2 }, new[] { "0301020" }),
        },
        new[]
        {
            (new[] { (2, 5), (7, 5) }, new[] { 4, 5, 6 }, new[] { 5 }, new[] { "0010000200000000" }),
            (new[] { (1, 6), (5, 6), (9, 6) }, new[] { 4, 5, 6 }, new[] { 6 }, new[] { "0100020003000000000" }),
            (new[] { (3, 8), (11, 8) }, new[] { 5, 6, 8 }, new[] { 8 }, new[] { "0001000000020000000000000" }),
            (new[] { (3, 10), (13, 10) }, new[] { 6, 8, 10 }, new[] { 10 }, new[] { "0001000000000200000000000000000" }),
            (new[] { (4, 5), (11, 5), (6, 5) }, new[] { 4, 5, 6 }, new[] { 5 }, new[] { "0000103000020000" }),
        },
        new[]
        {
            (new[] { (1, 2), (3, 4) }, new[] { 3, 4, 8 }, new[] { 4, 8 }, new[] { "0012000000000", "0000102000000000000000000" }),
            (new[] { (1, 2), (5, 4) }, new[] { 4, 6, 8 }, new[] { 4, 8 }, new[] { "0010020000000", "0000100000200000000000000" }),
            (new[] { (1, 3), (2, 3) }, new[] { 3, 4, 6 }, new[] { 3, 6 }, new[] { "0120000000", "0010200000000000000" }),
            (new[] { (1, 5), (7, 5) }, new[] { 4, 5, 10 }, new[] { 5, 10 }, new[] { "0100000200000000", "0010000000000020000000000000000" }),
            (new[] { (2, 4), (6, 4) }, new[] { 2, 4, 5 }, new[] { 2, 4 }, new[] { "0102000", "0010002000000" }),
        },
    };

    static void OBRATOR_RTA3(int clips)
    {
        // The lambda captures clips, so the same value reaches FirstScene each time the menu is
        // built.
        Host.AddScene("OBRATOR_RTA3_Menu", () => OBRATOR_RTA3_Menu(clips));
        Host.AddScene("OBRATOR_RTA3_Level", OBRATOR_RTA3_Level);
    }

    // The menu: the levels, the information panel, the concluyamos animation (stopped until played)
    // and the general object tagged Game/GM/General.
    static void OBRATOR_RTA3_Menu(int clips)
    {
        FirstScene("OBRATOR_RTA3_Menu", clips);
        new GameObject("GeneralGM", typeof(OBRATOR_RTA3_GMGeneral)).tag = "Game/GM/General";
        var gm = new GameObject("MenuGM", typeof(ChangeScene)).AddComponent<OBRATOR_RTA3_GMMenu>();
        Host.Set(gm, "G_LoadCanvas", new GameObject("PanelCarga"));
        Host.Set(gm, "G_Menu", new GameObject("Menu"));
        for (int i = 0; i < 3; i++)
        {
            // LoadNivel receives 0, 1 and 2, one per button, not 1 to 3.
            Boton(gm.G_Menu, "BtnNivel" + (i + 1), gm, "LoadNivel", i);
        }
        Boton(gm.G_Menu, "BtnConcluyamos", gm, "Concluyamos");
        Boton(gm.G_Menu, "BtnInformacion", gm, "CambiasTextoInformacion",
            "Elige la graduación de la recta y ubica cada fracción en su marca. Tienes dos intentos por pregunta; con tres respuestas correctas de cinco pasas al nivel siguiente.");
        Host.Set(gm, "animFondoInformacion", new GameObject("Informacion", typeof(Animator)));
        Host.Set(gm, "txtInformacion", Texto(gm.animFondoInformacion.gameObject, "TxtInformacion"));
        // The close button lives inside the panel's own object and calls AbrirCerrarInformacion
        // with false.
        Boton(gm.animFondoInformacion.gameObject, "BtnCerrarInformacion", gm, "AbrirCerrarInformacion", false);
        Host.Set(gm, "G_Concluyamos", new GameObject("Concluyamos", typeof(Animator)));
        // The same object is given as G_Concluyamos and as An_Concluyamos, so the Animator it was
        // created with is the one read back on the next lines.
        Host.Set(gm, "An_Concluyamos", gm.G_Concluyamos);
        gm.An_Concluyamos.Play("Concluyamos");
        // Play puts the state at its start and the disabled animator does not advance it, so the
        // clip waits at time 0 until something enables it again.
        gm.An_Concluyamos.enabled = false;
        // Its clip lasts 20 s; its events show the pause button as it starts and hide both at its end.
        gm.An_Concluyamos.speed = 0.05f;
        var fin = gm.G_Concluyamos.AddComponent<OBRATOR_RTA3_FinConcluyamos>();
        var reproducir = Boton(gm.G_Concluyamos, "BtnReproducir", gm, "PlayAnim");
        var pausar = Boton(gm.G_Concluyamos, "BtnPausar", gm, "PauseAnim");
        // Only the play button shows at first. The array holds pause first and play second.
        pausar.gameObject.SetActive(false);
        fin.btnsConcluyamos = new[] { pausar.gameObject, reproducir.gameObject };
        Host.ClipEvent(gm.An_Concluyamos, "Concluyamos", 0f, fin.PrenderBotonesInicioAnimacion);
        Host.ClipEvent(gm.An_Concluyamos, "Concluyamos", 1f, fin.FinAnimacionConcluyamos);
        Boton(gm.G_Concluyamos, "BtnVolver", gm, "BackToMenu");
    }

    // The level: backgrounds, stars, animations, the step buttons, a line from 0 to 3 for each step
    // (named by it, its slots under its first child), the fraction labels, and the end of level panel.
    static void OBRATOR_RTA3_Level()
    {
        // The camera is kept to give every fraction label as MAS_Camera.
        var camera = ActivityScene("OBRATOR_RTA3_Level");
        var gm = new GameObject("LevelGM", typeof(ChangeScene)).AddComponent<OBRATOR_RTA3_GMLevel>();
        gm.tag = "Game/GM/Level";
        var canvas = new GameObject("Canvas") { tag = "Game/Canvas" };
        canvas.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        Host.Set(gm, "G_Carga", Child(canvas, "PanelCarga"));
        // Three backgrounds are made, one per level, numbered from 1 to 3.
        Host.Set(gm, "G_Fondos", Enumerable.Range(1, 3).Select(i =>
        {
            var fondo = Child(canvas, "Fondo" + i, typeof(Image));
            fondo.GetComponent<Image>().sprite = Imagen("Fondo del nivel " + i);
            return fondo;
        }).ToList());
        Host.Set(gm, "Sp_EstarVacio", Imagen("Estrella vacía"));
        Host.Set(gm, "Sp_EstarBien", Imagen("Estrella buena"));
        Host.Set(gm, "Sp_EstarMal", Imagen("Estrella mala"));
        var estrellas = Child(canvas, "Estrellas");
        // Five star slots are made, one per turn, matching the five rows of each level.
        Host.Set(gm, "Im_StarVacios", Enumerable.Range(1, 5).Select(i => Child(estrellas, "Estrella" + i, typeof(Image))).ToList());
        foreach (var (campo, nombre) in new[] { ("An_Corr", "AnimCorrecto"), ("An_InCorr", "AnimIncorrecto"), ("An_IntentaloDeNuevo", "AnimIntentaloDeNuevo"), ("An_LevelSup", "AnimNivelSuperado"), ("An_LevelNoSup", "AnimNivelNoSuperado") })
        {
            Host.Set(gm, campo, Child(canvas, nombre, typeof(Animator)));
        }
        Boton(canvas, "BtnInicio", gm, "GoMenu");

        var fase1 = Child(canvas, "Fase1");
        Host.Set(gm, "Fase1", fase1);
        // Only these steps get a line and a button, so every graduation in the table must be one
        // of them; a 7 would have neither.
        int[] escalas = { 1, 2, 3, 4, 5, 6, 8, 10 };
        var rectas = Child(fase1, "Rectas");
        var lineas = escalas.Select(n =>
        {
            var espacios = Child(Child(rectas, n.ToString()), "Espacios");
            // Here j runs from 0 to 3n inclusive, so there are 3n+1 slots, one per mark from 0 to
            // 3 in steps of 1/n. For n = 2 that is 7, the length of "0102000".
            for (int j = 0; j <= 3 * n; j++)
            {
                var espacio = Child(espacios, j.ToString(), typeof(OBRATOR_RTA3_EspacioRes), typeof(HorizontalLayoutGroup));
                espacio.tag = "Game/EspacioF1";
                // Each whole spans 500 units, with 0 at -750 and 3 at 750. For n = 4 and j = 5
                // (5/4) the x is -750 + 625 = -125. The 500f keeps the division in float, so for n
                // = 3 and j = 1 the x is 166.67 past the start, not a truncated 166.
                espacio.transform.localPosition = new Vector3(-750 + 500f * j / n, 100, 0);
                // Each slot gets a 30 by 40 collider, and each label gets a 16 by 20 one.
                espacio.AddComponent<BoxCollider2D>().size = new Vector2(30, 40);
            }
            // This returns the line named n, not its Espacios child, so lineas[k] is the line
            // built for escalas[k].
            return espacios.transform.parent.gameObject;
        }).ToList();
        Host.Set(gm, "G_Rectas1", lineas);
        Host.Set(gm, "G_Graduaciones", escalas.Select((n, k) =>
        {
            var boton = Boton(fase1, "BtnGraduacion" + n, gm, "Graduacion", n);
            // k indexes both lists, so the button for n calls Graduacion(n) and also ActivarRecta
            // with the line built from the same n.
            Host.OnClick(boton, gm, "ActivarRecta", lineas[k]);
            return boton.gameObject;
        }).ToList());
        var fracciones = Enumerable.Range(1, 3).Select(i =>
        {
            var origen = Child(fase1, "OrigenFraccion" + i, typeof(HorizontalLayoutGroup));
            // The label origins sit at x -300, 0 and 300 for i = 1 to 3, below the lines at y
            // -300.
            origen.transform.localPosition = new Vector3(300 * i - 600, -300, 0);
            var fraccion = Child(origen, "Fraccion" + i, typeof(Image), typeof(OBRATOR_RTA3_EtiquetasInfo));
            fraccion.AddComponent<BoxCollider2D>().size = new Vector2(16, 20);
            Host.Set(fraccion.GetComponent<OBRATOR_RTA3_EtiquetasInfo>(), "Tx_Numerador", Texto(fraccion, "Numerador" + i));
            Host.Set(fraccion.GetComponent<OBRATOR_RTA3_EtiquetasInfo>(), "Tx_Denominador", Texto(fraccion, "Denominador" + i));
            // I_respuesta runs from 1 to 3, the same numbering as the digits of the positions.
            // Host.Set returns its target, so the second call chains onto the same component.
            Host.Set(Host.Set(fraccion.AddComponent<OBRATOR_RTA3_Etiquetas>(), "I_respuesta", i), "MAS_Camera", camera);
            return fraccion;
        }).ToList();
        Host.Set(gm, "E_Fracciones", fracciones);
        // The same three labels are given both as E_Fracciones and as NumYDenInfo.
        Host.Set(gm, "NumYDenInfo", fracciones);
        Boton(fase1, "BtnResponder", gm, "Responder");
        Host.Set(gm, "G_Continue", Boton(canvas, "BtnContinuar", gm, "Continue").gameObject);
        Host.Set(gm, "G_EndLevel", Child(canvas, "FinNivel"));
        Host.Set(gm, "G_NextLevel", Boton(gm.G_EndLevel, "BtnSiguienteNivel", gm, "NextLevel").gameObject);
        Host.Set(gm, "G_RepeatLevel", Boton(gm.G_EndLevel, "BtnRepetirNivel", gm, "RepeatLevel").gameObject);
        Boton(gm.G_EndLevel, "BtnMenu", gm, "BackToMenu");

        // This fills Nivel1_1 through Nivel3_5, each an array of one question, so the table needs
        // 3 levels of 5 rows.
        for (int nivel = 0; nivel < 3; nivel++)
        {
            for (int jugada = 0; jugada < 5; jugada++)
            {
                var q = OBRATOR_RTA3_Niveles[nivel][jugada];
                var pregunta = ScriptableObject.CreateInstance<OBRATOR_RTA3_Preguntas>();
                pregunta.F_Fracciones = q.fracciones.Select(f => new OBRATOR_RTA3_Fracciones { Num = f.num, Den = f.den }).ToList();
                pregunta.I_Graduaciones = q.graduaciones.ToList();
                pregunta.I_GradCorr = q.correctas.ToList();
                // The flag is true exactly when a row lists two right steps, as every row of the
                // third level does.
                pregunta.B_ExcepctionGrad = q.correctas.Length == 2;
                // Each digit becomes an int through c - '0'. For example, "0102000" gives
                // [0,1,0,2,0,0,0]: fraction 1 (1/2) at mark 1 and fraction 2 (3/2) at mark 3 of
                // the line in halves. There is one list per right step, in the order of correctas,
                // so "0012000000000" goes with 4 and the 25-digit string goes with 8.
                pregunta.I_PosCorr = q.posiciones.Select(p => new OBRATOR_RTA3_PosCorr { I_OrdenCorr = p.Select(c => c - '0').ToList() }).ToList();
                Host.Set(gm, "Nivel" + (nivel + 1) + "_" + (jugada + 1), new[] { pregunta });
            }
        }
    }
}
