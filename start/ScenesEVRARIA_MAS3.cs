using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// EVRARIA_MAS3, the cardinal points: its menu, the context and sistematización animations and the
/// three levels on the neighbourhood map. The levels' questions live in their managers.
/// </summary>
public static partial class Scenes
{
    // The shops of the map in the order of the level 2 manager's lugarAlQueLlegar (1 to 6).
    static readonly string[] EVRARIA_MAS3_Lugares = { "Farmacia", "Heladería", "Juguetería", "Gimnasio", "Banco", "Zapatería" };

    static void EVRARIA_MAS3(int clips)
    {
        Host.AddScene("EVRARIA_MAS3_MainMenu", () => EVRARIA_MAS3_MainMenu(clips));
        Host.AddScene("EVRARIA_MAS3_Contexto", EVRARIA_MAS3_Contexto);
        Host.AddScene("EVRARIA_MAS3_Nivel1", EVRARIA_MAS3_Nivel1);
        Host.AddScene("EVRARIA_MAS3_Nivel2", EVRARIA_MAS3_Nivel2);
        Host.AddScene("EVRARIA_MAS3_Nivel3", EVRARIA_MAS3_Nivel3);
        Host.AddScene("EVRARIA_MAS3_Sistematizacion", EVRARIA_MAS3_Sistematizacion);
    }

    // The menu: a button for each scene of the activity.
    static void EVRARIA_MAS3_MainMenu(int clips)
    {
        FirstScene("EVRARIA_MAS3_MainMenu", clips);
        foreach (string escena in new[] { "Contexto", "Nivel1", "Nivel2", "Nivel3", "Sistematizacion" })
        {
            Navegar("btn_" + escena, "EVRARIA_MAS3_" + escena);
        }
    }

    // The context animation, stepped back and forth; past its end it returns to the menu.
    static void EVRARIA_MAS3_Contexto()
    {
        ActivityScene("EVRARIA_MAS3_Contexto");
        var anim = new GameObject("AnimacionContexto", typeof(Animator), typeof(ChangeScene)).AddComponent<EVRARIA_MAS3_AnimContexto>();
        anim.managerEscena = anim.GetComponent<ChangeScene>();
        Boton(null, "btn_anterior", anim, "IrAPantallaAnteriorEnLaAnimacion");
        Boton(null, "btn_siguiente", anim, "IrAPantallaSiguienteEnLaAnimacion");
    }

    // The sistematización animation: stepping, its forward button, and the way back to the menu.
    static void EVRARIA_MAS3_Sistematizacion()
    {
        ActivityScene("EVRARIA_MAS3_Sistematizacion");
        var anim = new GameObject("AnimacionSistematizacion", typeof(Animator), typeof(ChangeScene)).AddComponent<EVRARIA_MAS3_AnimSistematizacion>();
        anim.managerEscena = anim.GetComponent<ChangeScene>();
        Boton(null, "btn_anterior", anim, "IrAPantallaAnteriorEnLaAnimacion");
        anim.btn_adelantar = Boton(null, "btn_adelantar", anim, "IrAPantallaSiguienteEnLaAnimacion");
        Boton(null, "btn_menu", anim, "FinAnimacionContexto");
    }

    // Level 1: a picture of one of two places, four destinations or routes to choose, the hint.
    static void EVRARIA_MAS3_Nivel1()
    {
        ActivityScene("EVRARIA_MAS3_Nivel1");
        var gm = new GameObject("GameManager").AddComponent<EVRARIA_MAS3_GameManager_Nivel1>();
        EVRARIA_MAS3_Nivel(gm, "btn_respuesta");
        EVRARIA_MAS3_Alternativas(gm);
        Host.Set(gm, "spriteEscenario1", Imagen("Plaza con el kiosco, el farol, el paradero y la pileta"));
        Host.Set(gm, "spriteEscenario2", Imagen("Calle con el carrito, el árbol, el disco pare y el auto"));
        Child(new GameObject("Canvas_Fondo"), "Escenario", typeof(Image));

        var pista = new GameObject("Pista").AddComponent<EVRARIA_MAS3_Pista_Nivel1>();
        Boton(null, "btn_pista", pista, "MostrarEsconderPista");
        new GameObject("Image_pista_puntosCardinales", typeof(Image)).GetComponent<Image>().sprite = Imagen("Rosa de los vientos");
        Child(new GameObject("Image_pista_texto"), "txt_pista", typeof(Text)).GetComponent<Text>().text =
            "El norte está arriba, el sur abajo, el este a la derecha y el oeste a la izquierda.";
    }

