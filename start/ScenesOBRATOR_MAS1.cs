/*
 * Builds OBRATOR_MAS1's single scene, registered as the activity's first scene with its clip
 * count. The game's objects are handed to one OBRATOR_MAS1_GameController through fields filled by
 * name, and the buttons call its methods; most buttons also play the shared click sound. One
 * MainMenu object carries both the instructions controller and the dialogue writer. The start
 * canvas, the monkey's dialogue canvas and the instructions panel call into those two. Objects
 * that appear later, such as the fruit, the alternatives, the level 3 input and the instructions
 * panel, are built inactive.
 */
using System.Linq;
using MAS1;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>
/// OBRATOR_MAS1, fruit estimation with the monkey: one scene with the monkey's context and
/// sistematización dialogue, the level choice, the game and its end panels. The situations are the
/// controller's own tables; the group pictures it loads come with the activity's resources.
/// </summary>
public static partial class Scenes
{
    static void OBRATOR_MAS1(int clips)
    {
        Host.AddScene("OBRATOR_MAS1_Juego", () => OBRATOR_MAS1_Juego(clips));
    }

    static void OBRATOR_MAS1_Juego(int clips)
    {
        FirstScene("OBRATOR_MAS1_Juego", clips);
        var gm = new GameObject("GameController").AddComponent<OBRATOR_MAS1_GameController>();
        var click = new GameObject("SonidoClick").AddComponent<SonidoClickController>();
        click.GetComponent<AudioSource>().clip = new AudioClip { name = "Click" };

        // The game: the monkey that shows the fruit, the fruit with its referent, the two
        // alternatives, the level 3 number, the stars, the hint and the answer's feedback.
        var juego = new GameObject("Canvas_Juego");
        var mono = Child(juego, "mono_con_bocas_bocaController", typeof(Animator));
        Child(juego, "mono_2", typeof(Animator));
        Host.Set(gm, "atentosGameObject", Cuadro(juego, "Atentos", "¡Atentos!", false));
        Child(juego, "Imagen_GruposDePlatanos_ElementosPlatanos", typeof(Image));
        var frutas = Child(juego, "Frutas");
        // The monkey's button passes the Frutas object to MostrarFruta, and Frutas is hidden a few
        // lines below until then.
        Host.Set(gm, "btn_ClickMono", Boton(mono, "btn_ClickMono", gm, "MostrarFruta", frutas));
        Host.Set(gm, "txtGrupos", TextoUI(frutas, "txt_Grupos"));
        Host.Set(gm, "txtElementosSueltos", TextoUI(frutas, "txt_ElementosSueltos"));
        Host.Set(gm, "imagenReferente", Child(frutas, "Imagen_Referente", typeof(Image)));
        Host.Set(gm, "txtReferenteFrutas", TextoUI(frutas, "txt_ReferenteFrutas"));
        frutas.SetActive(false);
        // Each fruit kind has three sprites, at index 0, 1 and 2 for 2, 5 and 10 pieces.
        Host.Set(gm, "sprPlatanos", new[] { 2, 5, 10 }.Select(n => Imagen(n + " plátanos")).ToArray());
        Host.Set(gm, "sprManzanas", new[] { 2, 5, 10 }.Select(n => Imagen(n + " manzanas")).ToArray());
        Host.Set(gm, "sprFrutillas", new[] { 2, 5, 10 }.Select(n => Imagen(n + " frutillas")).ToArray());
        Host.Set(gm, "txtNivelActual", TextoUI(juego, "txt_NivelActual"));

        // Each alternative's text serves as "más de / menos de" in level 1 and "entre" in levels 2-3.
        var alternativas = new[] { true, false }.Select((masDe, i) =>
        {
            // btn_Alternativa1 sends true and btn_Alternativa2 sends false to
            // Nivel1SetearRespuesta. Each also plays the click sound, and both start hidden.
            var boton = Boton(juego, "btn_Alternativa" + (i + 1), gm, "Nivel1SetearRespuesta", masDe);
            Host.OnClick(boton, click, "PlaySonidoActual");
            TextoUI(boton.gameObject, "txt_Alternativa" + (i + 1));
            boton.gameObject.SetActive(false);
            return boton.gameObject;
        }).ToArray();
        for (int i = 0; i < 2; i++)
        {
            var escala = alternativas[i].AddComponent<BtnAlternativaCambiarScale>();
            // Each button's scale component holds the other button's transform: Alternativa1 holds
            // Alternativa2's and the reverse.
            Host.Set(escala, "rectTOtroBoton", alternativas[1 - i].transform);
            Host.OnClick(alternativas[i].GetComponent<Button>(), escala, "CambiarEscalaObjeto");
        }
        Host.Set(gm, "imageMasDe", alternativas[0]);
        Host.Set(gm, "imageMenosDe", alternativas[1]);
        // Each button's "más/menos de" field and its "entre" field point at the same child 0, so
        // the level 1 and level 2–3 texts share one object.
        Host.Set(gm, "txtMasDe", alternativas[0].transform.GetChild(0).gameObject);
        Host.Set(gm, "txtEntreAYB", alternativas[0].transform.GetChild(0).gameObject);
        Host.Set(gm, "txtMenosDe", alternativas[1].transform.GetChild(0).gameObject);
        Host.Set(gm, "txtEntreCYD", alternativas[1].transform.GetChild(0).gameObject);
        Host.Set(gm, "spriteBtnNoElegido", Imagen("Alternativa"));
        var numero = Child(juego, "Contenedor_RespuestaNivel3");
        var input = Child(numero, "input_RespuestaNivel3", typeof(InputField)).GetComponent<InputField>();
        // The persistent listener calls SetearRespuestaNivel3Parte2 when editing of the level 3
        // number ends, and the container is hidden until then.
        input.onEndEdit.AddPersistentListener(gm, "SetearRespuestaNivel3Parte2");
        numero.SetActive(false);
        Host.Set(gm, "contendorInputRespuestaNivel3Parte2", numero);
        Host.Set(gm, "inputRespuestaNivel3PArte2", input);
        // The answer button calls ResponderSegunNivelActual first and plays the click sound after
        // it.
        Host.OnClick(Boton(juego, "btn_ResponderSituacionActual", gm, "ResponderSegunNivelActual"), click, "PlaySonidoActual");

        var estrellas = Child(juego, "Estrellas");
        Host.Set(gm, "spriteEstrellaNeutra", Imagen("Estrella"));
        Host.Set(gm, "spriteEstrellaConseguida", Imagen("Estrella conseguida"));
        Host.Set(gm, "spriteEstrellaNoConseguida", Imagen("Estrella no conseguida"));
        // Five stars share three sprites: neutral, earned and not earned.
        Host.Set(gm, "estrellasGFX", Enumerable.Range(1, 5).Select(i => Cuadro(estrellas, "Estrella" + i, "Estrella", true)).ToArray());

        Boton(juego, "btn_Pista", gm, "MostrarPistaSegunNivel");
        Child(juego, "Canvas_Pista", typeof(Animator));

        Host.Set(gm, "placeholderTextoYes", Cuadro(juego, "Texto_Si", "¡Muy bien!", false));
        Host.Set(gm, "placeholderTextoNo", Cuadro(juego, "Texto_No", "No", false));
        var confeti = Cuadro(juego, "Confeti", "Confeti", false);
        confeti.AddComponent<ParticleSystem>();
        confeti.AddComponent<OBRATOR_MAS1_Test_particulas>();
        Host.Set(gm, "imagenCelebracionConfetti", confeti);
        Host.Set(gm, "imagenIntentaloDeNuevo", Cuadro(juego, "IntentaloDeNuevo", "Inténtalo de nuevo", false));

        // The level choice, the instructions and the sistematización.
        var menu = new GameObject("MainMenu");
        var instrucciones = menu.AddComponent<ControllerMainMenu>();
        var dialogo = menu.AddComponent<EscribirTextoAnimacion>();
        var inicio = new GameObject("Canvas_InicioJuego");
        for (int nivel = 1; nivel <= 3; nivel++)
        {
            // The level buttons send 1, 2 and 3 to SetearNivelActual.
            Boton(inicio, "btn_Nivel" + nivel, gm, "SetearNivelActual", nivel);
        }
        Boton(inicio, "btn_Instrucciones", instrucciones, "BtnSetearInstruccion", 1);
        Boton(inicio, "btn_Sistematizacion", dialogo, "SetearAnimacionSistematizacion");
        Host.Set(gm, "canvasInicioJuego", inicio);

        // The end of a level: won (child 0) and lost (child 1).
        var fin = new GameObject("Canvas_FinJuego");
        var ganaste = Cuadro(fin, "Panel_Ganaste", "¡Ganaste!", true);
        // Only the won panel gets a next-level button, and the controller keeps it. Both panels
        // get retry and menu buttons.
        Host.Set(gm, "btnSigueinteNivel", Boton(ganaste, "btn_SiguienteNivel", gm, "SiguienteNivel"));
        var perdiste = Cuadro(fin, "Panel_Perdiste", "¡Sigue intentando!", true);
        foreach (var panel in new[] { ganaste, perdiste })
        {
            Boton(panel, "btn_Reintentar", gm, "ReiniciarNivelActual");
            Boton(panel, "btn_Menu", gm, "MenuPrincipal");
        }
        Host.Set(gm, "canvasFinJuego", fin);

        // The monkey's dialogue, the loading canvas after it and the instructions panel.
        var contexto = new GameObject("Canvas_Animacion_Contexto");
        TextoUI(contexto, "txt_dialogoMono");
        Boton(contexto, "btn_siguienteParteAnimacionContexto", dialogo, "ActivarAnimacionContexto");
        Boton(contexto, "btn_siguienteParteAnimSistematizacion", dialogo, "ActivarAnimacionSistematizacion");
        var parlante = new GameObject("mono_parlante_animaciones", typeof(Animator), typeof(AudioSource)).AddComponent<MonoHablandoManager>();
        // The monkey has one voice clip, 5 seconds long.
        Host.Set(parlante, "clipsParaUsar", new[] { new AudioClip { name = "Voz del mono", length = 5f } });
        // The talking clip's event: the monkey's voice as each line starts.
        Host.ClipEvent(parlante.GetComponent<Animator>(), "hablar", 0f, parlante.PlayClipAudipUno);
        // The loading canvas is built without a parent.
        Host.Set(instrucciones, "canvasCarga", Cuadro(null, "Canvas_Carga", "Cargando", true));
        var panelInstrucciones = new GameObject("Panel_Instrucciones");
        Host.Set(instrucciones, "textosInformacion", TextoUI(panelInstrucciones, "txt_Instrucciones"));
        Host.Set(instrucciones, "animImagenInstruccion", Child(panelInstrucciones, "Imagen_Instruccion", typeof(Animator)));
        Boton(panelInstrucciones, "btn_CerrarInstrucciones", instrucciones, "EsconderInstruccion");
        panelInstrucciones.SetActive(false);
        Host.Set(instrucciones, "panelInstrucciones", panelInstrucciones);

        // The monkeys' echoes in the jungle.
        var sonidos = new GameObject("SonidosManager").AddComponent<SonidosManager>();
        // The two echoes are separate child objects, each with its own AudioSource.
        Host.Set(sonidos, "sonidoMonoEcho", Child(sonidos.gameObject, "SonidoMonoEcho", typeof(AudioSource)));
        Host.Set(sonidos, "sonidoMonoEcho2", Child(sonidos.gameObject, "SonidoMonoEcho2", typeof(AudioSource)));
    }
}
