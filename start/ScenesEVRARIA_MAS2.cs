using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// EVRARIA_MAS2, plane figures: its menu, where the general object that carries the chosen level
/// lives, and its level scene with the questions N{level}_P{i} of the three levels as its data.
/// </summary>
public static partial class Scenes
{
    // The question of each level (levels 1 and 2 ask it of one figure; level 3 names two figures).
    static readonly string[] EVRARIA_MAS2_Textos = { "¿Es un cuadrado?", "¿Es un círculo?", "Arrastra cada nombre bajo su figura." };

    // Levels 1 and 2: a figure and whether it is the figure asked about.
    static readonly (string figura, string respuesta)[][] EVRARIA_MAS2_Niveles1y2 =
    {
        new[] { ("Cuadrado rojo", "Es"), ("Rectángulo largo", "No Es"), ("Cuadrado girado", "Es"), ("Rombo", "No Es"), ("Cuadrado pequeño", "Es"), ("Trapecio", "No Es") },
        new[] { ("Círculo azul", "Es"), ("Óvalo", "No Es"), ("Círculo grande", "Es"), ("Semicírculo", "No Es"), ("Hexágono", "No Es"), ("Círculo pequeño", "Es") },
    };

    // Level 3: two figures, the texts of labels 1 and 2, and the label that goes under each figure.
    static readonly (string[] figuras, string[] etiquetas, int[] orden)[] EVRARIA_MAS2_Nivel3 =
    {
        (new[] { "Triángulo", "Cuadrado" }, new[] { "Triángulo", "Cuadrado" }, new[] { 1, 2 }),
        (new[] { "Círculo", "Triángulo" }, new[] { "Triángulo", "Círculo" }, new[] { 2, 1 }),
        (new[] { "Triángulo girado", "Rectángulo" }, new[] { "Rectángulo", "Triángulo" }, new[] { 2, 1 }),
        (new[] { "Triángulo alargado", "Rombo" }, new[] { "Triángulo", "Rombo" }, new[] { 1, 2 }),
        (new[] { "Hexágono", "Triángulo pequeño" }, new[] { "Hexágono", "Triángulo" }, new[] { 1, 2 }),
    };

    static void EVRARIA_MAS2(int clips)
    {
        Host.AddScene("EVRARIA_MAS2_MainMenu", () => EVRARIA_MAS2_MainMenu(clips));
        Host.AddScene("EVRARIA_MAS2_Level", EVRARIA_MAS2_Level);
    }

    // The menu: main menu, level buttons, the sistematización slides and the general object.
    static void EVRARIA_MAS2_MainMenu(int clips)
    {
        FirstScene("EVRARIA_MAS2_MainMenu", clips);
        new GameObject("GeneralGM", typeof(EVRARIA_MAS2_GeneralGM)).tag = "Level/GGM";
        var gm = new GameObject("MenuGM", typeof(ChangeScene)).AddComponent<EVRARIA_MAS2_MenuGM>();
        var canvas = new GameObject("Canvas_Menu");
        var menu = Child(canvas, "MenuPrincipal");
        Boton(menu, "BtnJugar", gm, "LevelMenu");
        Boton(menu, "BtnSistematizacion", gm, "SistemMenu");

        // The slides sit third under the sistematización panel, where the menu looks for them.
        var sistem = Child(canvas, "Sistematizacion");
        Boton(sistem, "BtnVolver", gm, "MainMenu");
        Texto(sistem, "TxtSistematizacion", "Sistematización");
        var anim = Child(sistem, "AnimSistematizacion", typeof(Animator)).AddComponent<EVRARIA_MAS2_SistemAnim>();
        Host.Set(anim, "SisAnim", anim.GetComponent<Animator>());
        Host.Set(anim, "AnimAct", 1);
        Host.Set(anim, "MinAnim", 1);
        Host.Set(anim, "MaxAnim", 5);
        Host.Set(anim, "G_Button1", Boton(sistem, "BtnSistemAnterior", anim, "SistemNav", false));
        Host.Set(anim, "G_BUtton2", Boton(sistem, "BtnSistemSiguiente", anim, "SistemNav", true));

        var niveles = Child(canvas, "Niveles");
        for (int n = 1; n <= 3; n++)
        {
            Boton(niveles, "BtnNivel" + n, gm, "SelectL" + n);
        }
        Host.Set(gm, "G_MainMenu", menu);
        Host.Set(gm, "G_Sistem", sistem);
        Host.Set(gm, "G_PantallaDeCarga", new GameObject("PantallaCarga"));
    }

