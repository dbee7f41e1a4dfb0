/*
 * Builds the scenes of a counting activity by creating GameObjects and handing them to its
 * managers through Host.Set, keyed by member name. OBRATOR_RTA1 registers five scene builders.
 * Each level builder makes its manager and calls OBRATOR_RTA1_Comun for the interface all three
 * levels share. It then creates the countable items from its static table and files them under the
 * names its manager is given. Every item comes from OBRATOR_RTA1_Objeto, so each carries a hidden
 * cross-out mark plus a Tachable and a DragSprite that are told the level. The sistematización
 * builder turns the slide table into texts, pictures and hidden marks.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// OBRATOR_RTA1, counting collections: the menu with its message, three levels of five stations
/// each (the items their cases show as the scene's data), with the chest items are dragged into,
/// and the sistematización slides.
/// </summary>
public static partial class Scenes
{
    // Level 1, the toy shelves: station, item, its groups' lists, how many groups and the items a group holds.
    static readonly (string estacion, string objeto, string grupos, int cuantos, int capacidad)[] OBRATOR_RTA1_Nivel1 =
    {
        ("cuerdas", "Cuerda", "Grupo{0}Cuerdas", 4, 6),
        ("peluches", "Peluche", "Columna{0}Peluches", 4, 5),
        ("munecas", "Muneca", "Fila{0}Munecas", 4, 4),
        ("autos", "Auto", "Fila{0}Autos", 5, 6),
        ("baldes", "Balde", "Grupo{0}Baldes", 5, 3),
    };

    // Level 2, the gym: station, ball, its picture and the balls of its five layouts, in the
    // order of OBRATOR_RTA1_Disposiciones.
    static readonly (string estacion, string pelota, string imagen, int[] disposiciones)[] OBRATOR_RTA1_Nivel2 =
    {
        ("basquet", "Basquet", "Pelota de básquetbol", new[] { 8, 16, 17, 21, 11 }),
        ("futbol", "Futbol", "Pelota de fútbol", new[] { 8, 14, 21, 19, 17 }),
        ("rugby", "Rugby", "Pelota de rugby", new[] { 12, 17, 20, 17, 15 }),
        ("tennis", "Tennis", "Pelota de tenis", new[] { 10, 16, 18, 15, 9 }),
        ("volley", "Volley", "Pelota de vóleibol", new[] { 11, 16, 19, 16, 10 }),
    };
    /// <summary>
    /// Each name is the prefix of a manager key for one layout of one ball, so "Cuadrado" with the
    /// ball "Basquet" gives the list key "CuadradoBasquet".
    /// </summary>
    static readonly string[] OBRATOR_RTA1_Disposiciones = { "Cuadrado", "Elipse", "X", "Lineas", "Asterisco" };

    // Level 3, the park: station and its two kinds of items (list, item, how many the scene holds).
    static readonly (string estacion, (string lista, string objeto, int cantidad)[] tipos)[] OBRATOR_RTA1_Nivel3 =
    {
        ("caja", new[] { ("Palas", "Pala", 24), ("Baldes", "Balde", 25) }),
        ("flores", new[] { ("Rosas", "Rosa", 26), ("Margaritas", "Margarita", 25) }),
        ("cielo", new[] { ("Nubes", "Nube", 19), ("Aves", "Pajaro", 17) }),
        ("arbustos", new[] { ("Caracoles", "Caracol", 22), ("Mariquitas", "Mariquita", 27) }),
        ("juegos", new[] { ("SubeBajas", "SubeBaja", 10), ("Columpios", "Columpio", 8) }),
    };

    // The sistematización: each slide's upper and lower text and its picture.
    static readonly (string sup, string inf, string imagen)[] OBRATOR_RTA1_Slides =
    {
        ("Contar una colección es saber cuántos objetos tiene.", "Cada objeto se cuenta una sola vez.", "Estante con juguetes"),
        ("Podemos tachar cada objeto mientras lo contamos.", "Decimos un número por cada objeto tachado.", "Cinco autitos"),
        ("También podemos llevar al cofre cada objeto que contamos.", "Así vemos cuáles faltan por contar.", "Cofre con juguetes"),
        ("Si los objetos están en grupos, contamos grupo por grupo.", "Seguimos contando desde el número en que quedamos.", "Cuerdas en grupos"),
        ("A veces hay objetos de dos tipos.", "Contamos solo los que nos preguntan.", "Caracoles y mariquitas"),
        ("Tachamos solo las mariquitas.", "Los caracoles no se cuentan.", "Mariquitas entre caracoles"),
        ("El último número que decimos es la cantidad de objetos.", "¡Ahora sabes contar colecciones!", "Niño con la cantidad"),
    };
    /// <summary>
    /// Words said while counting in the sistematización dialogue, handed over as "textos"; the mark
    /// lists built there hold five and four marks, so five words cover both.
    /// </summary>
    static readonly string[] OBRATOR_RTA1_Conteo = { "Uno", "Dos", "Tres", "Cuatro", "Cinco" };

    /// <summary>
    /// Only the menu receives clips, and it is the one scene built with FirstScene; the levels and
    /// the sistematización use ActivityScene.
    /// </summary>
    static void OBRATOR_RTA1(int clips)
    {
        Host.AddScene("OBRATOR_RTA1_MainMenu", () => OBRATOR_RTA1_MainMenu(clips));
        Host.AddScene("OBRATOR_RTA1_Nivel1", OBRATOR_RTA1_Level1);
        Host.AddScene("OBRATOR_RTA1_Nivel2", OBRATOR_RTA1_Level2);
        Host.AddScene("OBRATOR_RTA1_Nivel3", OBRATOR_RTA1_Level3);
        Host.AddScene("OBRATOR_RTA1_Sistematizacion", OBRATOR_RTA1_Sistematizacion);
    }

    // The menu: the levels, the sistematización and the instructions message.
    static void OBRATOR_RTA1_MainMenu(int clips)
    {
        FirstScene("OBRATOR_RTA1_MainMenu", clips);
        var escenas = new GameObject("SceneManager").AddComponent<ChangeScene>();
        foreach (int nivel in new[] { 1, 2, 3 })
        {
            // Level buttons target the scene names registered in OBRATOR_RTA1, so
            // "OBRATOR_RTA1_Nivel" + 2 must match the key given to Host.AddScene.
            Boton(null, "BtnNivel" + nivel, escenas, "changeSceneString", "OBRATOR_RTA1_Nivel" + nivel);
        }
        Boton(null, "BtnSistematizacion", escenas, "changeSceneString", "OBRATOR_RTA1_Sistematizacion");
        var menu = new GameObject("Menu").AddComponent<OBRATOR_RTA1_Menu>();
        // Panel has to be set before menu.Panel is read on the following lines, where the message
        // text and the close button become its children.
        Host.Set(menu, "Panel", new GameObject("PanelMensaje"));
        Host.Set(menu, "textoPanel", Texto(menu.Panel, "TxtMensaje"));
        Boton(menu.Panel, "BtnCerrar", menu, "deactivatePanel");
        // The panel is hidden only after its children exist, so the menu opens with the message
        // closed.
        menu.Panel.SetActive(false);
        Boton(null, "BtnInstrucciones", menu, "setMessage",
            "Cuenta los objetos de cada estación. Puedes tachar los que ya contaste o arrastrarlos al cofre; luego escribe cuántos hay.");
    }

    // Level 1: the shelf of five toy stations, each toy's groups in its container.
    static void OBRATOR_RTA1_Level1()
    {
        var camara = ActivityScene("OBRATOR_RTA1_Nivel1");
        var gm = new GameObject("ManagerLvl1").AddComponent<OBRATOR_RTA1_Manager1>();
        // Two backgrounds; only the full shelf unit gets true as Cuadro's last argument, while the
        // close-up shelf gets false.
        Host.Set(gm, "fondos", new List<GameObject> { Cuadro(null, "FondoEstantes", "Estantería de juguetes", true), Cuadro(null, "FondoEstante", "Estante de cerca", false) });
        // Passing true puts the shelf picture in front of the station buttons; finishing level 1
        // leads to Nivel2.
        OBRATOR_RTA1_Comun(gm, OBRATOR_RTA1_Nivel1.Select(e => e.estacion), "OBRATOR_RTA1_Nivel2", true);
        foreach (var e in OBRATOR_RTA1_Nivel1)
        {
            // The container's name doubles as its manager key, e.g. the station "cuerdas" gives
            // "ContenedorCuerdas".
            var contenedor = new GameObject("Contenedor" + OBRATOR_RTA1_Mayuscula(e.estacion));
            Host.Set(gm, contenedor.name, contenedor);
            Host.Set(gm, "Spr" + e.objeto, Imagen(e.objeto));
            for (int g = 0; g < e.cuantos; g++)
            {
                // Each group's key comes from the format string, "Grupo{0}Cuerdas" with g = 0
                // giving "Grupo1Cuerdas". ToList runs the lambda at once, which matters because
                // the lambda reads the for variable g; deferred, it would see g's final value.
                Host.Set(gm, string.Format(e.grupos, g + 1), Enumerable.Range(0, e.capacidad).Select(i =>
                {
                    // Items are numbered across groups, with one row per group. For cuerdas
                    // (capacity 6), g = 1 and i = 0 gives "Cuerda7" at (-8, 2.9). The 0.9 spacing
                    // leaves a 0.1 gap between the 0.8 colliders.
                    var item = OBRATOR_RTA1_Objeto(contenedor, e.objeto + (g * e.capacidad + i + 1), new Vector3(-8 + i * 0.9f, 4 - g * 1.1f), 1, camara);
                    // The manager disables the item's Button at the end of the round; a click on it is the tap.
                    Host.OnClick(item.AddComponent<Button>(), item.GetComponent<OBRATOR_RTA1_DragSprite>(), "OnMouseDown");
                    // Items and their container both start inactive.
                    item.SetActive(false);
                    return item;
                }).ToList());
            }
            contenedor.SetActive(false);
        }
    }

    // Level 2: the gym, every layout's balls, found by the manager and hidden until their case.
    static void OBRATOR_RTA1_Level2()
    {
        var camara = ActivityScene("OBRATOR_RTA1_Nivel2");
        var gm = new GameObject("ManagerLvl2").AddComponent<OBRATOR_RTA1_Manager2>();
        var fondo = new GameObject("Fondo", typeof(Image)).GetComponent<Image>();
        fondo.sprite = Imagen("Gimnasio");
        Host.Set(gm, "Background", fondo);
        Host.Set(gm, "fondo", fondo.sprite);
        Host.Set(gm, "fondoAdentro", Imagen("Cancha"));
        Host.Set(gm, "fondoGym", Cuadro(null, "FondoGimnasio", "Estantes del gimnasio", true));
        OBRATOR_RTA1_Comun(gm, OBRATOR_RTA1_Nivel2.Select(e => e.estacion), "OBRATOR_RTA1_Nivel3", false);
        var pelotas = new GameObject("ContenedorPelotas");
        // Every ball of every station and layout shares this one container, which is the only
        // entry of Contenedores.
        Host.Set(gm, "Contenedores", new List<GameObject> { pelotas });
        foreach (var e in OBRATOR_RTA1_Nivel2)
        {
            Host.Set(gm, "Spr" + e.pelota, Imagen(e.imagen));
            for (int d = 0; d < OBRATOR_RTA1_Disposiciones.Length; d++)
            {
                // One list per layout and ball, sized from the ball's table, e.g. "ElipseFutbol"
                // holds 14. Each table needs at least as many entries as there are layouts, since
                // d runs over all of them.
                Host.Set(gm, OBRATOR_RTA1_Disposiciones[d] + e.pelota, Enumerable.Range(0, e.disposiciones[d]).Select(i =>
                {
                    // Seven balls to a row, one unit apart: i = 15 gives (-6, 1), because integer
                    // i / 7 is 2. Numbering restarts in each layout, so "pelotaBasquet1" exists
                    // five times under the same container.
                    var pelota = OBRATOR_RTA1_Objeto(pelotas, "pelota" + e.pelota + (i + 1), new Vector3(-7 + i % 7, 3 - i / 7), 2, camara);
                    // The SpriteRenderer is added with no sprite assigned here.
                    pelota.AddComponent<SpriteRenderer>();
                    return pelota;
                }).ToList());
            }
        }
    }

    // Level 3: the park's five places, each with two kinds of items to tell apart.
    static void OBRATOR_RTA1_Level3()
    {
        var camara = ActivityScene("OBRATOR_RTA1_Nivel3");
        var gm = new GameObject("ManagerLvl3").AddComponent<OBRATOR_RTA1_Manager3>();
        // Six backgrounds with "Parque" first, and it is the only one passed true; each name
        // serves both as the object's suffix and as Cuadro's picture.
        Host.Set(gm, "fondos", new[] { "Parque", "Arbustos", "Caja", "Cielo", "Flores", "Juegos" }.Select((f, i) => Cuadro(null, "Fondo" + f, f, i == 0)).ToList());
        Host.Set(gm, "textoCasoKids", new GameObject("TxtCasoNinos", typeof(TextMeshProUGUI)));
        OBRATOR_RTA1_Comun(gm, OBRATOR_RTA1_Nivel3.Select(e => e.estacion), "OBRATOR_RTA1_Sistematizacion", false);
        var contenedores = new List<GameObject>();
        foreach (var e in OBRATOR_RTA1_Nivel3)
        {
            // Exactly two kinds per place; k also selects the kind's band of rows.
            for (int k = 0; k < 2; k++)
            {
                var (lista, objeto, cantidad) = e.tipos[k];
                var contenedor = new GameObject("Contenedor" + lista);
                Host.Set(gm, contenedor.name, contenedor);
                Host.Set(gm, "Spr" + objeto, Imagen(objeto));
                // ToList runs immediately because the lambda reads the loop variable k.
                Host.Set(gm, lista, Enumerable.Range(0, cantidad).Select(i =>
                {
                    // Ten items to a row and three rows per kind, so kind 0 fills rows 0–2 and
                    // kind 1 fills rows 3–5. For example, "Rosa26" (k = 1, i = 25) sits at (-3.5,
                    // -1.5). Every count in the table is at most 27, which fits in three rows of
                    // ten.
                    var item = OBRATOR_RTA1_Objeto(contenedor, objeto + (i + 1), new Vector3(-8 + i % 10 * 0.9f, 4 - (k * 3 + i / 10) * 1.1f), 3, camara);
                    item.SetActive(false);
                    return item;
                }).ToList());
                contenedor.SetActive(false);
                contenedores.Add(contenedor);
            }
        }
        // All ten containers in table order, two per place.
        Host.Set(gm, "Contenedores", contenedores);
    }

    // What the three levels share: the station buttons with their tickets, the question, the answer
    // interface, the result images, the stars, the fade, the chest and the end panels.
    static void OBRATOR_RTA1_Comun(MonoBehaviour gm, IEnumerable<string> estaciones, string siguiente, bool estanteria)
    {
        var escenas = new GameObject("SceneManager").AddComponent<ChangeScene>();
        var botones = new GameObject("Estaciones");
        Host.Set(gm, "contenedorBotones", botones);
        // One button per station, named from the capitalised station ("autos" gives "BtnAutos"),
        // each calling iniciarJuego with the lower-case station name.
        var estantes = estaciones.Select(e => Boton(botones, "Btn" + OBRATOR_RTA1_Mayuscula(e), gm, "iniciarJuego", e)).ToList();
        // Substring(3) drops "Btn", so "BtnAutos" gets the child "TicketAutos"; the tickets stay
        // in station order.
        Host.Set(gm, "ticketsBotones", estantes.Select(b => Child(b.gameObject, "Ticket" + b.name.Substring(3), typeof(Image))).ToList());
        // Level 1 keeps its shelf unit first in the list of what the stations show.
        var mostrados = estantes.Select(b => b.gameObject).ToList();
        // When the picture is inserted, the station buttons sit at indices 1 to 5 of
        // BotonesEstantes instead of 0 to 4.
        if (estanteria)
        {
            var imagen = Child(botones, "Estanteria", typeof(Image));
            imagen.GetComponent<Image>().sprite = Imagen("Estantería");
            mostrados.Insert(0, imagen);
        }
        Host.Set(gm, "BotonesEstantes", mostrados);
        Host.Set(gm, "ticket", Imagen("Ticket"));
        Host.Set(gm, "cross", Imagen("Cruz"));

        Host.Set(gm, "txtPregunta", new GameObject("TxtPregunta", typeof(TextMeshProUGUI)));
        Host.Set(gm, "miniatura", new GameObject("Miniatura", typeof(Image)));
        var interfaz = new GameObject("Interfaz");
        Host.Set(gm, "Interfaz", interfaz);
        Host.Set(gm, "inputRespuesta", Child(interfaz, "InputRespuesta", typeof(TMP_InputField)));
        Boton(interfaz, "BtnResponder", gm, "getInput");
        // The tachar and arrastrar buttons are built with true as their argument and kept by the
        // manager; the answer and restart buttons are not.
        Host.Set(gm, "BotonTachar", Boton(interfaz, "BtnTachar", gm, "activaTachar", true));
        Host.Set(gm, "BotonArrastrar", Boton(interfaz, "BtnArrastrar", gm, "activaArrastrar", true));
        Boton(interfaz, "BtnEmpezarDeNuevo", gm, "emepezarDenuevo");
        Host.Set(gm, "SpritePresionado", Imagen("Botón presionado"));
        Host.Set(gm, "SpriteNoPresionado", Imagen("Botón sin presionar"));
        Host.Set(gm, "BotonContinuar", Boton(null, "BtnContinuar", gm, "btnContinuar"));

        Host.Set(gm, "imagenCelebracionConfetti", Cuadro(null, "Confeti", "Confeti de celebración", false));
        Host.Set(gm, "imagenIntentaloDeNuevo", Cuadro(null, "IntentaloDeNuevo", "¡Inténtalo de nuevo!", false));
        var incorrecto = Cuadro(null, "Incorrecto", "Respuesta incorrecta", false);
        Host.Set(gm, "imagenIncorrecto", incorrecto);
        Host.Set(gm, "textoIncorrecta", Texto(incorrecto, "TxtIncorrecta"));

        var neutra = Imagen("Estrella neutra");
        Host.Set(gm, "spriteEstrellaNeutra", neutra);
        Host.Set(gm, "spriteEstrellaConseguida", Imagen("Estrella conseguida"));
        Host.Set(gm, "spriteEstrellaNoConseguida", Imagen("Estrella no conseguida"));
        var estrellas = new GameObject("Estrellas");
        // Five stars named Estrella1 to Estrella5, all starting on the neutral sprite; array order
        // is star order.
        Host.Set(gm, "estrellasGFX", Enumerable.Range(1, 5).Select(i =>
        {
            var estrella = Child(estrellas, "Estrella" + i, typeof(Image)).GetComponent<Image>();
            estrella.sprite = neutra;
            return estrella;
        }).ToArray());

        Host.Set(gm, "fadeObject", new GameObject("Fade", typeof(Image), typeof(CanvasRenderer), typeof(FadeController)));
        // The chest is handed to no manager field and exists as a collider centred at (5, -2) with
        // size 6, covering x from 2 to 8 and y from -5 to 1.
        var cofre = new GameObject("Cofre", typeof(BoxCollider2D));
        cofre.transform.position = new Vector3(5, -2, 0);
        cofre.GetComponent<BoxCollider2D>().size = new Vector2(6, 6);

        var fin = new GameObject("FinJuego");
        Host.Set(gm, "canvasFinJuego", fin);
        // The menu button is a child of the end canvas itself, not of either panel. The next-level
        // button targets siguiente, e.g. Nivel3 for level 2.
        Boton(fin, "BtnMenu", escenas, "changeSceneString", "OBRATOR_RTA1_MainMenu");
        var gano = Child(fin, "PanelGanaste");
        Host.Set(gm, "panelGanaste", gano);
        Texto(gano, "TxtGanaste", "¡Muy bien! Completaste el nivel.");
        Boton(gano, "BtnSiguienteNivel", escenas, "changeSceneString", siguiente);
        var perdio = Child(fin, "PanelPerdiste");
        Host.Set(gm, "panelPerdiste", perdio);
        Texto(perdio, "TxtPerdiste", "Sigue practicando y vuelve a intentarlo.");
        // The end canvas starts inactive, and both panels with it.
        fin.SetActive(false);
    }

    // A countable item: its collider, the mark that crosses it out, and what taps and drags it.
    static GameObject OBRATOR_RTA1_Objeto(GameObject parent, string name, Vector3 at, int nivel, Camera camara)
    {
        // The 0.8 by 0.8 collider is the area that taps and drags hit.
        var item = Child(parent, name, typeof(BoxCollider2D));
        item.transform.position = at;
        item.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        var tacha = Child(item, "Tacha" + name, typeof(Image));
        tacha.GetComponent<Image>().sprite = Imagen("Tachado");
        tacha.SetActive(false);
        // Each Host.Set hands its target on, so the chained calls set tacha and nivel on the same
        // Tachable.
        Host.Set(Host.Set(item.AddComponent<OBRATOR_RTA1_Tachable>(), "tacha", tacha), "nivel", nivel);
        // nivel is 1, 2 or 3 depending on the level, and the camera is the one ActivityScene
        // returned for that scene.
        Host.Set(Host.Set(item.AddComponent<OBRATOR_RTA1_DragSprite>(), "nivel", nivel), "MAS_Camera", camara);
        return item;
    }


    /// <summary>
    /// Capitalises only the first character, e.g. "peluches" becomes "Peluches"; s needs at least
    /// one character because s[0] is read.
    /// </summary>
    static string OBRATOR_RTA1_Mayuscula(string s) => char.ToUpper(s[0]) + s.Substring(1);

    // The sistematización: its slides' texts and pictures, the marks counted on two of them, the
    // child's counting dialogue, the step buttons and the way back to the menu.
    static void OBRATOR_RTA1_Sistematizacion()
    {
        ActivityScene("OBRATOR_RTA1_Sistematizacion");
        var escenas = new GameObject("SceneManager").AddComponent<ChangeScene>();
        Boton(null, "BtnMenu", escenas, "changeSceneString", "OBRATOR_RTA1_MainMenu");
        var s = new GameObject("Sistematiza").AddComponent<OBRATOR_RTA1_Sistematiza>();
        Host.Set(s, "textosSup", OBRATOR_RTA1_Slides.Select(x => x.sup).ToList());
        Host.Set(s, "textosInf", OBRATOR_RTA1_Slides.Select(x => x.inf).ToList());
        Host.Set(s, "TextoSup", Texto(s.gameObject, "TxtSuperior"));
        Host.Set(s, "TextoInf", Texto(s.gameObject, "TxtInferior"));
        // Seven slides, one per table row; only slide 0 starts active.
        var slides = OBRATOR_RTA1_Slides.Select((x, i) =>
        {
            var slide = Child(s.gameObject, "Slide" + i, typeof(Image));
            slide.GetComponent<Image>().sprite = Imagen(x.imagen);
            slide.SetActive(i == 0);
            return slide;
        }).ToArray();
        // Slide 4 shows ElementosSlide5 and slide 5 ElementosSlide4.
        for (int k = 0; k < slides.Length; k++)
        {
            Host.Set(s, "ElementosSlide" + k, new List<GameObject> { slides[k == 4 ? 5 : k == 5 ? 4 : k] });
        }
        // Five marks on slide 1 and four on slide 5, all created hidden.
        Host.Set(s, "Tachas1", OBRATOR_RTA1_Marcas(slides[1], "TachaAutito", 5));
        Host.Set(s, "Tachas2", OBRATOR_RTA1_Marcas(slides[5], "TachaMariquita", 4));
        Host.Set(s, "textos", OBRATOR_RTA1_Conteo.ToList());
        // The dialogue holds its text child TxtConteo and starts inactive.
        var dialogo = Cuadro(null, "DialogoNino", "Niño contando", true);
        Host.Set(s, "dialogoKid", dialogo);
        Host.Set(s, "TextoConteo", Texto(dialogo, "TxtConteo"));
        dialogo.SetActive(false);
        Host.Set(s, "btnSiguiente", Boton(null, "BtnSiguiente", s, "nextSlide"));
        Host.Set(s, "btnAnterior", Boton(null, "BtnAnterior", s, "previousSlide"));
    }

    // Hidden marks on a slide's picture.
    static List<GameObject> OBRATOR_RTA1_Marcas(GameObject slide, string name, int n)
    {
        // Marks are numbered from 1, e.g. TachaAutito1 to TachaAutito5, and all use the "Tachado"
        // picture.
        return Enumerable.Range(1, n).Select(i =>
        {
            var marca = Child(slide, name + i, typeof(Image));
            marca.GetComponent<Image>().sprite = Imagen("Tachado");
            marca.SetActive(false);
            return marca;
        }).ToList();
    }
}
