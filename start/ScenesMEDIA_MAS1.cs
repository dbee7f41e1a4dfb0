using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// MEDIA_MAS1, volume of solids: its menu with the instructions, the exploratorio cube grid, three
/// levels with their questions as the scenes' data, and the sistematización.
/// </summary>
public static partial class Scenes
{
    // Level 1: prisms of cubes (the edge of their cubes in the name), how far the inner cube moves
    // along each axis, the cubes and the volume in cm³ (unit 3).
    static readonly (string figura, int x, int y, int z, int cubos, int volumen)[] MEDIA_MAS1_Cubos =
    {
        ("Prisma de 3 × 2 × 2 cubos de 1 cm de arista", 3, 2, 2, 12, 12),
        ("Prisma de 4 × 3 × 2 cubos de 1 cm de arista", 4, 3, 2, 24, 24),
        ("Prisma de 2 × 2 × 2 cubos de 2 cm de arista", 2, 2, 2, 8, 64),
        ("Prisma de 5 × 2 × 3 cubos de 1 cm de arista", 5, 2, 3, 30, 30),
        ("Prisma de 3 × 3 × 2 cubos de 2 cm de arista", 3, 3, 2, 18, 144),
    };

    // Level 1 from question 4: staircases of cubes, triangular in front.
    static readonly (string figura, int x, int y, int z, int cubos, int volumen)[] MEDIA_MAS1_Triangulos =
    {
        ("Escalera de 3 escalones y 2 cubos de fondo, cubos de 1 cm de arista", 3, 3, 2, 12, 12),
        ("Escalera de 4 escalones y 1 cubo de fondo, cubos de 1 cm de arista", 4, 4, 1, 10, 10),
        ("Escalera de 2 escalones y 3 cubos de fondo, cubos de 2 cm de arista", 2, 2, 3, 9, 72),
    };

    // Level 2: prisms of 1 cm cubes: cubes in the base, height, base area (cm², unit 2) and volume (cm³).
    static readonly (string figura, float cubosBase, int altura, float area, float volumen)[] MEDIA_MAS1_Nivel2 =
    {
        ("Prisma de base triangular, con cubos de 1 cm de arista", 4.5f, 3, 4.5f, 13.5f),
        ("Prisma de base rectangular, con cubos de 1 cm de arista", 6, 4, 6, 24),
        ("Prisma de base cuadrada, con cubos de 1 cm de arista", 9, 2, 9, 18),
        ("Prisma de base trapecio, con cubos de 1 cm de arista", 7.5f, 2, 7.5f, 15),
        ("Prisma de base en forma de L, con cubos de 1 cm de arista", 5, 5, 5, 25),
    };

    // Level 3, N3P1 to N3P14: prisms (0-11) and cylinders (12-13, base area and volume in π): base
    // area in cm², height in cm, volume in cm³.
    static readonly (string figura, float area, float altura, float volumen)[] MEDIA_MAS1_Nivel3 =
    {
        ("Prisma de base rectangular", 12, 5, 60),
        ("Prisma de base triangular", 7.5f, 4, 30),
        ("Prisma de base cuadrada", 9, 4, 36),
        ("Prisma de base hexagonal", 10.5f, 2, 21),
        ("Prisma de base rombo", 15, 6, 90),
        ("Prisma de base cuadrada", 6.25f, 4, 25),
        ("Prisma de base pentagonal", 8, 3.5f, 28),
        ("Prisma de base hexagonal", 12, 2.5f, 30),
        ("Prisma de base octogonal", 20, 1.5f, 30),
        ("Prisma de base triangular", 6, 4.5f, 27),
        ("Prisma de base trapecio", 14, 3.5f, 49),
        ("Prisma de base rombo", 5.5f, 4, 22),
        ("Cilindro", 4, 5, 20),
        ("Cilindro", 9, 2.5f, 22.5f),
    };

    // The units of the answers' dropdowns, by the index the questions' I_Medida* hold.
    static readonly string[] MEDIA_MAS1_Unidades = { "Elige la unidad", "cm", "cm²", "cm³" };
    const string MEDIA_MAS1_Instrucciones = "En el Exploratorio mueve los deslizadores para armar un prisma de cubos y gíralo con el mouse o con las vistas. "
        + "Nivel 1: cuenta los cubos de la figura y escribe su volumen y su unidad; desde la pregunta 2 tienes 60 segundos. "
        + "Nivel 2: llena la figura hasta su altura y escribe el área de su base y su volumen. "
        + "Nivel 3: calcula el volumen de prismas y cilindros; en los cilindros responde en π. "
        + "Con 3 respuestas correctas de 5 pasas al nivel siguiente.";

