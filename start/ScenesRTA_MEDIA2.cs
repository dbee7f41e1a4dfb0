/*
 * Registers the picture quiz's menu and level scenes with Host and builds them on load. The menu
 * creates the general object and a manager with two level buttons and a sistematización panel. The
 * level gives its manager star prefabs, answer animations, end panels and one panel per level,
 * each with three alternatives made by Alternativas. Then every row of the two tables becomes a
 * question asset, with its pictures looked up by their description text. Level 1 shows a figure
 * and asks for a text, and level 2 shows a text and asks for a figure.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// RTA_MEDIA2, the picture quiz: its menu, where the general object that carries the chosen level
/// lives, and its level scene with the questions of both levels as the scene's data.
/// </summary>
public static partial class Scenes
{
    // Level 1: a figure with some parts painted, its subdivision as the hint, and three fractions.
    static readonly (string figura, string subdivision, string[] alternativas, int correcta)[] RTA_MEDIA2_Nivel1 =
    {
        ("Cuadrado con 1 de sus 4 partes iguales pintada", "Cuadrado dividido en 4 partes iguales", new[] { "1/4", "1/3", "3/4" }, 1),
        ("Rectángulo con 2 de sus 3 partes iguales pintadas", "Rectángulo dividido en 3 partes iguales", new[] { "1/3", "2/3", "3/2" }, 2),
        ("Círculo con 3 de sus 8 partes iguales pintadas", "Círculo dividido en 8 partes iguales", new[] { "3/5", "5/8", "3/8" }, 3),
        ("Triángulo con 1 de sus 2 partes iguales pintada", "Triángulo dividido en 2 partes iguales", new[] { "1/2", "2/1", "1/3" }, 1),
        ("Hexágono con 5 de sus 6 partes iguales pintadas", "Hexágono dividido en 6 partes iguales", new[] { "1/6", "5/6", "6/5" }, 2),
        ("Rectángulo con 3 de sus 10 partes iguales pintadas", "Rectángulo dividido en 10 partes iguales", new[] { "7/10", "3/7", "3/10" }, 3),
    };

    // Level 2: a fraction asked in words and three figures to choose from.
    static readonly (string pregunta, string[] figuras, int correcta)[] RTA_MEDIA2_Nivel2 =
    {
        ("¿Qué figura tiene pintados 3/4?", new[] { "Cuadrado con 3 de sus 4 partes pintadas", "Cuadrado con 1 de sus 4 partes pintada", "Cuadrado con 3 de sus 8 partes pintadas" }, 1),
        ("¿Qué figura tiene pintado 1/3?", new[] { "Círculo con 1 de sus 4 partes pintada", "Rectángulo con 1 de sus 3 partes pintada", "Rectángulo con 2 de sus 3 partes pintadas" }, 2),
        ("¿Qué figura tiene pintados 2/5?", new[] { "Pentágono con 3 de sus 5 partes pintadas", "Rectángulo con 2 de sus 4 partes pintadas", "Rectángulo con 2 de sus 5 partes pintadas" }, 3),
        ("¿Qué figura tiene pintados 5/8?", new[] { "Círculo con 5 de sus 8 partes pintadas", "Círculo con 3 de sus 8 partes pintadas", "Cuadrado con 5 de sus 6 partes pintadas" }, 1),
        ("¿Qué figura tiene pintada la mitad?", new[] { "Hexágono con 2 de sus 6 partes pintadas", "Triángulo con 1 de sus 2 partes pintada", "Cuadrado con 1 de sus 4 partes pintada" }, 2),
    };

    static void RTA_MEDIA2(int clips)
    {
        // The lambda captures clips, so the same value reaches FirstScene each time the menu is
        // built.
        Host.AddScene("RTA_MEDIA2_Menu", () => RTA_MEDIA2_Menu(clips));
        Host.AddScene("RTA_MEDIA2_Level", RTA_MEDIA2_Level);
    }

    // The menu: the levels, the sistematización panel and the general object tagged GM/General.
    static void RTA_MEDIA2_Menu(int clips)
    {
        FirstScene("RTA_MEDIA2_Menu", clips);
        var general = new GameObject("GeneralGM", typeof(RTA_MEDIA2_GeneralGM));
        // The tag is given through a component's Tag member, not set on the object, and it is
        // "GM/General".
        Host.Set(general.AddComponent<RTA_MEDIA2_AsignacionTag>(), "Tag", "GM/General");

        var gm = new GameObject("MenuGM", typeof(ChangeScene)).AddComponent<RTA_MEDIA2_MenuGM>();
        var menu = new GameObject("Menu");
        // GoNivel receives the level 1-based, as 1 or 2.
        Boton(menu, "BtnNivel1", gm, "GoNivel", 1);
        Boton(menu, "BtnNivel2", gm, "GoNivel", 2);
        Boton(menu, "BtnSistematizacion", gm, "Sistem");
        var sistem = new GameObject("Sistematizacion");
        Boton(sistem, "BtnVolver", gm, "Menu");
        Host.Set(gm, "G_Load", new GameObject("PanelCarga"));
        Host.Set(gm, "G_Menu", menu);
        Host.Set(gm, "G_Sistem", sistem);
        // The menu manager keeps a reference to the general object made above.
        Host.Set(gm, "G_GeneralGM", general);
    }

    // The level: both levels' panels, the stars, the answer animations, the teacher
    // correction and the end of level panel.
    static void RTA_MEDIA2_Level()
    {
        ActivityScene("RTA_MEDIA2_Level");
        var gm = new GameObject("LevelGM", typeof(ChangeScene)).AddComponent<RTA_MEDIA2_LevelGM>();
        Host.Set(gm, "G_Load", new GameObject("PanelCarga"));
        Host.Set(gm, "G_SSlots", new GameObject("Estrellas"));
        // The good and bad stars are prefabs made by Host.Prefab, with an empty Estrellas object
        // as their parent slot, not five fixed images. Their sprites are set on the returned
        // objects just after.
        Host.Set(gm, "G_SBien", Host.Prefab(() => new GameObject("EstrellaBuena", typeof(Image))));
        gm.G_SBien.GetComponent<Image>().sprite = Imagen("Estrella buena");
        Host.Set(gm, "G_SMal", Host.Prefab(() => new GameObject("EstrellaMala", typeof(Image))));
        gm.G_SMal.GetComponent<Image>().sprite = Imagen("Estrella mala");
        Host.Set(gm, "G_Anim_G", new GameObject("AnimBien", typeof(Animator)));
        Host.Set(gm, "G_Anim_W", new GameObject("AnimMal", typeof(Animator)));
        Host.Set(gm, "G_Anim_LC", new GameObject("AnimNivelCompleto", typeof(Animator)));
        Host.Set(gm, "G_Anim_LNC", new GameObject("AnimNivelNoCompleto", typeof(Animator)));
        Host.Set(gm, "G_CorrProf", new GameObject("CorreccionProfesor"));
        Boton(gm.G_CorrProf, "BtnCorreccionProfesor", gm, "CorrProf");
        Host.Set(gm, "G_DoneLevel", new GameObject("NivelTerminado"));
        Boton(gm.G_DoneLevel, "BtnMenu", gm, "BackToMenu");
        // Next level calls NextLevelB, while repeat and menu use their own handlers.
        Host.Set(gm, "G_NextLevel", Boton(gm.G_DoneLevel, "BtnSiguienteNivel", gm, "NextLevelB").gameObject);
        Host.Set(gm, "G_RepeatLevel", Boton(gm.G_DoneLevel, "BtnRepetirNivel", gm, "RepeatLevel").gameObject);

        // Level 1: the figure asked about, its hint and three text alternatives.
        var n1 = new GameObject("Nivel1");
        Host.Set(gm, "G_N1", n1);
        // The hint picture has its own image and its own button, which calls SubDiv.
        Host.Set(gm, "Im_SubDiv", Child(n1, "Pista", typeof(Image)));
        Boton(n1, "BtnPista", gm, "SubDiv");
        Host.Set(gm, "Im_N1Preg", Child(n1, "ImPregunta", typeof(Image)));
        var alternativas1 = Alternativas(n1, gm);
        Host.Set(gm, "Bt_RespL1", alternativas1);
        // Each text is a child of its alternative, so Tx_N1Resp[i] labels Bt_RespL1[i].
        Host.Set(gm, "Tx_N1Resp", alternativas1.Select((b, i) => Texto(b.gameObject, "TxtAlternativa" + (i + 1))).ToArray());
        // Each panel has its own respond button, and both call Responder.
        Host.Set(gm, "Bt_Responder1", Boton(n1, "BtnResponder", gm, "Responder"));

        // Level 2: the question in words and three figures.
        var n2 = new GameObject("Nivel2");
        Host.Set(gm, "G_N2", n2);
        Host.Set(gm, "Tx_N2Preg", Texto(n2, "TxtPregunta"));
        var alternativas2 = Alternativas(n2, gm);
        Host.Set(gm, "Bt_RespL2", alternativas2);
        // Each picture is a child of its alternative, so Im_N2Resp[i] sits on Bt_RespL2[i].
        Host.Set(gm, "Im_N2Resp", alternativas2.Select((b, i) => Child(b.gameObject, "ImAlternativa" + (i + 1), typeof(Image))).ToArray());
        Host.Set(gm, "Bt_Responder2", Boton(n2, "BtnResponder", gm, "Responder"));

        Host.Set(gm, "P_Level1", RTA_MEDIA2_Nivel1.Select(p =>
        {
            var pregunta = ScriptableObject.CreateInstance<RTA_MEDIA2_Preguntas>();
            pregunta.I_Nivel = 1;
            // The figure and its hint are separate sprites, each looked up by its own description.
            pregunta.SP_N1FiguaPreg = Imagen(p.figura);
            pregunta.Sp_SubDiv = Imagen(p.subdivision);
            pregunta.S_N1Alterativas = p.alternativas;
            // I_RespCorr is 1-based, like the argument of SelectResp. In the third row, 3 picks
            // "3/8".
            pregunta.I_RespCorr = p.correcta;
            return pregunta;
        }).ToList());
        Host.Set(gm, "P_Level2", RTA_MEDIA2_Nivel2.Select(p =>
        {
            var pregunta = ScriptableObject.CreateInstance<RTA_MEDIA2_Preguntas>();
            pregunta.I_Nivel = 2;
            pregunta.S_N2Pregunta = p.pregunta;
            // The three sprites keep the order of figuras, so index correcta - 1 is the right one.
            pregunta.Sp_N2FigurasResp = p.figuras.Select(Imagen).ToArray();
            // In the row asking for 2/5, 3 picks the third figure, the rectangle with 2 of 5 parts
            // painted.
            pregunta.I_RespCorr = p.correcta;
            return pregunta;
        }).ToList());
    }

    // Three alternatives that select answer 1 to 3; the right one is marked with its selected sprite.
    static Button[] Alternativas(GameObject panel, RTA_MEDIA2_LevelGM gm)
    {
        // The alternatives pass 1, 2 and 3 to SelectResp, the same numbering as I_RespCorr.
        return Enumerable.Range(1, 3).Select(i =>
        {
            var boton = Boton(panel, "BtnAlternativa" + i, gm, "SelectResp", i);
            // The same selected sprite goes on all three buttons, so whichever one is selected
            // shows it.
            boton.spriteState = new SpriteState { selectedSprite = Imagen("Alternativa correcta") };
            return boton;
        }).ToArray();
    }
}
