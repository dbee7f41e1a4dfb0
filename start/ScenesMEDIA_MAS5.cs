using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// MEDIA_MAS5, the card game of Alicia and the Sombrerero: two of three cards (two red, one blue)
/// are drawn and Alicia wins when both are red. Its menu, level 1 (draws one by one), level 2 (500
/// draws browsed by a slider) and the concluyamos, each level with its intro panels.
/// </summary>
public static partial class Scenes
{
    static readonly string[] MEDIA_MAS5_TextosNivel1 =
    {
        "Alicia y el Sombrerero juegan con tres cartas: dos rojas y una azul.",
        "Se sacan dos cartas sin devolverlas. Si las dos son rojas gana Alicia; si son de distinto color gana el Sombrerero.",
        "¿Es justo este juego? Conversen con su curso antes de jugar.",
        "Saca cartas: cada juego ganado suma una ficha a quien gana. Puedes jugar 30 veces por secuencia.",
        "¿Quién ganó más veces? ¿Siguen pensando lo mismo sobre el juego? Expliquen por qué.",
    };

    static readonly string[] MEDIA_MAS5_TextosNivel2 =
    {
        "Ahora el juego se repite 500 veces. ¿Quién creen que ganará más veces?",
        "Mueve el deslizador para recorrer los resultados: cada ficha es un juego ganado por Alicia o por el Sombrerero.",
        "Al pasar el resultado 485, la secuencia suma un triunfo para quien tenga más fichas.",
        "Pide una nueva secuencia y compara los totales.",
        "¿Quién ganó más secuencias? ¿Qué parte de los juegos ganó Alicia?",
        "Alicia gana cerca de 1 de cada 3 juegos, y el Sombrerero cerca de 2 de cada 3.",
    };

    static readonly string[] MEDIA_MAS5_TextosConcluyamos =
    {
        "Al sacar dos de las tres cartas hay 3 pares posibles.",
        "Solo un par tiene las dos cartas rojas: Alicia gana en 1 de los 3 casos.",
        "Los otros 2 pares tienen una carta de cada color: el Sombrerero gana en 2 de los 3 casos.",
        "Al repetir muchas veces el juego, Alicia gana cerca de un tercio de las veces.",
        "El juego no es justo: favorece al Sombrerero.",
    };

    static void MEDIA_MAS5(int clips)
    {
        Host.AddScene("MEDIA_MAS5_MainMenu", () => MEDIA_MAS5_MainMenu(clips));
        Host.AddScene("MEDIA_MAS5_Nivel1", MEDIA_MAS5_Nivel1);
        Host.AddScene("MEDIA_MAS5_Nivel2", MEDIA_MAS5_Nivel2);
        Host.AddScene("MEDIA_MAS5_Concluyamos", MEDIA_MAS5_Concluyamos);
    }

    // The menu: the two levels and the concluyamos, through ChangeScene.
    static void MEDIA_MAS5_MainMenu(int clips)
    {
        FirstScene("MEDIA_MAS5_MainMenu", clips);
        var escenas = new GameObject("SceneManager").AddComponent<ChangeScene>();
        Boton(null, "BtnNivel1", escenas, "changeSceneString", "MEDIA_MAS5_Nivel1");
        Boton(null, "BtnNivel2", escenas, "changeSceneString", "MEDIA_MAS5_Nivel2");
        Boton(null, "BtnConcluyamos", escenas, "changeSceneString", "MEDIA_MAS5_Concluyamos");
    }

    // Level 1: the draw button, the cards shown, each side's tokens and score, and the intro panels.
    static void MEDIA_MAS5_Nivel1()
    {
        ActivityScene("MEDIA_MAS5_Nivel1");
        new GameObject("CanvasCarga").AddComponent<MEDIA_MAS5_ApagarCanvasCarga>();
        var nivel = MEDIA_MAS5_Mesa<MEDIA_MAS5_Nivel1Manager>("Ficha roja", "Ficha amarilla");
        Host.Set(nivel, "animCartas", new GameObject("AnimCartas", typeof(Animator)));
        Boton(null, "BtnSacarCarta", nivel, "ExtraerCarta");
        Boton(null, "BtnNuevaSecuencia", nivel, "NuevaSecuencia");
        var intro = nivel.gameObject.AddComponent<MEDIA_MAS5_Nivel1_Animacion>();
        MEDIA_MAS5_Paneles(intro, MEDIA_MAS5_TextosNivel1, true);
        Boton(null, "BtnSiguiente", intro, "BtnSiguiente");
    }