    static void MEDIA_MAS1(int clips)
    {
        Host.AddScene("MEDIA_MAS1_MainMenu", () => MEDIA_MAS1_MainMenu(clips));
        Host.AddScene("MEDIA_MAS1_Exploratorio", MEDIA_MAS1_Exploratorio);
        Host.AddScene("MEDIA_MAS1_Level1", MEDIA_MAS1_Level1);
        Host.AddScene("MEDIA_MAS1_Level2", MEDIA_MAS1_Level2);
        Host.AddScene("MEDIA_MAS1_Level3", MEDIA_MAS1_Level3);
        Host.AddScene("MEDIA_MAS1_Sistematizacion", MEDIA_MAS1_Sistematizacion);
    }

    // The menu: a button a scene, the loading panel and the instructions panel.
    static void MEDIA_MAS1_MainMenu(int clips)
    {
        FirstScene("MEDIA_MAS1_MainMenu", clips);
        var gm = new GameObject("MenuGM", typeof(ChangeScene)).AddComponent<MEDIA_MAS1_GMMenu>();
        Host.Set(gm, "CanvasLoad", new GameObject("PanelCarga"));
        foreach (string escena in new[] { "Exploratorio", "Nivel1", "Nivel2", "Nivel3" })
        {
            Boton(null, "Btn" + escena, gm, escena);
        }
        Boton(null, "BtnSistematizacion", gm, "Sistem");

        var panel = new GameObject("PanelInstrucciones", typeof(Animator));
        var instrucciones = panel.AddComponent<MEDIA_MAS1_BtnsInstrucciones>();
        Host.Set(instrucciones, "anim", panel);
        Host.Set(instrucciones, "txtInstrucciones", Child(panel, "TxtInstrucciones", typeof(Text)));
        Host.OnClick(Boton(null, "BtnInstrucciones", instrucciones, "CambiarTexto", MEDIA_MAS1_Instrucciones), instrucciones, "MostrarInformacion");
        Boton(panel, "BtnCerrarInstrucciones", instrucciones, "EsconderInformacion");
    }

    // The exploratorio: the grid's templates (cube, height column, width row, length slice), a
    // slider from 1 to 12 an axis, the volume text, and the grid turned by the mouse or to seven
    // views by buttons beside it.
    static void MEDIA_MAS1_Exploratorio()
    {
        ActivityScene("MEDIA_MAS1_Exploratorio");
        var gm = new GameObject("ExploratorioGM", typeof(ChangeScene)).AddComponent<MEDIA_MAS1_ExploratorioGM>();
        Host.Set(gm, "CanvasLoad", new GameObject("PanelCarga"));
        Boton(null, "BtnMenu", gm, "BackToMenu");
        new GameObject("Text_Volumen", typeof(TextMeshProUGUI));

        var figura = new GameObject("Cubos", typeof(BoxCollider));
        var cubos = figura.AddComponent<MEDIA_MAS1_AddCubes>();
        Host.Set(cubos, "cube", Child(figura, "Cubo"));
        Host.Set(cubos, "altobject", Child(figura, "Alto"));
        Host.Set(cubos, "anchobject", Child(figura, "Ancho"));
        Host.Set(cubos, "largobject", Child(figura, "Largo"));
        foreach (string eje in new[] { "Alto", "Ancho", "Largo" })
        {
            var slider = MEDIA_MAS1_Slider("Slider" + eje, 1, cubos.maximo, 1);
            slider.onValueChanged.AddListener(v => cubos.updateGrilla());
            Host.Set(cubos, "slider" + eje, slider);
        }

        var rotar = figura.AddComponent<MEDIA_MAS1_RotarObjeto>();
        string[] vistas = { "Original", "Lateral1", "Lateral2", "Lateral3", "Lateral4", "Arriba", "Abajo" };
        Vector3[] angulos = { new Vector3(0, 0, 0), new Vector3(0, -40, 0), new Vector3(0, 50, 0), new Vector3(0, 140, 0), new Vector3(0, 230, 0), new Vector3(90, 0, 0), new Vector3(-90, 0, 0) };
        var botones = new Button[vistas.Length];
        for (int i = 0; i < vistas.Length; i++)
        {
            var vista = new GameObject("Vista" + (i + 1) + vistas[i]);
            vista.transform.rotation = Quaternion.Euler(angulos[i]);
            Host.Set(rotar, "vista" + (i + 1) + vistas[i], vista.transform);
            botones[i] = Boton(null, "BtnVista" + vistas[i], rotar, "CambiarVista", i);
            botones[i].transform.position = new Vector3(3, 3 - i, 0);
        }
        Host.Set(rotar, "botonesVistas", botones);
    }