    // Level 2: the map shown for a while, the moves entered and the route drawn from the start.
    static void EVRARIA_MAS3_Nivel2()
    {
        ActivityScene("EVRARIA_MAS3_Nivel2");
        var manager = new GameObject("GameManager");
        var gm = manager.AddComponent<EVRARIA_MAS3_GameManager_Nivel2>();
        var mapa = manager.AddComponent<EVRARIA_MAS3_MostrarMapa>();
        EVRARIA_MAS3_Nivel(gm, "btn_responder");
        new GameObject("LineRender", typeof(LineRenderer), typeof(EVRARIA_MAS3_RenderearLinea));
        new GameObject("Image_SalisteDelMapa");
        Child(new GameObject("Canvas_ImagenEsconderMapa"), "MapaEscondido", typeof(Image)).GetComponent<Image>().sprite = Imagen("Mapa tapado");
        Boton(null, "btn_verEscenario", mapa, "MostrarEscenario");
        Child(new GameObject("Punto_Inicial"), "EstasAqui", typeof(SpriteRenderer));
        Host.Set(gm, "spriteEstasAquiDerecha", Imagen("Estás aquí, mirando a la derecha"));
        Host.Set(gm, "spriteEstasAquiIzquierda", Imagen("Estás aquí, mirando a la izquierda"));
        new GameObject("Punto_Final", typeof(SpriteRenderer));
        Host.Set(gm, "spritesLugaresDelMapa", EVRARIA_MAS3_Lugares.Select(Imagen).ToArray());

        var ingresados = new GameObject("parent_imagenes_respuestas");
        for (int i = 1; i <= 6; i++)
        {
            Child(ingresados, "movimiento_" + i, typeof(Image));
        }
        string[] direcciones = { "Sur", "Este", "Norte", "Oeste" };
        Host.Set(gm, "spritesSurEsteNorteOeste", direcciones.Select(Imagen).ToArray());
        for (int i = 0; i < 4; i++)
        {
            Boton(null, "btn_" + direcciones[i], gm, "SetearRespuesta", i);
        }
        Boton(null, "btn_C", gm, "LimpiarRespuestaIngresada");
    }

    // Level 3: a route read from the question, four destinations to choose, the route drawn.
    static void EVRARIA_MAS3_Nivel3()
    {
        ActivityScene("EVRARIA_MAS3_Nivel3");
        var gm = new GameObject("GameManager").AddComponent<EVRARIA_MAS3_GameManager_Nivel3>();
        EVRARIA_MAS3_Nivel(gm, "btn_respuesta");
        EVRARIA_MAS3_Alternativas(gm);
        new GameObject("LineRender", typeof(LineRenderer), typeof(EVRARIA_MAS3_RenderearLinea));
        Dibujo(null, "Punto_Inicial", "Estás aquí");
    }

    // What the three levels share: the question, the answer messages, answer and continue, the
    // stars, the end of level and the way back to the menu.
    static void EVRARIA_MAS3_Nivel(MonoBehaviour gm, string responder)
    {
        Child(new GameObject("Canvas_Pregunta"), "txt_Pregunta", typeof(Text));
        new GameObject("Canvas_MensajeBuenaMala", typeof(Animator));
        new GameObject("Canvas_FinNivel", typeof(Animator));
        Boton(null, responder, gm, "Responder");
        Boton(null, "btn_continuar", gm, "BotonContinuarPresionado");
        var estrellas = new GameObject("parent_estrellas");
        for (int i = 1; i <= 5; i++)
        {
            Child(estrellas, "estrella_" + i, typeof(Image));
        }
        Host.Set(gm, "spriteEstrellaCorrecta", Imagen("Estrella correcta"));
        Host.Set(gm, "spriteEstrellaIncorrecta", Imagen("Estrella incorrecta"));
        Navegar("btn_menu", "EVRARIA_MAS3_MainMenu");
    }

    // The four alternatives of levels 1 and 3, each with its text; the right one turns green after a miss.
    static void EVRARIA_MAS3_Alternativas(MonoBehaviour gm)
    {
        var azul = Imagen("Botón azul");
        Host.Set(gm, "spriteBotonAzul", azul);
        Host.Set(gm, "spriteBoronVerde", Imagen("Botón verde"));
        for (int i = 1; i <= 4; i++)
        {
            var boton = Boton(null, "btn_alternativa_" + i, gm, "SetearRespuesta", i);
            boton.GetComponent<Image>().sprite = azul;
            Child(boton.gameObject, "txt_alternativa_" + i, typeof(Text));
        }
    }
}