    // The level: the yes/no panel of levels 1 and 2, the labels and slots of level 3, the stars,
    // the answer animations, the info message and the end of level panel.
    static void EVRARIA_MAS2_Level()
    {
        ActivityScene("EVRARIA_MAS2_Level");
        // This scene's camera: the menu's is still loaded while the level is built.
        var camara = Host.Active().Last(g => g.name == "MAS_camera");
        var canvas = new GameObject("Canvas_Level") { tag = "Level/Canvas" };
        var gm = new GameObject("LevelGM", typeof(ChangeScene)) { tag = "Level/GameManager" }.AddComponent<EVRARIA_MAS2_LevelGM>();
        Host.Set(gm, "S_TextoFiguras", EVRARIA_MAS2_Textos);
        Host.Set(gm, "I_MaxPreguntas1Y2", 6);
        Host.Set(gm, "I_MaxPreguntas3", 5);
        Host.Set(gm, "I_OrdenRespuestasLevel3", new List<int> { 0, 0 });
        Host.Set(gm, "T_TextoPreguntaFigura", Texto(canvas, "TxtPregunta"));
        Host.Set(gm, "G_Fondos", Enumerable.Range(1, 3).Select(i => Child(canvas, "Fondo" + i)));
        Host.Set(gm, "G_PantallaDeCargaFalsa", Child(canvas, "PantallaCarga"));
        Host.Set(gm, "G_AnimCorrect", Child(canvas, "AnimBien", typeof(Animator)));
        Host.Set(gm, "G_AnimMal", Child(canvas, "AnimMal", typeof(Animator)));

        // Five placeholders in the star row, each replaced by a right or wrong star.
        var estrellas = Child(canvas, "Estrellas");
        Host.Set(gm, "G_ConteoCorrectas", estrellas);
        Host.Set(gm, "estrellaInvisibleHolder", Host.Prefab(() => new GameObject("EstrellaVacia")));
        for (int i = 0; i < 5; i++)
        {
            Object.Instantiate(gm.estrellaInvisibleHolder, estrellas.transform);
        }
        Host.Set(gm, "G_IconosRespuesta", new[] { "EstrellaBuena", "EstrellaMala" }.Select(name => Host.Prefab(() =>
        {
            var estrella = new GameObject(name, typeof(Image));
            estrella.GetComponent<Image>().sprite = Imagen(name);
            return estrella;
        })));

        var niveles = Child(canvas, "Niveles");
        Host.Set(gm, "G_Levels", niveles);
        var mensaje = Child(canvas, "MensajeInfo", typeof(Animator)).AddComponent<EVRARIA_MAS2_MensajesInstruccion>();
        Host.Set(mensaje, "anim", mensaje.GetComponent<Animator>());
        Host.Set(mensaje, "txtMensajeInfo", Texto(mensaje.gameObject, "TxtMensajeInfo"));
        Boton(mensaje.gameObject, "BtnCerrarInfo", mensaje, "CerrarMensajeInfo");

        // Levels 1 and 2: the figure, "Es" / "No Es" and Responder.
        var n12 = Child(niveles, "Nivel1y2");
        Host.Set(gm, "G_Level1_2", n12);
        Child(n12, "ImFigura", typeof(Image)).tag = "Level/Image/Preguntas";
        Host.Set(gm, "Sp_NormalButton", Imagen("Botón"));
        Host.Set(gm, "Sp_SelectedButton", Imagen("Botón elegido"));
        Host.Set(gm, "Im_Button1", Boton(n12, "BtnEs", gm, "SelcRespuesta1").gameObject);
        Host.Set(gm, "Im_Button2", Boton(n12, "BtnNoEs", gm, "SelcRespuesta2").gameObject);
        gm.Im_Button1.sprite = gm.Im_Button2.sprite = gm.Sp_NormalButton;
        Boton(n12, "BtnResponder", gm, "Responder");
        Boton(n12, "BtnInfo", mensaje, "CambiarMensajeInfo", "Mira la figura, elige «Es» o «No es» y presiona Responder.");

        // Level 3: two figures, a slot under each (named by its place in the answer) and two labels;
        // the slots and the labels' home lay out the labels they hold.
        var n3 = Child(niveles, "Nivel3");
        Host.Set(gm, "G_Level3", n3);
        var espacios = new[] { "0", "1" }.Select((name, i) =>
        {
            Child(n3, "ImFigura" + (i + 1), typeof(Image)).tag = "Level/Image/Preguntas";
            var espacio = Child(n3, name, typeof(BoxCollider2D), typeof(HorizontalLayoutGroup));
            espacio.tag = "Level/RespuestasN3";
            espacio.transform.localPosition = new Vector3(i * 6 - 3, 0, 0);
            espacio.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
            return espacio.AddComponent<EVRARIA_MAS2_EspacioRes>();
        }).ToArray();
        Host.Set(espacios[0], "OtroEsp", espacios[1]);
        Host.Set(espacios[1], "OtroEsp", espacios[0]);
        Host.Set(gm, "G_Espacio1", espacios[0]);
        Host.Set(gm, "G_Espacio2", espacios[1]);
        var etiquetas = Child(n3, "Etiquetas", typeof(HorizontalLayoutGroup));
        etiquetas.transform.localPosition = new Vector3(0, -3, 0);
        etiquetas.GetComponent<HorizontalLayoutGroup>().spacing = 4;
        for (int i = 1; i <= 2; i++)
        {
            var etiqueta = Child(etiquetas, "Etiqueta" + i, typeof(BoxCollider2D));
            etiqueta.tag = "Level/Etiquetas";
            ((RectTransform)etiqueta.transform).sizeDelta = new Vector2(2, 1);
            etiqueta.GetComponent<BoxCollider2D>().size = new Vector2(2, 1);
            Texto(etiqueta, "TxtEtiqueta" + i);
            Host.Set(etiqueta.AddComponent<EVRARIA_MAS2_Etiquetas>(), "I_respuesta", i);
            Host.Set(etiqueta.GetComponent<EVRARIA_MAS2_Etiquetas>(), "MASCamera", camara);
            Host.Set(gm, "etiqueta" + i, etiqueta);
        }
        Host.Set(gm, "G_buttonResponder", Boton(n3, "BtnResponder", gm, "Responder").gameObject);
        Boton(n3, "BtnInfo", mensaje, "CambiarMensajeInfo", "Arrastra cada nombre al espacio bajo su figura y presiona Responder.");

        var siguiente = Boton(canvas, "BtnSiguientePregunta", gm, "NextPreg").gameObject;
        siguiente.SetActive(false);
        Host.Set(gm, "G_NextPregIfMal", siguiente);
        var cambio = Child(canvas, "CambioNivel");
        Host.Set(gm, "G_ChangeLevel", cambio);
        Host.Set(gm, "G_NivelSup", Texto(cambio, "TxtNivelSuperado", "¡Nivel superado!").gameObject);
        Host.Set(gm, "G_NivelNoSup", Texto(cambio, "TxtNivelNoSuperado", "Nivel no superado: puedes intentarlo otra vez.").gameObject);
        Host.Set(gm, "G_RepeatButton", Boton(cambio, "BtnRepetir", gm, "RepeatLevel").gameObject);
        Host.Set(gm, "G_NextLevelButton", Boton(cambio, "BtnSiguienteNivel", gm, "NextLevel").gameObject);
        Host.Set(gm, "G_BackToMenuButton", Boton(cambio, "BtnMenu", gm, "BackToMenu").gameObject);

        for (int n = 0; n < 2; n++)
        {
            for (int i = 0; i < EVRARIA_MAS2_Niveles1y2[n].Length; i++)
            {
                var pregunta = ScriptableObject.CreateInstance<EVRARIA_MAS2_Preguntas>();
                pregunta.Sp_Figuras = new[] { Imagen(EVRARIA_MAS2_Niveles1y2[n][i].figura) };
                pregunta.S_RespuestaCorrecta = EVRARIA_MAS2_Niveles1y2[n][i].respuesta;
                Host.AddResource("N" + (n + 1) + "_P" + (i + 1), pregunta);
            }
        }
        for (int i = 0; i < EVRARIA_MAS2_Nivel3.Length; i++)
        {
            var pregunta = ScriptableObject.CreateInstance<EVRARIA_MAS2_Preguntas>();
            pregunta.Sp_Figuras = EVRARIA_MAS2_Nivel3[i].figuras.Select(Imagen).ToArray();
            pregunta.S_TextoEtiquetas = EVRARIA_MAS2_Nivel3[i].etiquetas;
            pregunta.I_OrdenRespuestas = EVRARIA_MAS2_Nivel3[i].orden.ToList();
            Host.AddResource("N3_P" + (i + 1), pregunta);
        }
    }
}