    // Level 1: the figure seen through its camera, the inner cube moved by three sliders, the
    // answers (cubes, volume, unit) and the timer shown from question 2. Question 1 is set up as
    // the scene holds it.
    static void MEDIA_MAS1_Level1()
    {
        ActivityScene("MEDIA_MAS1_Level1");
        var gm = new GameObject("Nivel1GM", typeof(ChangeScene)).AddComponent<MEDIA_MAS1_GMLevel1>();
        MEDIA_MAS1_Nivel(gm);
        MEDIA_MAS1_PreguntasL1 Pregunta((string figura, int x, int y, int z, int cubos, int volumen) p)
        {
            var pregunta = ScriptableObject.CreateInstance<MEDIA_MAS1_PreguntasL1>();
            pregunta.G_CubeObject = Host.Prefab(() => new GameObject("Figura"));
            pregunta.Rt_CamImage = MEDIA_MAS1_Camara(p.figura);
            (pregunta.I_MaxSliderX, pregunta.I_MaxSliderY, pregunta.I_MaxSliderZ) = (p.x, p.y, p.z);
            (pregunta.I_Cubos, pregunta.I_Volumen, pregunta.I_Medida) = (p.cubos, p.volumen, 3);
            return pregunta;
        }
        var preguntas = MEDIA_MAS1_Cubos.Select(Pregunta).ToList();
        Host.Set(gm, "Pr_PreguntasTotalCubos", preguntas);
        Host.Set(gm, "Pr_PreguntasTriangulos", MEDIA_MAS1_Triangulos.Select(Pregunta).ToList());

        var primera = preguntas[0];
        var cubo = new GameObject("CuboInterior");
        cubo.transform.position = new Vector3(1, 1, 1);
        Host.Set(gm, "G_InsideCube", cubo);
        foreach (var (eje, max) in new[] { ("X", primera.I_MaxSliderX), ("Y", primera.I_MaxSliderY), ("Z", primera.I_MaxSliderZ) })
        {
            var slider = MEDIA_MAS1_Slider("Slider" + eje, 1, max, 1);
            Host.Set(gm, "Sl_" + eje + "Position", slider);
            Host.Set(gm, "Tx_Pos" + eje, Texto(slider.gameObject, "TxtPos" + eje, "1"));
        }
        Host.Set(gm, "If_Cubos", new GameObject("InputCubos", typeof(TMP_InputField)));
        Host.Set(gm, "If_Volumen", new GameObject("InputVolumen", typeof(TMP_InputField)));
        Host.Set(gm, "Dd_Medida", MEDIA_MAS1_Unidad("DropdownMedida"));

        var timer = new GameObject("Temporizador");
        Host.Set(gm, "G_Timer", timer);
        Host.Set(gm, "Tx_TimerTx", Texto(timer, "TxtTiempo"));
        Host.Set(gm, "I_MaxTime", 60);
        timer.SetActive(false);

        var figuras = new GameObject("Figuras");
        Host.Set(gm, "parentG_ActCube", figuras);
        Host.Set(gm, "G_ActCube", Object.Instantiate(primera.G_CubeObject, figuras.transform));
        Host.Set(gm, "Ri_ImagenCam", new GameObject("ImagenFigura", typeof(RawImage)));
        gm.Ri_ImagenCam.texture = primera.Rt_CamImage;
        Host.Set(gm, "Pr_ActPreg", primera);
        Host.Set(gm, "I_NumPreg", 1);
    }

    // Level 2: the fill slider up to the figure's height, the base area and the volume with their
    // units. Question 1 is set up as the scene holds it.
    static void MEDIA_MAS1_Level2()
    {
        ActivityScene("MEDIA_MAS1_Level2");
        var gm = new GameObject("Nivel2GM", typeof(ChangeScene)).AddComponent<MEDIA_MAS1_GMLevel2>();
        MEDIA_MAS1_Nivel(gm);
        var preguntas = MEDIA_MAS1_Nivel2.Select(p =>
        {
            var pregunta = ScriptableObject.CreateInstance<MEDIA_MAS1_PreguntasL2>();
            pregunta.G_Figura = Host.Prefab(() => new GameObject("Figura"));
            pregunta.G_Fill = Host.Prefab(() => new GameObject("Relleno"));
            pregunta.Rt_CamImage = MEDIA_MAS1_Camara(p.figura);
            (pregunta.F_CubosBase, pregunta.I_AlturaMax) = (p.cubosBase, p.altura);
            (pregunta.F_Area, pregunta.I_MedidaArea, pregunta.F_Volumen, pregunta.I_MedidaVolumen) = (p.area, 2, p.volumen, 3);
            return pregunta;
        }).ToList();
        Host.Set(gm, "Pr_PreguntasTotal", preguntas);
        var primera = preguntas[0];
        MEDIA_MAS1_Figura(gm, primera.G_Figura, primera.G_Fill, primera.Rt_CamImage, primera.I_AlturaMax,
            primera.I_AlturaMax + " cm", ("TxtCubosBase", primera.F_CubosBase.ToString()));
        Host.Set(gm, "If_Area", new GameObject("InputArea", typeof(TMP_InputField)));
        Host.Set(gm, "Dd_AreaMedida", MEDIA_MAS1_Unidad("DropdownArea"));
        Host.Set(gm, "Pr_ActPreg", primera);
        Host.Set(gm, "I_NumPreg", 1);
    }

