/*
 * Registers EVRARIA_MAS1's five scenes with the host and builds each one when it is loaded. Every
 * builder creates GameObjects, attaches the activity's components, and fills their fields by name
 * through Host.Set, so each string must match a field of that component. Buttons get their methods
 * through Boton and Host.OnClick, and a button's listeners run in the order they were added. The
 * menu reaches the other scenes through ChangeScene, and each other scene returns through
 * btn_Menu. Levels 1–2 and level 3 share the result boxes from EVRARIA_MAS1_Resultados, and
 * building levels 1–2 also writes the answer picture files into the data folder.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using static EVRARIA_MAS1_CasillaGrilla.ColorCasilla;

/// <summary>
/// EVRARIA_MAS1, views of cube figures: its menu, levels 1 and 2 (one scene, the level told by the
/// VerificadorNivel's tag), the transition to level 3, level 3 with its situations as the scene's
/// data, and the sistematización.
/// </summary>
public static partial class Scenes
{
    // Level 3: what each situation's picture shows, and the grid that answers it (its view from above,
    // squares A1, B1, C1, A2 ... C3: row 1 at the back, column A on the left).
    static readonly (string figura, EVRARIA_MAS1_CasillaGrilla.ColorCasilla[] grilla)[] EVRARIA_MAS1_Nivel3Situaciones =
    {
        ("Figura 1: torre de dos cubos rojos en A1 y un cubo azul en C3", new[] { rojo, sinColor, sinColor, sinColor, sinColor, sinColor, sinColor, sinColor, azul }),
        ("Figura 2: fila de cubos amarillos de A2 a C2 con un cubo verde sobre B2", new[] { sinColor, sinColor, sinColor, amarillo, verde, amarillo, sinColor, sinColor, sinColor }),
        ("Figura 3: un cubo rosado en B1 y una torre de tres cubos naranjos en B3", new[] { sinColor, rosado, sinColor, sinColor, sinColor, sinColor, sinColor, naranjo, sinColor }),
        ("Figura 4: escalera de cubos verdes, uno en A1, dos en B1 y tres en C1 con un cubo rojo arriba", new[] { verde, verde, rojo, sinColor, sinColor, sinColor, sinColor, sinColor, sinColor }),
        ("Figura 5: torres en las esquinas, azul en A1, amarilla en C1, rosada en A3 y naranja en C3", new[] { azul, sinColor, amarillo, sinColor, sinColor, sinColor, rosado, sinColor, naranjo }),
    };
    /// <summary>
    /// The array index becomes the cube's ColorCubo value in EVRARIA_MAS1_Cubo: CuboRojo is 0 and
    /// CuboNaranjo is 5. The cubes placed in the scene and the prefab array follow the same order.
    /// </summary>
    static readonly string[] EVRARIA_MAS1_Cubos = { "CuboRojo", "CuboAzul", "CuboAmarillo", "CuboVerde", "CuboRosado", "CuboNaranjo" };
    // A 1x1 PNG, the blank placeholder of every answer picture.
    static readonly byte[] EVRARIA_MAS1_Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

    /// <summary>
    /// Only the menu receives the clip count, as the activity's first scene built with FirstScene;
    /// the other four scenes are built with ActivityScene.
    /// </summary>
    static void EVRARIA_MAS1(int clips)
    {
        Host.AddScene("EVRARIA_MAS1_MainMenu", () => EVRARIA_MAS1_MainMenu(clips));
        Host.AddScene("EVRARIA_MAS1_Nivel1Y2", EVRARIA_MAS1_Nivel1Y2);
        Host.AddScene("EVRARIA_MAS1_Transitorio", EVRARIA_MAS1_Transitorio);
        Host.AddScene("EVRARIA_MAS1_Nivel3", EVRARIA_MAS1_Nivel3);
        Host.AddScene("EVRARIA_MAS1_Sistematizacion", EVRARIA_MAS1_Sistematizacion);
    }

    // The menu: levels 1 and 2 tag VerificadorNivel and open their scene, level 3, the
    // sistematización, and the instructions panel.
    static void EVRARIA_MAS1_MainMenu(int clips)
    {
        FirstScene("EVRARIA_MAS1_MainMenu", clips);
        var botones = new GameObject("MainMenuBtnsManager").AddComponent<MEDIA_MAS1_MainMenuBtnsManager>();
        var escenas = new GameObject("SceneManager").AddComponent<ChangeScene>();
        var canvas = new GameObject("Canvas_Menu");
        foreach (int nivel in new[] { 1, 2 })
        {
            // Boton's own listener sets the tag to "Nivel1" or "Nivel2" first, and the scene
            // change is added after it, so VerificadorNivel is tagged before EVRARIA_MAS1_Nivel1Y2
            // loads.
            var boton = Boton(canvas, "btn_Nivel" + nivel, botones, "CambiarTagVerificadorNivel", "Nivel" + nivel);
            Host.OnClick(boton, escenas, "changeSceneString", "EVRARIA_MAS1_Nivel1Y2");
        }
        Boton(canvas, "btn_Nivel3", escenas, "changeSceneString", "EVRARIA_MAS1_Nivel3");
        Boton(canvas, "btn_Sistematizacion", escenas, "changeSceneString", "EVRARIA_MAS1_Sistematizacion");

        var panel = new GameObject("PanelInstrucciones", typeof(Animator)).AddComponent<EVRARIA_MAS1_BtnsInstrucciones>();
        // The panel's anim field is given the panel's own GameObject, which carries the Animator
        // created with it.
        Host.Set(panel, "anim", panel.gameObject);
        Host.Set(panel, "txtInstrucciones", TextoUI(panel.gameObject, "txt_Instrucciones",
            "Observa la figura de cubos y elige la imagen que muestra la vista pedida. En el nivel 3 arma con cubos de colores la vista desde arriba de la figura."));
        Boton(canvas, "btn_Instrucciones", panel, "MostrarInformacion");
        Boton(panel.gameObject, "btn_CerrarInstrucciones", panel, "EsconderInformacion");
    }

    // Levels 1 and 2: the figure (rotated with the mouse or by the view buttons), the view asked for
    // with its arrow, three answer pictures, Responder/Continuar, five result boxes and the level end.
    static void EVRARIA_MAS1_Nivel1Y2()
    {
        ActivityScene("EVRARIA_MAS1_Nivel1Y2");
        new GameObject("SceneManager", typeof(ChangeScene));
        var gm = new GameObject("GameManagerNiveles").AddComponent<EVRARIA_MAS1_GameManager>();
        // This scene gets its own MainMenuBtnsManager object, separate from the menu's.
        Host.Set(gm, "managerBotones", new GameObject("MainMenuBtnsManager", typeof(MEDIA_MAS1_MainMenuBtnsManager)));
        var canvas = new GameObject("Canvas_Juego");
        TextoUI(canvas, "txt_NivelActual", "");
        Host.Set(gm, "textoVista", TextoUI(canvas, "txt_Vista", ""));
        // Six arrow objects, FlechaVista1 to FlechaVista6, one for each view that can be asked
        // for.
        Host.Set(gm, "vistas", Enumerable.Range(1, 6).Select(v => new GameObject("FlechaVista" + v)).ToArray());
        EVRARIA_MAS1_Figura();

        var respuesta = Child(canvas, "Image_Respuesta", typeof(Image)).GetComponent<Image>();
        var letras = new[] { "A", "B", "C" };
        // The alternatives send 1, 2 and 3 in the order A, B, C, so btn_AlternativaB calls
        // SetearRespuesta(2).
        var alternativas = letras.Select((letra, i) => Boton(canvas, "btn_Alternativa" + letra, gm, "SetearRespuesta", i + 1)).ToArray();
        var selecciones = alternativas.Select((b, i) => Child(b.gameObject, "Seleccion" + letras[i], typeof(Image))).ToArray();
        // Each picks its answer, shows its picture as the chosen one and marks itself alone.
        for (int i = 0; i < 3; i++)
        {
            // All three holders point at the one Image_Respuesta, so each choice replaces the
            // picture shown there.
            var holder = alternativas[i].gameObject.AddComponent<EVRARIA_MAS1_CambiarImagenRespuesta>();
            Host.Set(holder, "imagenResponder", respuesta);
            Host.OnClick(alternativas[i], holder, "CambiarImagen");
            for (int j = 0; j < 3; j++)
            {
                // Every button calls SetActive on all three selection marks, with true only for
                // its own. Clicking B (i = 1) hides SeleccionA, shows SeleccionB and hides
                // SeleccionC.
                Host.OnClick(alternativas[i], selecciones[j], "SetActive", i == j);
            }
            selecciones[i].GetComponent<Image>().sprite = Imagen("Alternativa elegida");
            // Every mark starts hidden, so no answer shows as chosen until a button is clicked.
            selecciones[i].SetActive(false);
        }
        // The holders are in A, B, C order, the same order as the answer numbers 1 to 3.
        Host.Set(gm, "imagenHolder", alternativas.Select(b => b.GetComponent<EVRARIA_MAS1_CambiarImagenRespuesta>()).ToArray());
        var responder = Boton(canvas, "btn_Responder", gm, "VerificarRespuesta");
        TextoUI(responder.gameObject, "txt_Responder", "Responder");
        var continuar = Boton(canvas, "btn_Continuar", gm, "PresionarContinuar");
        continuar.gameObject.SetActive(false);
        // Continuar starts hidden; the pair is handed over as [Responder, Continuar].
        Host.Set(gm, "botonesResponderContinuar", new[] { responder.gameObject, continuar.gameObject });
        EVRARIA_MAS1_Resultados(gm);
        // The level end: its panel, hidden until the FinBueno or FinMalo clip shows it.
        var fin = new GameObject("Canvas_FinNivel", typeof(Animator));
        Host.Set(gm, "animCanvasFinNivel", fin);
        var panel = Child(fin, "Panel_FinNivel");
        Boton(panel, "btn_SiguienteNivel", gm, "SiguienteNivel");
        panel.SetActive(false);
        foreach (string estado in new[] { "FinBueno", "FinMalo" })
        {
            // The event sits at time 0 of both the FinBueno and FinMalo states, so the end panel
            // appears as soon as either state starts.
            Host.ClipEvent(fin.GetComponent<Animator>(), estado, 0f, () => panel.SetActive(true));
        }
        Navegar("btn_Menu", "EVRARIA_MAS1_MainMenu");

        // GameManager puts the sprites of level 1, figure 1, view 1 on the answer buttons at its start.
        new GameObject("GameManager", typeof(GameManager));
        foreach (string letra in letras)
        {
            // These resource paths are the level 1, figure 1, view 1 sprites that GameManager puts
            // on the answer buttons.
            Host.AddResource("Imagenes/Nivel1/Figura1/Vista1/" + letra, Imagen("Nivel 1, figura 1, vista 1: alternativa " + letra));
        }
        // Level 1 has 4 figures and level 2 has 8, giving Prefab_N1_F1 to Prefab_N1_F4 and
        // Prefab_N2_F1 to Prefab_N2_F8. Each comes from a factory, so every load draws a new
        // figure tagged FiguraActual.
        foreach (var (nivel, figuras) in new[] { (1, 4), (2, 8) })
        {
            for (int f = 1; f <= figuras; f++)
            {
                string nombre = "Prefab_N" + nivel + "_F" + f;
                string figura = "Nivel " + nivel + ", figura " + f;
                Host.AddResource("EVRARIA_MAS1_Prefabs/" + nombre, Host.Prefab(() =>
                {
                    var prefab = Dibujo(null, nombre, figura);
                    prefab.tag = "FiguraActual";
                    return prefab;
                }));
            }
        }
        EVRARIA_MAS1_Imagenes();
    }

    // The figure's parent: it turns with the mouse and eases to the seven preset views.
    static void EVRARIA_MAS1_Figura()
    {
        // The BoxCollider lets mouse events reach the parent, which the rotation component depends
        // on.
        var parent = new GameObject("EVRARIA_MAS1_ParentFigura", typeof(BoxCollider));
        parent.transform.position = new Vector3(2, 0, 0);
        var rotar = parent.AddComponent<EVRARIA_MAS1_RotarObjeto>();
        // Each view gets an empty object whose euler angles are the target rotation and is stored
        // in the named field. Its button sends the view's index, so btn_VistaArriba calls
        // CambiarVista(5), which belongs to the angles (90, 0, 0).
        var vistas = new (string campo, string boton, Vector3 angulos)[]
        {
            ("vista1Original", "btn_VistaOriginal", new Vector3(20, -30, 0)),
            ("vista2Lateral1", "btn_VistaFrente", Vector3.zero),
            ("vista3Lateral2", "btn_VistaDerecha", new Vector3(0, 270, 0)),
            ("vista4Lateral3", "btn_VistaAtras", new Vector3(0, 180, 0)),
            ("vista5Lateral4", "btn_VistaIzquierda", new Vector3(0, 90, 0)),
            ("vista6Arriba", "btn_VistaArriba", new Vector3(90, 0, 0)),
            ("vista7Abajo", "btn_VistaAbajo", new Vector3(270, 0, 0)),
        };
        var panel = new GameObject("Canvas_Vistas");
        Host.Set(rotar, "botonesVistas", vistas.Select((v, i) =>
        {
            var angulo = new GameObject(v.campo);
            angulo.transform.eulerAngles = v.angulos;
            Host.Set(rotar, v.campo, angulo.transform);
            return Boton(panel, v.boton, rotar, "CambiarVista", i);
        }).ToArray());
    }

    // Five result boxes, the right and wrong sprites, and the right/wrong animation.
    static void EVRARIA_MAS1_Resultados(MonoBehaviour gm)
    {
        var cajas = new GameObject("Resultados");
        // Five result boxes, Resultado1 to Resultado5, with the right and wrong sprites set beside
        // them.
        Host.Set(gm, "imagenesRespuestas", Enumerable.Range(1, 5).Select(i => Child(cajas, "Resultado" + i, typeof(Image))).ToArray());
        Host.Set(gm, "sprRespuestaCorrecta", Imagen("Respuesta correcta"));
        Host.Set(gm, "sprRespuestaIncorrecta", Imagen("Respuesta incorrecta"));
        Host.Set(gm, "animCanvasBuenasMalas", new GameObject("Canvas_BuenasMalas", typeof(Animator)));
    }

    // The answer pictures the level loads from the data folder, Image_N<level>_F<figure>_V<view>_<A|B|C>.
    static void EVRARIA_MAS1_Imagenes()
    {
        string carpeta = Application.dataPath + "/Resources/EVRARIA_MAS1";
        Directory.CreateDirectory(carpeta);
        // Level 1 gives 4 figures × 3 views × 3 letters = 36 files and level 2 gives 8 × 6 × 3 =
        // 144, for 180 in all. For example, the last one is Image_N2_F8_V6_C.png.
        foreach (var (nivel, figuras, vistas) in new[] { (1, 4, 3), (2, 8, 6) })
            for (int f = 1; f <= figuras; f++)
                for (int v = 1; v <= vistas; v++)
                    foreach (string letra in new[] { "A", "B", "C" })
                    {
                        string archivo = carpeta + "/Image_N" + nivel + "_F" + f + "_V" + v + "_" + letra + ".png";
                        // Existing files are never overwritten, so pictures already in the data
                        // folder are kept.
                        if (!File.Exists(archivo))
                        {
                            File.WriteAllBytes(archivo, EVRARIA_MAS1_Png);
                        }
                    }
    }

    // The transition: its animation with the pause button, and the way on to level 3.
    static void EVRARIA_MAS1_Transitorio()
    {
        ActivityScene("EVRARIA_MAS1_Transitorio");
        new GameObject("SceneManager", typeof(ChangeScene));
        var transitorio = new GameObject("NivelTransitorio").AddComponent<EVRARIA_MAS1_NivelTransitorio>();
        // The pause sprites are given in the order Pausar, Reanudar.
        Host.Set(transitorio, "spritesBtnPausa", new[] { Imagen("Pausar"), Imagen("Reanudar") });
        Host.Set(transitorio, "animNivelTransitorio", new GameObject("AnimacionTransitoria", typeof(Animator)));
        Host.Set(transitorio, "imagenBtnPausa", Boton(null, "btn_Pausa", transitorio, "PausaOnOffAnimTransitorio").gameObject);
        var siguiente = new GameObject("btn_IrNivel3", typeof(Image), typeof(Button));
        // The button to level 3 is built directly with its own component as the click target,
        // which relies on the SceneManager object created above.
        Host.OnClick(siguiente.GetComponent<Button>(), siguiente.AddComponent<EVRARIA_MAS1_NivelTransitorioLlamarSceneManager>(), "SceneManagerToLoadScene");
        Navegar("btn_Menu", "EVRARIA_MAS1_MainMenu");
    }

    // Level 3: the grid of nine squares tagged "Grilla" with the situations, the coloured cubes to
    // drag onto it (and their prefabs for the replacements), Responder/Continuar and the results.
    static void EVRARIA_MAS1_Nivel3()
    {
        ActivityScene("EVRARIA_MAS1_Nivel3");
        var gm = new GameObject("GameManagerNivel3").AddComponent<EVRARIA_MAS1_GameManagerNivel3>();
        var canvas = new GameObject("Canvas_Juego");
        TextoUI(canvas, "txt_Instruccion", "Arma en la grilla la vista desde arriba de la figura: fila 1 atrás, columna A a la izquierda.");

        // The 6 × 6 collider spans x and y from -3 to 3, covering the nine squares centred at -2,
        // 0 and 2.
        var grilla = new GameObject("Grilla", typeof(BoxCollider)) { tag = "Grilla" };
        grilla.GetComponent<BoxCollider>().size = new Vector3(6, 6, 1);
        var manager = grilla.AddComponent<EVRARIA_MAS1_GridManager>();
        Host.Set(manager, "casillas", Enumerable.Range(0, 9).Select(i =>
        {
            // Square i is column "ABC"[i % 3] and row i / 3 + 1. Row 1 sits at the top (y = 2) and
            // column A at the left (x = -2). For example, i = 5 is Casilla_C2 at (2, 0, 0).
            var casilla = Child(grilla, "Casilla_" + "ABC"[i % 3] + (i / 3 + 1), typeof(BoxCollider), typeof(EVRARIA_MAS1_CasillaGrilla));
            casilla.transform.localPosition = new Vector3(i % 3 * 2 - 2, 2 - i / 3 * 2, 0);
            return casilla;
        }).ToArray());
        Host.Set(manager, "situaciones", EVRARIA_MAS1_Nivel3Situaciones.Select((s, i) =>
        {
            var situacion = Child(canvas, "Situacion" + (i + 1), typeof(Image));
            situacion.GetComponent<Image>().sprite = Imagen(s.figura);
            // The answer array uses the same A1..C3 order as the squares, so Figura 1's rojo at
            // index 0 belongs to A1 and its azul at index 8 to C3.
            situacion.AddComponent<EVRARIA_MAS1_SituacionesNivel3>().respuestaCorrecta = s.grilla;
            return situacion;
        }).ToArray());

        // One prefab factory per colour, in EVRARIA_MAS1_Cubos order, so a new cube of the same
        // colour can be made whenever needed.
        Host.Set(gm, "cubosDeColorPrefab", EVRARIA_MAS1_Cubos.Select((n, i) => Host.Prefab(() => EVRARIA_MAS1_Cubo(n, i))).ToArray());
        for (int i = 0; i < EVRARIA_MAS1_Cubos.Length; i++)
        {
            // One cube of each colour is placed at x = 5, to the right of the grid, going down one
            // unit at a time from CuboRojo at y = 2.5 to CuboNaranjo at y = -2.5.
            EVRARIA_MAS1_Cubo(EVRARIA_MAS1_Cubos[i], i).transform.position = new Vector3(5, 2.5f - i, 0);
        }
        var responder = Boton(canvas, "btn_Responder", gm, "Responder");
        var continuar = Boton(canvas, "btn_Continuar", gm, "PresionarBotonContinuar");
        continuar.gameObject.SetActive(false);
        Host.Set(gm, "botonesResponderContinuar", new[] { responder.gameObject, continuar.gameObject });
        EVRARIA_MAS1_Resultados(gm);
        // This level's end canvas is only the object with its Animator; no end panel or next-level
        // button is built here.
        Host.Set(gm, "animCanvasFinNivel", new GameObject("Canvas_FinNivel", typeof(Animator)));
        Navegar("btn_Menu", "EVRARIA_MAS1_MainMenu");
    }

    // A coloured cube that can be dragged onto the grid.
    static GameObject EVRARIA_MAS1_Cubo(string nombre, int color)
    {
        var cubo = new GameObject(nombre, typeof(BoxCollider), typeof(EVRARIA_MAS1_Nivel3_CuboTag));
        cubo.transform.localScale = new Vector3(.9f, .9f, 1);
        // The int is cast straight to ColorCubo, so the colour is the name's index in
        // EVRARIA_MAS1_Cubos.
        cubo.AddComponent<EVRARIA_MAS1_ControllerObjetoDrag>().colorDelCubo = (EVRARIA_MAS1_ControllerObjetoDrag.ColorCubo)color;
        return cubo;
    }

    // The sistematización: six cubes with six faces each, turned as a group between two sides, the
    // view buttons of each side (a view paints its faces blue) and the objects shown with each side.
    static void EVRARIA_MAS1_Sistematizacion()
    {
        ActivityScene("EVRARIA_MAS1_Sistematizacion");
        var controller = new GameObject("Sistematizacion").AddComponent<EVRARIA_MAS1_SistematizacionController>();
        var blanco = new Material { name = "Blanco borde negro" };
        var azul = new Material { name = "Azul borde negro" };
        Host.Set(controller, "colorBlancoBordeNegro", blanco);
        Host.Set(controller, "colorAzulBordeNegro", azul);
        var contenedor = Child(new GameObject("GrupoCubos"), "ContenedorCubos");
        Host.Set(controller, "contenedorCubos", contenedor);
        // Six cubes with six faces each give 36 renderers, listed Cubo1 cara1..cara6, then Cubo2
        // and so on; all start with the white material.
        var caras = Enumerable.Range(1, 6).SelectMany(c =>
        {
            var cubo = Child(Child(contenedor, "Cubo" + c), "Caras");
            return Enumerable.Range(1, 6).Select(i => Child(cubo, "cara" + i, typeof(MeshRenderer)).GetComponent<MeshRenderer>());
        }).ToList();
        caras.ForEach(c => c.material = blanco);

        var canvas = new GameObject("Canvas_Sistematizacion");
        Boton(canvas, "btn_Rotar", controller, "RotarObjeto");
        var vista = new GameObject("PanelVista");
        var imagen = Child(vista, "ImagenVista", typeof(Image)).GetComponent<Image>();
        imagen.sprite = Imagen("Vista elegida de la figura");
        var vistas = new (string boton, int cara, string imagen)[]
        {
            ("btn_VistaFrente", 1, "Vista desde el frente"), ("btn_VistaDerecha", 2, "Vista desde el lado derecho"), ("btn_VistaArriba", 3, "Vista desde arriba"),
            ("btn_VistaAtras", 4, "Vista desde atrás"), ("btn_VistaIzquierda", 5, "Vista desde el lado izquierdo"), ("btn_VistaArribaGirada", 3, "Vista desde arriba, figura girada"),
        };
        // Each view paints its faces blue and shows its picture.
        Host.Set(controller, "botonesVistas", vistas.Select((v, i) =>
        {
            // Boton's LimpiarCaras call with the view's face number is the first listener, so it
            // runs before the set_material calls added after it.
            var boton = Boton(canvas, v.boton, controller, "LimpiarCaras", v.cara);
            // Faces are matched by name across all six cubes, so one view paints the same face on
            // every cube, six faces per click.
            foreach (var cara in caras.Where(c => c.name == "cara" + v.cara))
            {
                Host.OnClick(boton, cara, "set_material", azul);
            }
            // btn_VistaArriba and btn_VistaArribaGirada both paint face 3 but show different
            // pictures.
            Host.OnClick(boton, imagen, "set_sprite", Imagen(v.imagen));
            // Only the first three views (front, right, top) start active; the other three start
            // hidden.
            boton.gameObject.SetActive(i < 3);
            return boton.gameObject;
        }).ToArray());

        var otros = new[]
        {
            TextoUI(canvas, "txt_ElegirVista", "Elige una vista para ver qué caras se ven desde ella.").gameObject, vista,
            TextoUI(canvas, "txt_LadoOriginal", "Figura desde adelante").gameObject, TextoUI(canvas, "txt_LadoGirado", "Figura girada, desde atrás").gameObject,
            new GameObject("FlechasLadoOriginal"), new GameObject("FlechasLadoGirado"),
        };
        // The objects are ordered: choose-view text, view panel, original-side text, turned-side
        // text, original arrows, turned arrows. The turned side's text and arrows, indices 3 and
        // 5, start hidden.
        otros[3].SetActive(false);
        otros[5].SetActive(false);
        Host.Set(controller, "otrosObjetos", otros);
        Navegar("btn_Menu", "EVRARIA_MAS1_MainMenu");
    }
}
