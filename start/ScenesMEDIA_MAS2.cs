using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// MEDIA_MAS2, inequalities on a balance: its one scene, with the balance and its two pans, the
/// block creators, the two parts of a round and the ten cases the manager draws its rounds from.
/// </summary>
public static partial class Scenes
{
    // Each case: its inequality, the value of x its blocks weigh with (one that makes the
    // inequality true; case 4 has none) and how many rows its part 2 has.
    static readonly (string inecuacion, float x, int filas)[] MEDIA_MAS2_Casos =
    {
        ("4x - 5 ≥ 2x - 11", 2, 2),
        ("-3x + 8 ≥ 5x + 4", 0.5f, 2),
        ("2x - 3 ≥ 30 + (5x + 2)", -12, 2),
        ("-9x/-3 + 3 ≥ 2(3x + 8)/3", 3, 2),
        ("-5x - 8 < 2 - (5x + 10)", 1, 3),
        ("2x/9·3 + 7 < 5x - 3·2", 4, 2),
        ("(5x + 15)/10 < 12(2 - 4x)", 0.4f, 3),
        ("7 - 2x ≥ 3x + 8 + 4x", -1, 3),
        ("(2x + 3)/5 ≥ -3x/5 + 3", 3, 4),
        ("4x + (8 + 4x)/3 < 5x + 3", 0.5f, 3),
    };

    // The blocks (bloques and their creators, in the manager's order): mul, denomina and x.
    static readonly (string nombre, float mul, float denomina, bool x)[] MEDIA_MAS2_Bloques =
    {
        ("Bloque1", 1, 1, false), ("BloqueX", 1, 1, true), ("BloqueXMedios", 1, 2, true),
        ("Bloque2XTercios", 2, 3, true), ("Bloque2X", 2, 1, true),
    };

    // The operations of part 2's dropdowns, by their index in rCombo: the first two take the value
    // typed beside them, the other two none (the manager empties and locks it).
    static readonly string[] MEDIA_MAS2_Operaciones = { "Sumar", "Restar", "Reducir términos semejantes", "Transponer términos" };

    static void MEDIA_MAS2(int clips)
    {
        Host.AddScene("MEDIA_MAS2_Juego", () => MEDIA_MAS2_Juego(clips));
    }