    // Level 3: the fill slider in tenths of a centimetre, the base area (in π for N3P13 and N3P14,
    // with the π sign by the answer) and the volume with its unit. Question 1 is set up as the
    // scene holds it.
    static void MEDIA_MAS1_Level3()
    {
        ActivityScene("MEDIA_MAS1_Level3");
        var gm = new GameObject("Nivel3GM", typeof(ChangeScene)).AddComponent<MEDIA_MAS1_GMLevel3>();
        Host.Set(gm, "G_VolverANivel", Child(MEDIA_MAS1_Nivel(gm), "VolverANivel"));
        var preguntas = MEDIA_MAS1_Nivel3.Select((p, i) =>
        {
            var pregunta = ScriptableObject.CreateInstance<MEDIA_MAS1_PreguntasL3>();
            pregunta.name = "N3P" + (i + 1);
            pregunta.G_Figura = Host.Prefab(() => new GameObject("Figura"));
            pregunta.G_Fill = Host.Prefab(() => new GameObject("Relleno"));
            pregunta.Rt_CamImage = MEDIA_MAS1_Camara(p.figura);
            (pregunta.F_Area, pregunta.F_AlturaMax, pregunta.F_Volumen, pregunta.I_MedidaVolumen) = (p.area, p.altura, p.volumen, 3);
            return pregunta;
        }).ToList();
        Host.Set(gm, "Pr_PreguntasTotal", preguntas);
        var primera = preguntas[0];
        MEDIA_MAS1_Figura(gm, primera.G_Figura, primera.G_Fill, primera.Rt_CamImage, primera.F_AlturaMax * 10,
            primera.F_AlturaMax + " cm", ("TxtAreaBase", primera.F_Area + " cm<sup>2"));
        Host.Set(gm, "Pi", Texto(gm.If_Volumen.gameObject, "Pi", "π"));
        gm.Pi.SetActive(false);
        Host.Set(gm, "Pr_ActPreg", primera);
        Host.Set(gm, "I_NumPreg", 1);
    }

    // The sistematización: its animation, playing from the start, play/pause with its two
    // pictures, a step back and forward, and back to the menu.
    static void MEDIA_MAS1_Sistematizacion()
    {
        ActivityScene("MEDIA_MAS1_Sistematizacion");
        var gm = new GameObject("ConcluyamosGM", typeof(ChangeScene)).AddComponent<MEDIA_MAS1_GMConcluyamos>();
        Host.Set(gm, "G_Canvas", new GameObject("PanelCarga"));
        var anim = new GameObject("AnimConcluyamos", typeof(Animator)).GetComponent<Animator>();
        anim.Play("Concluyamos");
        Host.Set(gm, "anim", anim);
        var play = Boton(null, "BtnPlayPausa", gm, "PlayPausa").gameObject;
        var reproducir = Child(play, "ImgReproducir", typeof(Image));
        reproducir.GetComponent<Image>().sprite = Imagen("Reproducir");
        reproducir.SetActive(false);
        Host.Set(gm, "image_play", reproducir);
        var pausa = Child(play, "ImgPausa", typeof(Image));
        pausa.GetComponent<Image>().sprite = Imagen("Pausa");
        Host.Set(gm, "image_pausa", pausa);
        Boton(null, "BtnRetroceder", gm, "retroceder");
        Boton(null, "BtnAdelantar", gm, "adelantar");
        Boton(null, "BtnMenu", gm, "BackToMenu");
    }