    // Level 2: the 500 results browsed by the slider, the totals of sequences won and the intro panels.
    static void MEDIA_MAS5_Nivel2()
    {
        ActivityScene("MEDIA_MAS5_Nivel2");
        new GameObject("CanvasCarga").AddComponent<MEDIA_MAS5_ApagarCanvasCarga>();
        var nivel = MEDIA_MAS5_Mesa<MEDIA_MAS5_Nivel2Manager>("Ficha de Alicia", "Ficha del Sombrerero");
        var slider = new GameObject("Slider_Juego", typeof(Slider)).GetComponent<Slider>();
        slider.maxValue = 500;
        slider.onValueChanged.AddPersistentListener(nivel, "CambiarValoresTextosResultados");
        nivel.txtGanadasAlicia = MEDIA_MAS5_Puntaje("TxtGanadasAlicia");
        nivel.txtGanadasSombrerero = MEDIA_MAS5_Puntaje("TxtGanadasSombrerero");
        nivel.btnNuevaSecuencia = Boton(null, "BtnNuevaSecuencia", nivel, "NuevaSecuencia").gameObject;
        var intro = nivel.gameObject.AddComponent<MEDIA_MAS5_Nivel2_Animacion>();
        MEDIA_MAS5_Paneles(intro, MEDIA_MAS5_TextosNivel2, true, true);
        Boton(null, "BtnSiguiente", intro, "BtnSiguiente");
    }

    // The concluyamos: its texts stepped forward and back, the menu after the last.
    static void MEDIA_MAS5_Concluyamos()
    {
        ActivityScene("MEDIA_MAS5_Concluyamos");
        var concluyamos = new GameObject("Concluyamos").AddComponent<MEDIA_MAS5_AnimacionConcluyamos>();
        Host.Set(concluyamos, "managerEscenas", new GameObject("SceneManager", typeof(ChangeScene)));
        MEDIA_MAS5_Paneles(concluyamos, MEDIA_MAS5_TextosConcluyamos, false);
    }

    // A level's table: its manager, the two cards, the token prefabs, where tokens go and the scores.
    static T MEDIA_MAS5_Mesa<T>(string ficha1, string ficha2) where T : MonoBehaviour
    {
        var nivel = new GameObject("Nivel").AddComponent<T>();
        Host.Set(nivel, "parentFichas", new GameObject("Fichas").transform);
        Host.Set(nivel, "sprCartaRoja", Imagen("Carta roja"));
        Host.Set(nivel, "sprCartaAzul", Imagen("Carta azul"));
        Host.Set(nivel, "sprRenderCartaIzquierda", new GameObject("CartaIzquierda", typeof(SpriteRenderer)));
        Host.Set(nivel, "sprRenderCartaDerecha", new GameObject("CartaDerecha", typeof(SpriteRenderer)));
        Host.Set(nivel, "ficha1", MEDIA_MAS5_Ficha("Ficha1", ficha1));
        Host.Set(nivel, "ficha2", MEDIA_MAS5_Ficha("Ficha2", ficha2));
        MEDIA_MAS5_Puntaje("Text_Resultados_Alicia");
        MEDIA_MAS5_Puntaje("Text_Resultados_Sombrerero");
        Boton(null, "BtnMenu", new GameObject("SceneManager").AddComponent<ChangeScene>(), "changeSceneString", "MEDIA_MAS5_MainMenu");
        return nivel;
    }

    // A token prefab with its picture.
    static GameObject MEDIA_MAS5_Ficha(string name, string imagen) => Host.Prefab(() =>
    {
        var ficha = new GameObject(name, typeof(SpriteRenderer));
        ficha.GetComponent<SpriteRenderer>().sprite = Imagen(imagen);
        return ficha;
    });

    // A count as a UI text, 0 at the start.
    static Text MEDIA_MAS5_Puntaje(string name)
    {
        var puntaje = new GameObject(name).AddComponent<Text>();
        puntaje.text = "0";
        return puntaje;
    }

    // The animation canvas: its texts (the first shown), the forward and back buttons (back locked
    // at the start) and, in the levels, the two backgrounds and the class icon.
    static void MEDIA_MAS5_Paneles(MonoBehaviour anim, string[] textos, bool nivel, bool iconoAlInicio = false)
    {
        var canvas = new GameObject("CanvasAnimacion");
        Host.Set(anim, "canvasAnimacion", canvas);
        Host.Set(anim, "textosObjetos", textos.Select((t, i) =>
        {
            var texto = Texto(canvas, "Texto" + (i + 1), t).gameObject;
            texto.SetActive(i == 0);
            return texto;
        }).ToArray());
        Host.Set(anim, "btnAdelantar", Boton(canvas, "BtnAdelantar", anim, "SiguienteAnteriorImagenAnimacion", true));
        var atras = Boton(canvas, "BtnRetroceder", anim, "SiguienteAnteriorImagenAnimacion", false);
        atras.interactable = false;
        Host.Set(anim, "btnRetroceder", atras);
        if (!nivel) return;
        Host.Set(anim, "fondosAnimacion", new[] { "Alicia y el Sombrerero en la mesa de té", "Las tres cartas sobre la mesa" }.Select((f, i) =>
        {
            var fondo = Child(canvas, "Fondo" + (i + 1), typeof(Image));
            fondo.GetComponent<Image>().sprite = Imagen(f);
            fondo.SetActive(i == 0);
            return fondo;
        }).ToArray());
        var icono = Child(canvas, "IconoGestionClase", typeof(Image));
        icono.GetComponent<Image>().sprite = Imagen("Gestión de clase");
        icono.SetActive(iconoAlInicio);
        Host.Set(anim, "iconoGestionDeClase", icono);
    }
}