    // The game: the balance with its pans and their operations, the creators, part 1 (the
    // inequality and four options), part 2 (four rows of operation and value), stars, fade,
    // results, help and the end panels.
    static void MEDIA_MAS2_Juego(int clips)
    {
        FirstScene("MEDIA_MAS2_Juego", clips);
        var gm = new GameObject("Manager").AddComponent<MEDIA_MAS2_Manager>();
        var casos = MEDIA_MAS2_Casos;
        Host.Set(gm, "ineValues", casos.Select(c => c.x));
        Host.Set(gm, "inecuaciones", casos.Select(c => Imagen(c.inecuacion)));
        Host.Set(gm, "alternativas", casos.Select(c => Imagen("Alternativas para " + c.inecuacion)));
        Host.Set(gm, "opcionesP2", casos.SelectMany(c => Enumerable.Range(1, c.filas).Select(f => Imagen(c.inecuacion + ", paso " + f))));
        Host.Set(gm, "rCombo", new int[4]);
        Host.Set(gm, "rImputs", new string[4]);
        var bloques = MEDIA_MAS2_Bloques.Select(b => Host.Prefab(() =>
        {
            var bloque = new GameObject(b.nombre, typeof(SpriteRenderer), typeof(BoxCollider2D));
            bloque.GetComponent<SpriteRenderer>().sprite = Imagen(b.nombre);
            bloque.GetComponent<BoxCollider2D>().size = new Vector2(0.35f, 0.35f);
            var drag = bloque.AddComponent<MEDIA_MAS2_DragSprite>();
            (drag.mul, drag.mulOriginal, drag.denomina, drag.denominaOriginal, drag.hasX) = (b.mul, b.mul, b.denomina, b.denomina, b.x);
            return bloque;
        })).ToList();
        Host.Set(gm, "bloques", bloques);
        Host.Set(gm, "BloqueCreators", bloques.Select((b, i) =>
        {
            var creador = new GameObject(b.name.Replace("Bloque", "Creador")).AddComponent<MEDIA_MAS2_CreadorDeBloques>();
            creador.transform.position = new Vector3(-6 + 3 * i, -4.2f, 0);
            Host.Set(creador, "bloque", b);
            return creador.gameObject;
        }));

        // The balance: the beam and two pans of 32 slots that move with them.
        var balanza = new GameObject("Balanza").AddComponent<MEDIA_MAS2_Balanza>();
        Host.Set(gm, "Balanza", balanza.gameObject);
        Host.Set(balanza, "linea", Child(balanza.gameObject, "Brazo"));
        balanza.linea.transform.position = new Vector3(0, 1, 0);
        var platos = new[] { "izquierda", "derecha" }.Select(lado =>
        {
            var plato = Child(balanza.gameObject, lado, typeof(BoxCollider2D)).AddComponent<MEDIA_MAS2_Sostenedor>();
            plato.transform.position = new Vector3(lado == "izquierda" ? -4 : 4, -1, 0);
            plato.GetComponent<BoxCollider2D>().size = new Vector2(3.6f, 2);
            Host.Set(plato, "lado", lado);
            Host.Set(plato, "Balanza", balanza.gameObject);
            Host.Set(plato, "espacios", Enumerable.Range(0, 32).Select(i =>
            {
                var espacio = Child(plato.gameObject, "Espacio" + i);
                espacio.transform.localPosition = new Vector3(-1.4f + 0.4f * (i % 8), -0.6f + 0.4f * (i / 8), 0);
                return espacio;
            }));
            string sufijo = lado == "izquierda" ? "Izq" : "Der";
            Operacion(plato, "BtnDuplicar" + sufijo, "duplicar", "createEcuation");
            Operacion(plato, "BtnTriplicar" + sufijo, "triplicar", "createEcuation");
            Operacion(plato, "BtnDividir2" + sufijo, "dividir2", "createEcuation");
            Operacion(plato, "BtnDividir3" + sufijo, "dividir3", "createEcuation");
            Operacion(plato, "BtnResetear" + sufijo, "resetearMul", "resetearDen", "createEcuation");
            Operacion(plato, "BtnVaciar" + sufijo, "Vaciar");
            return plato;
        }).ToList();
        Host.Set(balanza, "sostenedores", platos);
        Boton(null, "BtnRestaurar", gm, "RestaurarBalanza");

        // Part 1: the inequality, the picture of the four steps and an option to mark beside each.
        var parte1 = new GameObject("Parte1");
        Host.Set(gm, "Inecuation", Child(parte1, "Inecuacion", typeof(Image)));
        Host.Set(gm, "ImageOpciones", Child(parte1, "Alternativas", typeof(Image)));
        Host.Set(gm, "opciones", Enumerable.Range(1, 4).Select(i =>
        {
            var opcion = Child(parte1, "Opcion" + i, typeof(Image), typeof(Button)).AddComponent<MEDIA_MAS2_Opcion>();
            (opcion.sprSelect, opcion.sprNoSelect) = (Imagen("Marcada"), Imagen("Sin marcar"));
            Host.OnClick(opcion.GetComponent<Button>(), opcion, "click");
            return opcion.gameObject;
        }));
        Host.Set(gm, "btnResponder1", Boton(parte1, "BtnResponder1", gm, "GetEnviada1"));
        Host.Set(gm, "btnContinuar", Boton(parte1, "BtnContinuar", gm, "botonContinuar"));
        (gm.bGood, gm.bBad) = (Imagen("Bien"), Imagen("Mal"));

        // Part 2: the inequality and four rows, each a step, an operation, a value and its mark.
        var parte2 = new GameObject("Pregunta2");
        Host.Set(gm, "Pregunta2", parte2);
        Host.Set(gm, "Inecuation2", Child(parte2, "Inecuacion2", typeof(Image)));
        var filas = Enumerable.Range(1, 4).Select(i => Child(parte2, "Fila" + i)).ToList();
        Host.Set(gm, "P2Preguntas", filas);
        Host.Set(gm, "ecuacionesP2", filas.Select((f, i) => Child(f, "Paso" + (i + 1), typeof(Image))));
        Host.Set(gm, "Combos", filas.Select((f, i) =>
        {
            var operacion = Child(f, "Operacion" + (i + 1), typeof(Dropdown));
            operacion.GetComponent<Dropdown>().options.AddRange(MEDIA_MAS2_Operaciones.Select(o => new Dropdown.OptionData(o)));
            return operacion;
        }));
        Host.Set(gm, "Imputs", filas.Select((f, i) => Child(f, "Valor" + (i + 1), typeof(TMP_InputField))));
        Host.Set(gm, "imagenesCorrectasIncorrectarParte2", filas.Select((f, i) => Child(f, "Marca" + (i + 1), typeof(Image))));
        Host.Set(gm, "spritesCorrectaIncorrectaParte2", new[] { Imagen("Incorrecta"), Imagen("Correcta") });
        Host.Set(gm, "btnResponder2", Boton(parte2, "BtnResponder2", gm, "GetEnviada2"));
        Host.Set(gm, "btnContinuar2", Boton(null, "BtnContinuar2", gm, "botonContinuar2"));

        (gm.spriteEstrellaNeutra, gm.spriteEstrellaConseguida, gm.spriteEstrellaNoConseguida) = (Imagen("Estrella"), Imagen("Estrella conseguida"), Imagen("Estrella no conseguida"));
        var estrellas = new GameObject("Estrellas");
        Host.Set(gm, "estrellasGFX", Enumerable.Range(1, 5).Select(i => Child(estrellas, "Estrella" + i, typeof(Image))));
        foreach (var estrella in gm.estrellasGFX)
        {
            estrella.sprite = gm.spriteEstrellaNeutra;
        }
        var fade = new GameObject("Fade", typeof(Image), typeof(CanvasRenderer), typeof(FadeController));
        Host.Set(gm, "Fade", fade);
        Host.Set(gm, "imagenCelebracionConfetti", Cuadro(null, "Confeti", "Confeti", false));
        Host.Set(gm, "imagenIntentaloDeNuevo", Cuadro(null, "IntentaloDeNuevo", "Inténtalo de nuevo", false));
        Host.Set(gm, "Message", Cuadro(null, "Ayuda", "Cómo jugar con la balanza", false));
        Boton(null, "BtnAyuda", gm, "message");
        var fin = new GameObject("FinJuego");
        Host.Set(gm, "canvasFinJuego", fin);
        Host.Set(gm, "panelGanaste", Cuadro(fin, "PanelGanaste", "Ganaste", false));
        Host.Set(gm, "panelPerdiste", Cuadro(fin, "PanelPerdiste", "Perdiste", false));
        gm.panelGanaste.SetActive(true);
        gm.panelPerdiste.SetActive(true);
        fin.SetActive(false);
    }

    // A pan's operation button: its methods in order, as the button's listeners.
    static void Operacion(MEDIA_MAS2_Sostenedor plato, string name, params string[] metodos)
    {
        var boton = Boton(null, name, plato, metodos[0]);
        foreach (string metodo in metodos.Skip(1))
        {
            Host.OnClick(boton, plato, metodo);
        }
    }
}