    // What the three levels share: the loading panel, Responder and Continuar, the answer and
    // level-end animations, five stars, the menu button and the level-end panel (returned) with
    // repeat and next level.
    static GameObject MEDIA_MAS1_Nivel(MonoBehaviour gm)
    {
        Host.Set(gm, "G_CanvasLevel", new GameObject("PanelCarga"));
        Host.Set(gm, "btnResponder_Gameobject", Boton(null, "BtnResponder", gm, "BotonResponder"));
        Host.Set(gm, "G_Continuar", Boton(null, "BtnContinuar", gm, "BotonContinuar"));
        Host.Set(gm, "An_RespuestaCorr", new GameObject("AnimCorrecta", typeof(Animator)));
        Host.Set(gm, "An_RespuestaIncorr", new GameObject("AnimIncorrecta", typeof(Animator)));
        Host.Set(gm, "An_NivelSup", new GameObject("AnimNivelSuperado", typeof(Animator)));
        Host.Set(gm, "An_NivelNoSup", new GameObject("AnimNivelNoSuperado", typeof(Animator)));
        var vacia = Imagen("Estrella vacía");
        Host.Set(gm, "Sp_EstrellaVacio", vacia);
        Host.Set(gm, "Sp_EstrellaBien", Imagen("Estrella buena"));
        Host.Set(gm, "Sp_EstrellaMal", Imagen("Estrella mala"));
        var estrellas = new GameObject("Estrellas");
        Host.Set(gm, "Im_EstrellasResp", Enumerable.Range(1, 5).Select(i =>
        {
            var estrella = Child(estrellas, "Estrella" + i, typeof(Image)).GetComponent<Image>();
            estrella.sprite = vacia;
            return estrella;
        }).ToList());
        Boton(null, "BtnMenu", gm, "BackToMenu");
        var fin = new GameObject("FinNivel");
        Host.Set(gm, "G_EndLevel", fin);
        Host.Set(gm, "G_RepeatLevel", Boton(fin, "BtnRepetirNivel", gm, "ResetLevel"));
        Host.Set(gm, "G_NextLevel", Boton(fin, "BtnSiguienteNivel", gm, "NextLevel"));
        return fin;
    }

    // Levels 2 and 3: question 1's figure and its hidden fill under their parents, its picture, the
    // fill slider up to max, the height and base texts, and the volume answer.
    static void MEDIA_MAS1_Figura(MonoBehaviour gm, GameObject figura, GameObject relleno, RenderTexture camara, float max, string altura, (string nombre, string texto) baseFigura)
    {
        var figuras = new GameObject("Figuras");
        var rellenos = new GameObject("Rellenos");
        Host.Set(gm, "parent_figura", figuras);
        Host.Set(gm, "parent_fill", rellenos);
        Host.Set(gm, "G_ActFig", Object.Instantiate(figura, figuras.transform));
        var fill = Object.Instantiate(relleno, rellenos.transform);
        fill.SetActive(false);
        Host.Set(gm, "G_ActFill", fill);
        var imagen = new GameObject("ImagenFigura", typeof(RawImage));
        imagen.GetComponent<RawImage>().texture = camara;
        Host.Set(gm, "Ri_FigCam", imagen);
        var slider = MEDIA_MAS1_Slider("SliderAltura", 0, max, 0);
        Host.Set(gm, "Sl_AlturaFill", slider);
        Host.Set(gm, "Tx_ActAlturaFill", Texto(slider.gameObject, "TxtAlturaRelleno", "0 cm"));
        var info = new GameObject("InfoFigura");
        Host.Set(gm, "Tx_AlturaFig", Texto(info, "TxtAltura", altura));
        Host.Set(gm, "Tx_CubosBaseFig", Texto(info, baseFigura.nombre, baseFigura.texto));
        Host.Set(gm, "If_Volumen", new GameObject("InputVolumen", typeof(TMP_InputField)));
        Host.Set(gm, "Dd_VolumenMedida", MEDIA_MAS1_Unidad("DropdownVolumen"));
    }

    // A unit dropdown with its units as options.
    static TMP_Dropdown MEDIA_MAS1_Unidad(string name)
    {
        var dropdown = new GameObject(name, typeof(TMP_Dropdown)).GetComponent<TMP_Dropdown>();
        dropdown.options.AddRange(MEDIA_MAS1_Unidades.Select(unidad => new TMP_Dropdown.OptionData(unidad)));
        return dropdown;
    }

    static Slider MEDIA_MAS1_Slider(string name, float min, float max, float value)
    {
        var slider = new GameObject(name, typeof(Slider)).GetComponent<Slider>();
        slider.minValue = min;
        slider.maxValue = max;
        slider.value = value;
        return slider;
    }

    // A blank camera picture under the name of the figure it shows.
    static RenderTexture MEDIA_MAS1_Camara(string figura) => new RenderTexture(1, 1, 0) { name = figura };
}
