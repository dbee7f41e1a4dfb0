/*
 * Runs a three-level fruit-counting quiz in which each level asks five situations drawn at random
 * from a twenty-entry bank built in the constructor. SetearNivelActual resets counters, stars and
 * end panels, picks the five and lays out the first. MostrarFruta then plays a timed coroutine
 * that shows the fruit picture, at most twice per situation, and enables answering only at its
 * end. ResponderSegunNivelActual checks the chosen option, updates counts and stars, and raises
 * SituacionFinalizada. Its handler SiguienteSituacion lays out the next situation or, after the
 * fifth, shows the end panel. Level 3 adds a typed number that must fall in the correct interval.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace MAS1
{
    /// <summary>
    /// Keeps all quiz state in its own fields. The class never calls MostrarFruta,
    /// ResponderSegunNivelActual, Nivel1SetearRespuesta, SetearRespuestaNivel3Parte2, MenuPrincipal
    /// or SiguienteNivel itself, so those public methods are entered from outside.
    /// SetearNivelActual has to run before the others because it fills the question lists and sets
    /// the counter they index.
    /// </summary>
    public class GameController : MonoBehaviour
    {
        /// <summary>
        /// animMono receives the "mostrar" and "esconder" triggers around each showing of the
        /// picture. animMono2 receives only "entrar" and "salir" and is skipped on level 3. Both
        /// are looked up by object name in Awake.
        /// </summary>
        private Animator animMono, animMono2;

        /// <summary>
        /// SetearNivelActual casts its int straight to this enum, so 1, 2 and 3 select the playable
        /// levels and 0 leaves the game waiting. SiguienteNivel steps through the same order.
        /// Sistematizacion has no initializer in SetearNivel and reaches its default branch, which
        /// logs an error.
        /// </summary>
        public enum Niveles { EnEsperaDeSetearNivel, Nivel1, Nivel2, Nivel3, Sistematizacion } //NIVELES

        /// <summary>
        /// Seconds the fruit picture stays visible on each level. MostarFrutas waits time minus 2
        /// before the second monkey leaves, then 2 more, so level 1 shows 4 + 2 seconds and level 3
        /// shows 0 + 2. The split assumes values of at least 2.
        /// </summary>
        const float tiempoQueDuraraLaFrutaMostradaNivel1 = 6f;
        const float tiempoQueDuraraLaFrutaMostradaNivel2 = 4f;
        const float tiempoQueDuraraLaFrutaMostradaNivel3 = 2f;

        /*
         * UPDATE: 06-05-2023 Se añaden nuevas variables para controlar los botones del juego, finalizar niveles, etc...
         */
        UnityEngine.UI.Image imagenDeFrutasMostradas; // variable que es utilizada para mostrar la fruta en el panel de visión del mono.
        /// <summary>
        /// Awake takes this canvas's first child as the win panel and its second as the lose panel,
        /// so the children must stay in that order.
        /// </summary>
        [SerializeField] GameObject canvasFinJuego;
        /// <summary>
        /// btnResponder is located by name in Awake. NivelFinalizado hides whichever end panel does
        /// not apply. ResetearNivelActual and MenuPrincipal turn both panels back on, so the next
        /// level end can hide the other one.
        /// </summary>
        GameObject panelGanaste, panelPerdiste, btnResponder; // GameObjects necesarios para modificar su Estado
        [SerializeField] GameObject canvasInicioJuego;

        /// <summary>
        /// Serialized so it shows in the Inspector. Every switch that picks a level's data, display
        /// time or responder reads this value.
        /// </summary>
        [SerializeField] Niveles nivelActual;
        /// <summary>
        /// SituacionFinalizada has a single handler, SiguienteSituacion, attached in OnEnable. It
        /// is raised with Invoke directly, so while the component is disabled the event is empty
        /// and raising it throws a NullReferenceException.
        /// </summary>
        delegate void Situaciones(); // delegate Situaciones
        event Situaciones SituacionFinalizada; // evento situacionFinalizada

        /// <summary>
        /// Used both as the number of situations drawn from each bank and as the cap that
        /// SiguienteSituacion compares the counter with. NivelFinalizado's threshold of three
        /// correct answers is a majority of these five.
        /// </summary>
        const int situacionesCompletadasMaximo = 5; // se completan situaciones de cada nivel con 5 situaciones, para responder 5 preguntas cada nivel
        int situacionesCompletadas;
        /// <summary>
        /// The responders increment one of these for each finished situation. Their sum minus one
        /// gives the star to paint, and situacionesCorrectas alone decides the end panel.
        /// </summary>
        int situacionesCorrectas;
        int situacionesIncorrectas;

        /// <summary>
        /// Set true when MostarFrutas finishes, or by Nivel1SetearRespuesta while it is false, and
        /// cleared by SiguienteSituacion. Every responder requires it.
        /// </summary>
        bool puedoResponder;
        /// <summary>
        /// Set by Nivel1SetearRespuesta and cleared only by SiguienteSituacion. On level 3 it stays
        /// true after a correct part 1, so part 2 can be submitted without another option press.
        /// </summary>
        bool fuePresionadaAlgunaDeLasRespuestas;


        bool heRespondidoLaSituacionActual;

        bool situacionActualFinalizada;
        #region MostrarImagenFruta

        /// <summary>
        /// Each situation allows two showings of the picture. MostrarFruta lowers the remaining
        /// count, and SiguienteSituacion, ResetearNivelActual and MenuPrincipal restore it.
        /// </summary>
        const int numeroDeVecesQueSePuedeMostrarLaImagenMaximos = 2;
        int numeroDeVecesQueSePuedeMostrarLaImagenRestantes;
        #endregion

        /*
         * UPDATE: 25-07-2023 Se añade una nueva variable para la animación de "Atentos" en el nivel
         */
        [SerializeField] GameObject atentosGameObject;
        /// <summary>
        /// MostarFrutas makes this button non-interactable for the whole coroutine and re-enables
        /// it at the end. This keeps a second showing started from this button from overlapping the
        /// first.
        /// </summary>
        [SerializeField] Button btn_ClickMono;

        /// <summary>
        /// Holds the index of the next situation to lay out, so the one on screen is
        /// contadorSituacionActual − 1. Level start sets it to 0, and laying out the first
        /// situation raises it to 1. The responders then read preguntasNivelN[contador − 1].
        /// </summary>
        [SerializeField] int contadorSituacionActual = 1;

        #region SistemaDeEstrellas

        /// <summary>
        /// spriteEstrellaNeutra is restored on every star at level reset, and
        /// spriteEstrellaConseguida replaces it for a correct answer.
        /// </summary>
        public Sprite spriteEstrellaNeutra, spriteEstrellaConseguida;
        /// <summary>
        /// One image per answered situation, in answer order. CambiarEstrellaActualSegunRespuesta
        /// indexes it with correct + incorrect − 1, so it needs one entry for each situation of a
        /// level.
        /// </summary>
        public Image[] estrellasGFX;

        #endregion


        /*
         * UPDATE: 14-03-2023 Variables necesarias para cargar las imágenes de los grupos de frutas
         */
        [SerializeField] UnityEngine.UI.Text txtElementosSueltos;
        /// <summary>
        /// Counts shown beside the grouped-fruit picture. Level 1 fills txtGrupos from
        /// cantidadDeGruposDeDiez, and levels 2 and 3 fill it from cantidadDeGrupos.
        /// </summary>
        [SerializeField] UnityEngine.UI.Text txtGrupos;
        /*
         * ORIGEN: Canvas -> CanvasNivel1 -> PanelSituaciones -> Pregunta 1 -> placeholderPArrafoPregunta
         * UPDATE: 11-02-2023
         */
        [SerializeField] Text txtReferenteFrutas;
        /*
         * ORIGEN: Canvas-> CanvasNivel1 -> PanelSituaciones -> Pregunta 1 -> Imagen
         * UPDATE: 14-03-2023
         */
        [SerializeField] UnityEngine.UI.Image imagenReferente;

        /// <summary>
        /// True once the current situation's picture has been shown in full. Set at the end of
        /// MostarFrutas, cleared by SiguienteSituacion, and required by every responder.
        /// </summary>
        bool imagenFueMostrada;
        #region VariablesMensajeResultado
        /// <summary>
        /// A correct answer turns on placeholderTextoYes and the confetti; a wrong one turns on
        /// only imagenIntentaloDeNuevo. ApagarResultado turns all four off, placeholderTextoNo
        /// included.
        /// </summary>
        [Space][SerializeField] GameObject placeholderTextoNo;
        [SerializeField] GameObject placeholderTextoYes, imagenCelebracionConfetti, imagenIntentaloDeNuevo;
        #endregion

        #region Nivel2Y3
        /// <summary>
        /// Labels for the two interval options of levels 2 and 3. The answer is compared with
        /// masDeRespuesta, so true stands for the first interval, alternativaRespuesta11 to 12, and
        /// false for the second.
        /// </summary>
        [Header("Textos Botones Nivel 2 y Nivel 3")]
        [SerializeField] Text txtEntreAYB, txtEntreCYD;
        #endregion

        /*
         * PROGRAMADO: 06-03-2023 Variables necesarias para manejar las situaciones del nivel 1, con el objetivo de seleccionar situaciones random.
         * ORIGEN: NIVEL UNO EN SCRIPT
         */
        List<SituacionesNivel1> preguntasNivel1;

        /*
         * PROGRAMADO: 08-03-2023 Variables necesarias para el funcionamiento del Botones del Nivel 1
         */


        #region Nivel1: Botones y Variables
        [Header("Botones Respuesta")]
        [SerializeField] UnityEngine.UI.Image imageMasDe; // en el nivel 1 este botón nos sirve solo si tenemos más de X frutas.
        /// <summary>
        /// ApagarBotonesJuego, PrenderBotonesJuego and the level 3 part 2 setup show and hide these
        /// two objects on every level, not only on level 1.
        /// </summary>
        [SerializeField] Image imageMenosDe; // en el nivel 1 este botón nos sirve si tenemos menos de X frutas.
        /// <summary>
        /// Applied to both option images each time a level 1 situation is laid out, and their scale
        /// is reset to 1 at the same time.
        /// </summary>
        [SerializeField] UnityEngine.Sprite spriteBtnNoElegido; // el sprite del botón No elegido.

        [Space]
        [SerializeField] Text txtMasDe;
        /// <summary>
        /// Filled for each level 1 situation. For example, when alternativaRespuesta is 20 they
        /// read "Más de 20 frutas." and "Menos de 20 frutas.".
        /// </summary>
        [SerializeField] Text txtMenosDe; // textos que se le asignan a los botones respuesta.
        #endregion


        /* Imagenes Referentes, las imágenes que se muestran en el panel de referencia
         * 
         * Mis imágenes son: 2 Platános, 5 platános, [10] platános, 3 manzanas, 7 manzanas, [10] manzanas, 2 frutillas, 5 frutillas y [10] frutillas
         */
        [Header("Imágenes Referente")]
        [SerializeField] UnityEngine.Sprite[] sprPlatanos;
        /// <summary>
        /// CambiarSpriteReferente reads each array at slots 0, 1 and 2 for the reference quantities
        /// 2, 5 and 10. Each array needs at least three sprites in that order.
        /// </summary>
        [SerializeField] UnityEngine.Sprite[] sprManzanas, sprFrutillas;
        [Space]
        /*
         * UPDATE: 12-03-2023, únicamente declaramos estas variables para que queden aquí como referencias, pero no las estamos utilizando, en principio esto servirá
         * para los grupos de 10.
         */
        [SerializeField] UnityEngine.Sprite platanos10, manzanas10, frutillas10;
        /// <summary>
        /// The last option picked. Nivel1SetearRespuesta is the only method here that writes it,
        /// and all three levels compare it with the situation's flag. It keeps its value from the
        /// previous situation until a new option is pressed.
        /// </summary>
        [Space]
        bool masDeRespuesta = true;




        /*
         * PROGRAMADO: 08-03-2023, 11-03-2023
         * 
         * Variables Necesario para manejar al Nivel 2
         */
        List<SituacionesNivel2> preguntasNivel2;

        /*
         * PROGRAMADO: 08-03-2023
         * 
         * Variables Necesario para manejar al Nivel 3
         */
        List<SituacionesNivel3> preguntasNivel3;

        /// <summary>
        /// Level 3 step state. It is true while the interval choice is pending and false after a
        /// correct choice until part 2 is answered. SetearSituacionNivel3 sets it back to true.
        /// </summary>
        [SerializeField] bool respondiendoParte1 = true;

        //Parte 2 Nivel 3
        [SerializeField] int respuestaIngresadaNivel3Parte2; // la respuesta que el estudiante le ingreso al campo de texto.
        /// <summary>
        /// SetearRespuestaNivel3Parte2 fills respuestaIngresadaNivel3Parte2 from the input field,
        /// and it is zeroed when part 2 opens. The container below is shown only during part 2.
        /// </summary>
        [Header("Parte 2 Nivel 3")]

        [SerializeField] GameObject contendorInputRespuestaNivel3Parte2; // el contendor del input field
        /// <summary>
        /// Cleared to empty text when part 2 opens. Its text is parsed into
        /// respuestaIngresadaNivel3Parte2.
        /// </summary>
        [SerializeField] InputField inputRespuestaNivel3PArte2; // el input field, el campo de texto que le aparece al leguaje del juego.


        #region ListasSituaciones

        /// <summary>
        /// Complete banks of twenty situations per level, built in the constructor. They are never
        /// changed, because the ElegirSituaciones methods copy them before drawing, so every level
        /// start draws from all twenty.
        /// </summary>
        List<SituacionesNivel1> situacionesNivel1;
        List<SituacionesNivel2> situacionesNivel2;
        List<SituacionesNivel3> situacionesNivel3;
        #endregion

        /// <summary>
        /// Declaramos algunas variables en el constructor para que estas no sean nulas antes que Unity pueda realizar su lógica predeterminada,
        /// Esto es solo para que el editor declare estas variables con sus valores por defecto antes de llevar a cabo las variables.
        /// </summary>
        public GameController()
        { // Declaramos algunas varuables para que estas no sean nulas antes que Unity
            // Serialized fields such as contadorSituacionActual and respondiendoParte1 can be
            // overwritten by scene data after this constructor runs. ResetearNivelActual and
            // SetearSituacionNivel3 set them again before they are used, so the values here matter
            // only until a level starts.
            numeroDeVecesQueSePuedeMostrarLaImagenRestantes = numeroDeVecesQueSePuedeMostrarLaImagenMaximos;
            contadorSituacionActual = 1;
            // These lists stay empty until InitSituacionesNivelN replaces them with the five drawn
            // situations.
            preguntasNivel1 = new List<SituacionesNivel1>();
            preguntasNivel2 = new List<SituacionesNivel2>();
            preguntasNivel3 = new List<SituacionesNivel3>();
            respondiendoParte1 = true;

            // Level 1 bank. In each entry the flag is true exactly when 10 ×
            // cantidadDeGruposDeDiez + cantidadDeElementosSueltos is greater than
            // alternativaRespuesta, the number shown on both buttons. All twenty entries use a
            // reference of 10.
            List<SituacionesNivel1> sits1 = new List<SituacionesNivel1>();
            // Two groups of ten plus 2 loose make 22, which is more than 20, so "more than" is the
            // correct button.
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 1,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = true

            });

            // 2 × 10 + 7 = 27 is under 30, so "less than" is correct.
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 2,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 7,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = false

            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 3,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 4,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta = 40,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 5,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta = 50,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 6,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 9,
                alternativaRespuesta = 40,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            });
            // 1 × 10 + 4 = 14 is above 10, so "more than" is correct.
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 7,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.platanos,
                cantidadDeGruposDeDiez = 1,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta = 10,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 8,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 1,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 9,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 1,
                cantidadDeElementosSueltos = 6,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = false

            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 10,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 11,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 6,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 12,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 7,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 13,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 14,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.manzanas,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 6,
                alternativaRespuesta = 50,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 15,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta = 40,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 16,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta = 20,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 17,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 2,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 18,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 6,
                alternativaRespuesta = 30,
                respuestaCorrectaMasDeAlternativaRespuesta = true
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 19,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 3,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta = 40,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            });
            sits1.Add(new SituacionesNivel1
            {
                sitNumero = 20,
                numeroReferente = 10,
                frutas = SituacionesNivel1.Frutas.frutillas,
                cantidadDeGruposDeDiez = 4,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta = 50,
                respuestaCorrectaMasDeAlternativaRespuesta = false
            });
            situacionesNivel1 = sits1;


            // Level 2 bank. In each entry the flag is true exactly when numeroReferente ×
            // cantidadDeGrupos + cantidadDeElementosSueltos lies in the first interval,
            // alternativaRespuesta11 to 12. Otherwise the total lies in the second interval, 21 to
            // 22. References are 2, 5 or 10.
            List<SituacionesNivel2> sits2 = new List<SituacionesNivel2>();
            // 2 × 1 + 1 = 3 lies in 1 to 5, so the first interval is correct.
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 1,
                numeroReferente = 2,
                frutas = SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 1,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true
            });
            // 2 × 4 + 0 = 8 falls in 5 to 10, the second interval, so the flag is false.
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 2,
                numeroReferente = 2,
                frutas = SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 3,
                numeroReferente = 2,
                frutas = SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 4,
                numeroReferente = 2,
                frutas = SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 1,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 5,
                numeroReferente = 2,
                frutas = SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 6,
                numeroReferente = 2,
                frutas = SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 7,
                numeroReferente = 2,
                frutas = SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false
            });
            // 5 × 4 + 1 = 21 lies outside 15 to 20 but inside 20 to 25, so the second interval is
            // correct.
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 8,
                numeroReferente = 5,
                frutas = SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = false
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 9,
                numeroReferente = 5,
                frutas = SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = true
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 10,
                numeroReferente = 5,
                frutas = SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = false
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 11,
                numeroReferente = 5,
                frutas = SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta11 = 10,
                alternativaRespuesta12 = 15,
                alternativaRespuesta21 = 15,
                alternativaRespuesta22 = 20,
                alternativaCorrectaEsLaUno = true
            });
            // 5 × 2 + 2 = 12 is above the first interval, 5 to 10, and inside the second, 10 to
            // 15.
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 12,
                numeroReferente = 5,
                frutas = SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta11 = 5,
                alternativaRespuesta12 = 10,
                alternativaRespuesta21 = 10,
                alternativaRespuesta22 = 15,
                alternativaCorrectaEsLaUno = false
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 13,
                numeroReferente = 5,
                frutas = SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = true
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 14,
                numeroReferente = 5,
                frutas = SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 20,
                alternativaRespuesta21 = 20,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = false
            });
            // 10 × 2 + 3 = 23 lies in the first interval, 20 to 25.
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 15,
                numeroReferente = 10,
                frutas = SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 20,
                alternativaRespuesta12 = 25,
                alternativaRespuesta21 = 25,
                alternativaRespuesta22 = 30,
                alternativaCorrectaEsLaUno = true
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 16,
                numeroReferente = 10,
                frutas = SituacionesNivel2.Frutas.platanos,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 8,
                alternativaRespuesta11 = 25,
                alternativaRespuesta12 = 30,
                alternativaRespuesta21 = 30,
                alternativaRespuesta22 = 35,
                alternativaCorrectaEsLaUno = true
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 17,
                numeroReferente = 10,
                frutas = SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 4,
                alternativaRespuesta11 = 30,
                alternativaRespuesta12 = 35,
                alternativaRespuesta21 = 35,
                alternativaRespuesta22 = 40,
                alternativaCorrectaEsLaUno = true
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 18,
                numeroReferente = 10,
                frutas = SituacionesNivel2.Frutas.manzanas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 9,
                alternativaRespuesta11 = 35,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 45,
                alternativaCorrectaEsLaUno = true
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 19,
                numeroReferente = 10,
                frutas = SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 35,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 45,
                alternativaCorrectaEsLaUno = false
            });
            sits2.Add(new SituacionesNivel2
            {
                sitNumero = 20,
                numeroReferente = 10,
                frutas = SituacionesNivel2.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 7,
                alternativaRespuesta11 = 40,
                alternativaRespuesta12 = 45,
                alternativaRespuesta21 = 45,
                alternativaRespuesta22 = 50,
                alternativaCorrectaEsLaUno = false
            });
            situacionesNivel2 = sits2;


            // Level 3 bank. Its interval flag follows the level 2 rule. Part 2 checks the typed
            // number against the same interval the flag selects, so any value inside that interval
            // counts as correct.
            List<SituacionesNivel3> sits3 = new List<SituacionesNivel3>();
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 1,
                numeroReferente = 2,
                frutas = SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 1,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 2,
                numeroReferente = 2,
                frutas = SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 3,
                numeroReferente = 2,
                frutas = SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 4,
                numeroReferente = 2,
                frutas = SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 1,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 5,
                numeroReferente = 2,
                frutas = SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 6,
                numeroReferente = 2,
                frutas = SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 7,
                numeroReferente = 2,
                frutas = SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 1,
                alternativaRespuesta12 = 5,
                alternativaRespuesta21 = 5,
                alternativaRespuesta22 = 10,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            // 5 × 6 + 0 = 30 is above 15 to 25 and inside 25 to 35. The flag is false, and part 2
            // accepts 25 through 35.
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 8,
                numeroReferente = 5,
                frutas = SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 6,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 25,
                alternativaRespuesta21 = 25,
                alternativaRespuesta22 = 35,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 9,
                numeroReferente = 5,
                frutas = SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 8,
                cantidadDeElementosSueltos = 0,
                alternativaRespuesta11 = 25,
                alternativaRespuesta12 = 35,
                alternativaRespuesta21 = 35,
                alternativaRespuesta22 = 45,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 10,
                numeroReferente = 5,
                frutas = SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 8,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 30,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 50,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 11,
                numeroReferente = 5,
                frutas = SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 6,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 20,
                alternativaRespuesta12 = 30,
                alternativaRespuesta21 = 30,
                alternativaRespuesta22 = 40,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 12,
                numeroReferente = 5,
                frutas = SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 5,
                alternativaRespuesta12 = 15,
                alternativaRespuesta21 = 15,
                alternativaRespuesta22 = 25,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 13,
                numeroReferente = 5,
                frutas = SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 5,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 25,
                alternativaRespuesta21 = 25,
                alternativaRespuesta22 = 30,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 14,
                numeroReferente = 5,
                frutas = SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 7,
                cantidadDeElementosSueltos = 3,
                alternativaRespuesta11 = 20,
                alternativaRespuesta12 = 30,
                alternativaRespuesta21 = 30,
                alternativaRespuesta22 = 40,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 15,
                numeroReferente = 10,
                frutas = SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 2,
                alternativaRespuesta11 = 25,
                alternativaRespuesta12 = 35,
                alternativaRespuesta21 = 35,
                alternativaRespuesta22 = 45,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 16,
                numeroReferente = 10,
                frutas = SituacionesNivel3.Frutas.platanos,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta11 = 30,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 50,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 17,
                numeroReferente = 10,
                frutas = SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 4,
                cantidadDeElementosSueltos = 7,
                alternativaRespuesta11 = 35,
                alternativaRespuesta12 = 45,
                alternativaRespuesta21 = 45,
                alternativaRespuesta22 = 55,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            // 10 × 2 + 8 = 28 lies in 20 to 30, so the first interval is correct. Part 2 then
            // accepts 20 through 30, including 28.
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 18,
                numeroReferente = 10,
                frutas = SituacionesNivel3.Frutas.manzanas,
                cantidadDeGrupos = 2,
                cantidadDeElementosSueltos = 8,
                alternativaRespuesta11 = 20,
                alternativaRespuesta12 = 30,
                alternativaRespuesta21 = 30,
                alternativaRespuesta22 = 40,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 19,
                numeroReferente = 10,
                frutas = SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 5,
                alternativaRespuesta11 = 30,
                alternativaRespuesta12 = 40,
                alternativaRespuesta21 = 40,
                alternativaRespuesta22 = 50,
                alternativaCorrectaEsLaUno = true,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            sits3.Add(new SituacionesNivel3
            {
                sitNumero = 20,
                numeroReferente = 10,
                frutas = SituacionesNivel3.Frutas.frutillas,
                cantidadDeGrupos = 3,
                cantidadDeElementosSueltos = 1,
                alternativaRespuesta11 = 15,
                alternativaRespuesta12 = 25,
                alternativaRespuesta21 = 25,
                alternativaRespuesta22 = 35,
                alternativaCorrectaEsLaUno = false,
                intervaloRespuesta2Correcta11 = 1,
                intervaloRespuesta2Correcta12 = 5
            });
            situacionesNivel3 = sits3;
        }
        private void OnEnable()
        {
            // Pairing this with the removal in OnDisable keeps exactly one handler attached
            // however often the object is toggled. As a result each raised event advances exactly
            // one situation.
            SituacionFinalizada += SiguienteSituacion; // Suscribimos el evento en OnEnable como buena práctica
        }
        private void OnDisable()
        {
            SituacionFinalizada -= SiguienteSituacion;// Desuscribimos el evento en OnDisable como buena práctica
        }

        void Awake()
        {
            // GameObject.Find returns only active objects, so the Responder button and both
            // monkeys must be active in the scene when Awake runs.
            btnResponder = GameObject.Find("btn_ResponderSituacionActual");

            // The null checks below report an object that is found but has no Animator component.
            animMono = GameObject.Find("mono_con_bocas_bocaController").GetComponent<Animator>();
            if (animMono == null) { Debug.LogError("Animator del mono NO encontrado"); }
            animMono2 = GameObject.Find("mono_2").GetComponent<Animator>();
            if (animMono2 == null) { Debug.LogError("Animator del mono2 No Encontrado"); }
            panelGanaste = canvasFinJuego.transform.GetChild(0).gameObject;
            panelPerdiste = canvasFinJuego.transform.GetChild(1).gameObject;

        }

        void Start()
        {
            // Runs after Awake has already taken the end panels from this canvas, so hiding the
            // canvas here does not affect those references.
            canvasFinJuego.SetActive(false);
        }

        void Update()
        {
            Input.GetKeyDown(KeyCode.A);
        }
        /// <summary>
        /// Order matters here. The reset sets contadorSituacionActual to 0 before SetearNivel draws
        /// five situations and lays out index 0, which leaves the counter at 1. For example,
        /// SetearNivelActual(2) ends with five random level 2 situations in preguntasNivel2 and the
        /// first one on screen.
        /// </summary>
        public void SetearNivelActual(int nivel)
        {
            ResetearNivelActual();
            nivelActual = (Niveles)nivel;
            SetearNivel();
        }
        public void ReiniciarNivelActual()
        {
            // Replays the current level through the full start path, so a new random set of five
            // situations is drawn.
            SetearNivelActual((int)nivelActual);
        }
        /// <summary>
        /// Does not touch puedoResponder, imagenFueMostrada or fuePresionadaAlgunaDeLasRespuestas;
        /// SiguienteSituacion clears those. Both end panels are switched on so that NivelFinalizado
        /// can later hide the one that does not apply.
        /// </summary>
        public void ResetearNivelActual()
        {
            ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
            contadorSituacionActual = 0;
            panelPerdiste.SetActive(true);
            panelGanaste.SetActive(true);
            // The end canvas is hidden after its panels are switched on, so the panels are ready
            // but not visible.
            canvasFinJuego.SetActive(false);
            situacionesCorrectas = 0;
            situacionesIncorrectas = 0;
            situacionesCompletadas = 0;
            // Setting the color to white undoes the grey of a missed star, and the neutral sprite
            // undoes a won one.
            foreach (Image i in estrellasGFX)
            {
                i.color = Color.white;
                i.overrideSprite = spriteEstrellaNeutra;
            }
        }

        /// <summary>
        /// Clears the same counters as ResetearNivelActual and brings back the start canvas, but
        /// leaves the stars painted. The stars are reset when the next level is set.
        /// </summary>
        public void MenuPrincipal()
        {
            nivelActual = Niveles.EnEsperaDeSetearNivel;
            ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
            contadorSituacionActual = 0;
            panelPerdiste.SetActive(true);
            panelGanaste.SetActive(true);
            canvasFinJuego.SetActive(false);
            situacionesCorrectas = 0;
            situacionesIncorrectas = 0;
            situacionesCompletadas = 0;
            canvasInicioJuego.SetActive(true);
        }
        /// <summary>
        /// Nivel1 moves to Nivel2, Nivel2 to Nivel3, and Nivel3 to Sistematizacion; any other value
        /// logs an error and keeps the level. ReiniciarNivelActual then runs SetearNivelActual,
        /// which resets again and initializes the new level. Sistematizacion reaches SetearNivel's
        /// default branch, so for it only the start canvas is hidden.
        /// </summary>
        public void SiguienteNivel()
        {
            switch (nivelActual)
            {
                case Niveles.Nivel1: nivelActual = Niveles.Nivel2; break;
                case Niveles.Nivel2: nivelActual = Niveles.Nivel3; break;
                case Niveles.Nivel3: nivelActual = Niveles.Sistematizacion; break;
                default: Debug.LogError("ERROR AL SETEAR SIGUIENTE NIVEL"); break;
            }
            ResetearNivelActual();
            ReiniciarNivelActual();
        }



        /// <summary>
        /// ComenzarNivel runs even when no level case matched, so the start canvas is hidden in
        /// every case.
        /// </summary>
        void SetearNivel()
        {
            switch (nivelActual)
            {
                case Niveles.EnEsperaDeSetearNivel: Debug.LogError("NO SE HA SETEADO UN NIVEL"); break;
                case Niveles.Nivel1: InicializarNivel1(); break;
                case Niveles.Nivel2: InicializarNivel2(); break;
                case Niveles.Nivel3: InicializarNivel3(); break;
                default: Debug.LogError("No SE hA PODIDO INICIALIZAR EL NIVEL, NIVEL NO ENCONTRADO"); break;
            }
            ComenzarNivel();
        }

        void ComenzarNivel()
        {
            canvasInicioJuego.SetActive(false);

        }
        /*
         * UPDATE: 07-03-2023 Se elimina el SWitch de esta función, dado qeu habían muchas responsabilidades, se separan los niveles y se añade
         */
        public void ResponderSegunNivelActual()
        {
            // The call needs three conditions: answering is open, the picture has been shown, and
            // an option has been pressed since the situation began. If any of these is false the
            // call does nothing. The responders repeat the same checks.
            if (puedoResponder)
            {
                if (imagenFueMostrada)
                {
                    if (fuePresionadaAlgunaDeLasRespuestas)
                    {
                        /*
                         * UPDATE: 11-03-2023 En esta parte podremos setear la respuesta según el nivel actual, solo si se ha presionado alguno de los Botones.
                         */
                        switch (nivelActual)
                        {
                            case Niveles.EnEsperaDeSetearNivel: Debug.Log("No se ha Seteado algún nivel"); break;
                            case Niveles.Nivel1:
                                {
                                    Debug.LogError("intento Responder");
                                    Nivel1Responder();
                                    Debug.LogError("respondi");
                                }
                                break;
                            case Niveles.Nivel2:
                                {
                                    Debug.LogError("intento Responder");
                                    Nivel2Responder();
                                    Debug.LogError("respondi");
                                }
                                break;
                            case Niveles.Nivel3:
                                {
                                    Debug.LogError("intento Responder");
                                    Nivel3Responder();
                                    Debug.LogError("respondi");
                                }
                                break;
                            default: Debug.LogError("No hay un nivel actual siendo Utilizado");
                                break;
                        }
                        // On levels 1 and 2, every answer finishes the situation here, after the
                        // responder has updated the counts. Level 3 raises the event inside its
                        // own responder, and only when the situation is over, so a correct part 1
                        // keeps the same situation open.
                        if (nivelActual == Niveles.Nivel1 || nivelActual == Niveles.Nivel2)
                        {
                            SituacionFinalizada.Invoke(); // RAIZ
                        }

                    }
                }
            }
        }
        ///////////////MOSTAR FRUTAS SEGUN NIVEL ACTUAL///////////
        /*
         * UPDATE: 08-03-2023 Mostramos la imagen por cierto tiempo, el cual depende del nivel actual que estamos utilizando
         * 
         * UPDATE: 01-10-2023 Se mueve la corroutina a mostrar frutas del método Mostar Frutas
         */

        public void MostrarFruta(GameObject imagenFruta)
        {
            // The display time comes from the level. The count drops once for each call that
            // passes this check, whichever branch ran. A third call within one situation therefore
            // only logs.
            if (numeroDeVecesQueSePuedeMostrarLaImagenRestantes > 0)
            {
                switch (nivelActual)
                {
                    case Niveles.EnEsperaDeSetearNivel: Debug.LogError("NO HAY NIVEL SETEADO"); break;
                    case Niveles.Nivel1: StartCoroutine(MostarFrutas(imagenFruta, tiempoQueDuraraLaFrutaMostradaNivel1)); break;
                    case Niveles.Nivel2: StartCoroutine(MostarFrutas(imagenFruta, tiempoQueDuraraLaFrutaMostradaNivel2)); break;
                    case Niveles.Nivel3: StartCoroutine(MostarFrutas(imagenFruta, tiempoQueDuraraLaFrutaMostradaNivel3)); break;
                    default: Debug.LogError("ERROR DESCONOCIDO"); break;
                }
                RestarNumeroDeVecesQueSePuedeMostrarLaImagenRestante();
            }
            else
            {
                Debug.Log("No se puede volveer a mostar la imagen en esta situacion (numero de muestras agotadas)");
            }
        }

        void MostartImagen(GameObject imagenFruta)
        {
            imagenFruta.SetActive(true);
        }
        void EsconderImagen(GameObject imagenFruta)
        {
            imagenFruta.SetActive(false);
        }

        /// <summary>
        /// Restores the two showings. It is called whenever a new situation or level begins.
        /// </summary>
        void ResetearNumeroDeVecesQuePuedoMostrarLaImagen()
        {
            numeroDeVecesQueSePuedeMostrarLaImagenRestantes = numeroDeVecesQueSePuedeMostrarLaImagenMaximos;
        }

        public void RestarNumeroDeVecesQueSePuedeMostrarLaImagenRestante()
        {
            // The count never goes below zero; at zero this only logs.
            if (numeroDeVecesQueSePuedeMostrarLaImagenRestantes > 0)
            {
                numeroDeVecesQueSePuedeMostrarLaImagenRestantes--;
            }
            else
            {
                Debug.Log("NO QUEDAN INTENTOS RESTANTES PARA ESTA SITUACIÓN!");
            }
        }

        /*
         * UPDATE: 04-05-2023 Se añade este método para apagar los Botones Respuesta del Juego y el Botón de RESPONDER
         * DEPENDE: MostarFrutas();
         * 
         */
        void ApagarBotonesJuego()
        {
            // Hides Responder and both option buttons. It runs when each situation is laid out, so
            // nothing can be answered until MostarFrutas turns them back on, and it runs again at
            // level end.
            btnResponder.SetActive(false);
            GameObject btnMasDe = imageMasDe.gameObject;
            GameObject btnMenosDe = imageMenosDe.gameObject;
            btnMasDe.SetActive(false);
            btnMenosDe.SetActive(false);
        }
        /*
         * UPDATE: 04-05-2023 Se añade este método para PRENDER (ACTIVAR) los Botones Respuesta del Juego y el Botón de RESPONDER
         * DEPENDE: MostarFrutas();
         * 
         */
        void PrenderBotonesJuego()
        {
            // Only MostarFrutas turns these on, 0.3 seconds after answering has been opened.
            btnResponder.SetActive(true);
            GameObject btnMasDe = imageMasDe.gameObject;
            GameObject btnMenosDe = imageMenosDe.gameObject;
            btnMasDe.SetActive(true);
            btnMenosDe.SetActive(true);


        }



        /*
         * UPDATE: 01-10-2023 ESTE MÉTODO SE LLAMABA ANTES MOSTRARFRUTAS, SE HACE UNA CORROUTINA PARA SER DELIMITACIÓN
         * 
         * Mostrar las frutas que se necesitan en la descripción, resumir esta descripción de la actividad. Se hace una corroutina
         */

        IEnumerator MostarFrutas(GameObject imagenFruta, float time)
        {
            //  Desactivar el boton del mono mientras que suceda la corrutina
            BloquearDesbloquearInteractuarConMono(btn_ClickMono, false);


            // Sequence from the call: the result graphics are cleared and the attention animation
            // plays for 1 s, then comes the "mostrar" trigger and 3 s more. The picture then shows
            // for time − 2 s before "salir", and 2 s more before it hides. On level 1 the picture
            // appears 4 s in and hides 10 s in, and the buttons return 0.3 s later.
            ApagarResultado();
            // 1 Prendemos la animación de ATENTOS QUE SE MOSTRARA EN LA ESCENA
            atentosGameObject.SetActive(true);
            // 1.5 Esperaremos 1 segundo
            yield return new WaitForSeconds(1f);

            // 2 Llamamos al objeto Animator del mono y le decimos que se ha mostrado una imagen.
            SetTriggerAnimatorMono("mostrar");
            // 3 Esperamos x segundos para mostrar la imagen.
            yield return new WaitForSeconds(3f);
            // 3.5 Hacemos que el mono entre, listo para mostrar la imagen
            if (nivelActual != Niveles.Nivel3)
            {
                // Level 3 plays without the second monkey's entry and exit.
                SetTriggerAnimatorMono2("entrar");
            }

            // The attention animation is hidden at the moment the picture appears.
            atentosGameObject.SetActive(false);
            // 4 Mostramos las frutas que corresponden y esperamos cierto tiempo para esconder
            MostartImagen(imagenFruta);
            // 5 Esperamos los segundos totales que queremos mostrar la imagen menos 2
            yield return new WaitForSeconds(time - 2f);
            // 5.5 El mono sale para ocultar la imagen
            if (nivelActual != Niveles.Nivel3)
            {
                SetTriggerAnimatorMono2("salir");
            }
            // 6. Esperamos los 2 segundos restantes y escondemos la imagen
            yield return new WaitForSeconds(2f);
            // The picture is hidden before the first monkey's "esconder" trigger, so it is gone
            // before the monkey goes back.
            EsconderImagen(imagenFruta);
            //7 Vuelve a la posición inicial, es decir, vuelve ocultarse.
            SetTriggerAnimatorMono("esconder");

            // 8 PODEMOS INTERACTUAR con el botón, y podemos responder la situación.
            // Desbloquear la intaracción con el mono
            BloquearDesbloquearInteractuarConMono(btn_ClickMono, true);
            // Both flags are set before the buttons come back, so answering is open as soon as
            // PrenderBotonesJuego runs. A second showing within the same situation sets them again
            // without harm.
            ImagenFueMostrada();
            puedoResponder = true;
            yield return new WaitForSeconds(.3f);
            PrenderBotonesJuego();
        }









        /*
         * UPDATE: 07-03-2023 método que utilizaremos para realizar la animación del mono
         */
        void SetTriggerAnimatorMono(string triggerName)
        {
            // Passes any trigger name through unchecked. This class sends only "mostrar" and
            // "esconder".
            animMono.SetTrigger(triggerName);
        }

        void SetTriggerAnimatorMono2(string triggerName)
        {
            // Only "entrar" and "salir" reach the Animator. Any other name logs an error and sets
            // no trigger.
            switch (triggerName)
            {
                case "entrar":
                    animMono2.SetTrigger("entrar");
                    break;
                case "salir":
                    animMono2.SetTrigger("salir");
                    break;
                default:
                    {
                        Debug.LogError("ERROR AL SETEAR TRIGGER DEL MONO 2");
                    }
                    break;
            }
        }

        void BloquearDesbloquearInteractuarConMono(Button btn, bool activarInteractuable)
        {
            // Changes only Button.interactable, so the button stays visible while it is locked.
            btn.interactable = activarInteractuable;
        }

        public void ReiniciarNivel()
        {

        }
        void ReiniciarVariables()
        {

        }

        void SiguienteSituacion()
        {
            // The counter already points at the next situation. After the first answer it is 1, so
            // situation 1 is laid out and the counter becomes 2. After the fifth answer it is 5,
            // which fails the check and ends the level.
            fuePresionadaAlgunaDeLasRespuestas = false;
            if (contadorSituacionActual < situacionesCompletadasMaximo)
            {
                switch (nivelActual)
                {
                    case Niveles.Nivel1: GenerarSituacionNivel1(); break;
                    case Niveles.Nivel2: GenerarSituacionNivel2(); break;
                    case Niveles.Nivel3: GenerarSituacionNivel3(); break;
                    case Niveles.EnEsperaDeSetearNivel: break;
                }

                // The picture has to be shown again before the new situation can be answered.
                ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
                puedoResponder = false;
                imagenFueMostrada = false;
            }
            else
            {
                // Shows the end canvas. The counter stays at 5 until the next level reset.
                NivelFinalizado();
                Debug.Log("NIVEL FINALIZADO, MOSTRAR PANEL FIN DE PANTALLA");
            }
        }
        void CambiarEstrellaActualSegunRespuesta(bool respuestaCorrecta)
        {
            // The answer has already been counted, so the sum minus one is its position. The first
            // answer gives 1 + 0 − 1 = 0, and a third answer after two correct and one wrong gives
            // 2. The array length is compared with this index before painting; when the length is
            // smaller, an error is logged instead.
            int estrella = situacionesCorrectas + situacionesIncorrectas - 1;
            Debug.LogWarning("situacion: " + estrella);
            if (estrellasGFX.Length >= estrella)
            {
                if (respuestaCorrecta)
                {
                    Debug.Log("IntentandoSetearEstrella");
                    estrellasGFX[estrella].overrideSprite = spriteEstrellaConseguida;
                }
                else
                {
                    Debug.LogError("Estrella No Conseguida");
                    // A missed star keeps the neutral sprite and is tinted grey.
                    // ResetearNivelActual turns it white again.
                    Color objetivoGris = new Color32(132, 132, 132, 255);
                    estrellasGFX[estrella].color = objetivoGris;
                }
            }
            else
            {
                Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
            }
        }

        /*
         * UPDATE: 14-03-2023
         * 
         * CARGA LAS IMÁGENES DE LOS GRUPOS DE ELEMENTOS, IMÁGENES NECESARIAS AL INICIALIZAR UN NIVEL
         */

        void CargarImagenGruposElementos(int nivel, int indexSituacion)
        {
            // The path is built from the level and the question's sitNumero. For level 1 with
            // sitNumero 7 it becomes "OBRATOR_MAS1/Frutas/NIVEL1/N1_S7", loaded from a Resources
            // folder as a Sprite.
            string currentImagePath = "OBRATOR_MAS1/Frutas/NIVEL"; // la ruta predeterminada.
            // indexSituacion indexes the five drawn situations, while the path uses that
            // situation's sitNumero from the full bank of twenty.
            switch (nivel)
            {
                case 1:
                    {
                        /*
                   * PATH DE LOS GROUPOS E ELEMENTOS
                   * "OBRATOR_MAS1/Frutas/NIVEL1/N1_S1" - N1_S2 - N1_S3 .... 
                   * NIVEL2/N2_S1 - N2_S2 - N2_S3
                   * NIVEL3/N3_S1 - N3_S2..
                  */
                        currentImagePath += nivel + "/N" + nivel + "_S" + preguntasNivel1[indexSituacion].sitNumero;
                    }
                    break;
                case 2:
                    {
                        currentImagePath += nivel + "/N" + nivel + "_S" + preguntasNivel2[indexSituacion].sitNumero;
                    }
                    break;
                case 3:
                    {
                        currentImagePath += nivel + "/N" + nivel + "_S" + preguntasNivel3[indexSituacion].sitNumero;
                    }
                    break;
                default: { Debug.LogError("ERROR AL SETEAR LA IMAGEN DE GRUPOS ELEMENTOS"); }
                    break;
            }

            // Resources.Load returns null when no Sprite exists at that path.
            var currentImageTexture = Resources.Load<Sprite>(currentImagePath); // la ruta de la nueva sprite
            // The target image is found by name on every call, so it must be active whenever a
            // situation is laid out.
            Image imagenPlatanosElementos = GameObject.Find("Imagen_GruposDePlatanos_ElementosPlatanos").GetComponent<UnityEngine.UI.Image>();
            imagenPlatanosElementos.overrideSprite = currentImageTexture;
        }
        void MostrarImagenesGruposDeFrutas(int indexSituacion)

        {
            /*
             * UPDATE: 11-02-2023 Realizamos el Switch, para Caundo se cumplan las condiciones correctas me cargue esas imágenes.
             */
            switch (nivelActual)
            {
                // The first switch fills the grouped picture and the count texts, and the second
                // fills the reference picture and its caption. Both read the same drawn situation.
                case Niveles.Nivel1:
                    {
                        // cargar la imagen de los grupos de elementos actual
                        CargarImagenGruposElementos(1, indexSituacion);
                        // cambiar los textos de grupos y sueltos     
                        txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel1[indexSituacion].cantidadDeElementosSueltos.ToString();
                        txtGrupos.text = "Grupos de fruta " + preguntasNivel1[indexSituacion].cantidadDeGruposDeDiez.ToString();
                    }
                    break;
                case Niveles.Nivel2:
                    {
                        CargarImagenGruposElementos(2, indexSituacion);
                        txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel2[indexSituacion].cantidadDeElementosSueltos.ToString();
                        txtGrupos.text = "Grupos de fruta " + preguntasNivel2[indexSituacion].cantidadDeGrupos.ToString();
                    }
                    break;
                case Niveles.Nivel3:
                    {
                        CargarImagenGruposElementos(3, indexSituacion);
                        txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel3[indexSituacion].cantidadDeElementosSueltos.ToString();
                        txtGrupos.text = "Grupos de fruta " + preguntasNivel3[indexSituacion].cantidadDeGrupos.ToString();
                    }
                    break;
                case Niveles.EnEsperaDeSetearNivel: break;
            }

            /*
             * PROGRAMADO: 11-02-2023
             * UPDATE: 14-03-2023
             * 
             * Realizamos la logica para cargar las imágenes del panel de referencia
             */
            switch (nivelActual)
            {
                // NIVEL 1
                case Niveles.Nivel1:
                    {
                        // Platanos, manzanas and frutillas map to fruit codes 0, 1 and 2 of
                        // CambiarSpriteReferente. The caption shows the reference quantity, for
                        // example "10 Plátanos.".
                        switch (preguntasNivel1[indexSituacion].frutas)
                        {
                            case SituacionesNivel1.Frutas.platanos:
                                CambiarSpriteReferente(0, preguntasNivel1[indexSituacion].numeroReferente);
                                txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente.ToString() + " Plátanos.";
                                break;
                            case SituacionesNivel1.Frutas.manzanas:
                                CambiarSpriteReferente(1, preguntasNivel1[indexSituacion].numeroReferente);
                                txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente.ToString() + " Manzanas.";
                                break;
                            case SituacionesNivel1.Frutas.frutillas:
                                CambiarSpriteReferente(2, preguntasNivel1[indexSituacion].numeroReferente);
                                txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente.ToString() + " Frutillas.";
                                break;
                            default: Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL"); break;
                        }
                    }
                    break;
                // NIVEL 2
                case Niveles.Nivel2:
                    {
                        switch (preguntasNivel2[indexSituacion].frutas)
                        {
                            case SituacionesNivel2.Frutas.platanos:
                                CambiarSpriteReferente(0, preguntasNivel2[indexSituacion].numeroReferente);
                                txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente.ToString() + " Plátanos.";
                                break;
                            case SituacionesNivel2.Frutas.manzanas:
                                CambiarSpriteReferente(1, preguntasNivel2[indexSituacion].numeroReferente);
                                txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente.ToString() + " Manzanas.";
                                break;
                            case SituacionesNivel2.Frutas.frutillas:
                                CambiarSpriteReferente(2, preguntasNivel2[indexSituacion].numeroReferente);
                                txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente.ToString() + " Frutillas.";
                                break;
                            default: Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL"); break;
                        }
                    }
                    break;
                // NIVEL 3
                case Niveles.Nivel3:

                    switch (preguntasNivel3[indexSituacion].frutas)
                    {
                        case SituacionesNivel3.Frutas.platanos:
                            CambiarSpriteReferente(0, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente.ToString() + " Plátanos.";
                            break;
                        case SituacionesNivel3.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente.ToString() + " Manzanas.";
                            break;
                        case SituacionesNivel3.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente.ToString() + " Frutillas.";
                            break;
                        default: Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL"); break;
                    }
                    break;
                // ESPERA A QUE SE INICIALICE UN NIVEL
                case Niveles.EnEsperaDeSetearNivel: break;
            }
        }


        /// <summary>
        /// fruta is 0 for plátanos, 1 for manzanas and 2 for frutillas. numeroReferente is the
        /// reference quantity 2, 5 or 10, mapped to slots 0, 1 and 2 of the matching array. Any
        /// other quantity logs an error and leaves the image unchanged.
        /// </summary>
        void CambiarSpriteReferente(int fruta, int numeroReferente)
        {

            // Every level 1 situation uses a reference of 10, so level 1 always lands on slot 2.
            // Levels 2 and 3 also use 2 and 5.
            switch (fruta)
            {
                case 0:
                    {
                        switch (numeroReferente)
                        {
                            case 2: imagenReferente.overrideSprite = sprPlatanos[0]; break;
                            case 5: imagenReferente.overrideSprite = sprPlatanos[1]; break;
                            case 10: imagenReferente.overrideSprite = sprPlatanos[2]; break;
                            default: Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR"); break;
                        }
                    }
                    break;
                case 1:
                    {
                        switch (numeroReferente)
                        {
                            case 2: imagenReferente.overrideSprite = sprManzanas[0]; break;
                            case 5: imagenReferente.overrideSprite = sprManzanas[1]; break;
                            case 10: imagenReferente.overrideSprite = sprManzanas[2]; break;
                            default: Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR"); break;
                        }
                    }
                    break;
                case 2:
                    {
                        switch (numeroReferente)
                        {
                            case 2: imagenReferente.overrideSprite = sprFrutillas[0]; break;
                            case 5: imagenReferente.overrideSprite = sprFrutillas[1]; break;
                            case 10: imagenReferente.overrideSprite = sprFrutillas[2]; break;
                            default: Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR"); break;
                        }
                    }
                    break;
                default: Debug.LogError("ERROR AL CAMBIAR EL SPRITE DE REFERENTE"); break;
            }
        }
        void ImagenFueMostrada()
        {
            imagenFueMostrada = true;
        }

        /*
         * UPDATE: 26-07-2023 Se añade instrucción que muestra un GFX de Confetti cuando la respuesta es correcta
         */
        void MostrarResultado(bool respuestaCorrecta)
        {
            // This adds to whatever is already shown. ApagarResultado clears it, both in the
            // coroutine below and at each showing of the picture.
            if (respuestaCorrecta)
            {
                placeholderTextoYes.SetActive(true);
                imagenCelebracionConfetti.SetActive(true);
            }
            else
            {
                imagenIntentaloDeNuevo.SetActive(true);
            }
        }
        /*
         * UPDATE: 16-05-2023 Se añade instruccion que apaga todos los txt y GFX de resultado
         */
        void ApagarResultado()
        {
            placeholderTextoYes.SetActive(false);
            placeholderTextoNo.SetActive(false);
            imagenCelebracionConfetti.SetActive(false);
            imagenIntentaloDeNuevo.SetActive(false);
        }
        /*
         * UPDATE: 16-05-2023 Se Añade la lógica para activar y desactivar los GFX de Ganar o Perder en el caso de que la situacionesCorrectas > o < 3
         */
        void NivelFinalizado()
        {
            // With five situations, three or more correct answers hide the lose panel and leave
            // the win panel; two or fewer hide the win panel. The last reset switched both panels
            // on. The game buttons are then hidden.
            canvasFinJuego.SetActive(true);
            if (situacionesCorrectas >= 3)
            {
                panelPerdiste.SetActive(false);
            }
            else
            {
                panelGanaste.SetActive(false);
            }
            ApagarBotonesJuego();
        }

        IEnumerator MostrarGFXResultadoRespuesta(bool respuestaFueCorrecta)
        {
            // Both branches show the result for 2.5 s and then clear it. The coroutine runs
            // alongside SiguienteSituacion, so the result stays visible over the newly laid-out
            // situation until the coroutine ends or a new showing clears it.
            if (respuestaFueCorrecta)
            {
                MostrarResultado(respuestaFueCorrecta);
                yield return new WaitForSeconds(2.5f);
                ApagarResultado();
            }
            else
            {
                MostrarResultado(respuestaFueCorrecta);
                yield return new WaitForSeconds(2.5f);
                ApagarResultado();
            }
        }

        // METODOS DE CADA NIVEL DEL JUEGO
        void InitSituacionesNivel1()
        {
            // Replaces the level 1 questions. It is called only at level start, so the set stays
            // fixed for all five situations.
            preguntasNivel1 = ElegirSituacionesNivel1(situacionesNivel1);
        }



        /*
         * UPDATE: 10-03-2023 Método donde se inicializa el nivel 1 con las variables necesarias, y con los métodos necesarios.
         * 
         * NIVEL UNO ORIGEN EN EL METODO INITSITUACIONESNIVEL1
         */

        void InicializarNivel1()
        {
            // Draws first, then lays out situation 0, because GenerarSituacionNivel1 indexes
            // preguntasNivel1 by the counter.
            Debug.LogError("INIT NIVEL 1");
            InitSituacionesNivel1();
            GenerarSituacionNivel1();
        }
        /*
         * UPDATE: 9-03-2023 Método que genera la situación del nivel actual con la lista según la cantidad predeterminada (5)
         */
        void GenerarSituacionNivel1()
        {
            /*
             * UPDATE: 09-03.2023  Estamos utilizando "CONTADOR" aquí porque el contador de la situación Actual sirve para el mensaje de respuesta,
             * donde solo muestra el mensaje de yes o no después de la presentación de la situación.
             * 
             * USO: contador - 1, if (condicion == respuesta == correcta) hacer algo.
             */
            switch (contadorSituacionActual)
            {
                // Counter values 0 to 4 map to the same index. Any other value logs an error and
                // lays nothing out, but the counter is still raised.
                case 0:
                    {
                        SetearSituacionNivel1(0);
                    }
                    break;
                case 1:
                    {
                        SetearSituacionNivel1(1);
                    }
                    break;
                case 2:
                    {
                        SetearSituacionNivel1(2);
                    }
                    break;
                case 3:
                    {
                        SetearSituacionNivel1(3);
                    }
                    break;
                case 4:
                    {
                        SetearSituacionNivel1(4);
                    }
                    break;
                default: Debug.LogError("No se puede generar Situacion"); break;
            }
            Debug.LogError("CONTADORR: " + contadorSituacionActual);
            contadorSituacionActual++;
        }

        /*
         * UPDATE: 04-05-2023 Se añade un método para Apagar los Botones ediatamente al generar una situación,
         * y Activarlos (prenderlos) despues de unos segundos, ver la función MostarFrutas()
         */
        void SetearSituacionNivel1(int indexSituacion)
        {
            // Hides Responder and the options first. MostarFrutas brings them back after the
            // picture has been shown.
            ApagarBotonesJuego();


            // Asignación de textos de respuesta de Forma dinámica a la situación que está ocurriendo.

            txtMasDe.text = "Más de " + preguntasNivel1[indexSituacion].alternativaRespuesta.ToString() + " frutas.";
            txtMenosDe.text = "Menos de " + preguntasNivel1[indexSituacion].alternativaRespuesta.ToString() + " frutas.";


            // Reseteo los lados de los botones que pueden estar desactivados.

            imageMasDe.overrideSprite = spriteBtnNoElegido;
            imageMenosDe.overrideSprite = spriteBtnNoElegido;

            // Scale is reset to 1 on both option images and on the first child of each. Each
            // situation therefore starts with both options at the same size.
            RectTransform rectMasDe = imageMasDe.gameObject.GetComponent<RectTransform>();
            RectTransform rectMenosDe = imageMenosDe.gameObject.GetComponent<RectTransform>();

            rectMasDe.localScale = new Vector2(1f, 1f);
            rectMenosDe.localScale = new Vector2(1f, 1f);

            RectTransform rectRealMasDe = rectMasDe.GetChild(0).GetComponent<RectTransform>();
            RectTransform rectRealMenosDe = rectMenosDe.GetChild(0).GetComponent<RectTransform>();
            rectRealMasDe.localScale = new Vector2(1f, 1f);
            rectRealMenosDe.localScale = new Vector2(1f, 1f);


            //// Imágenes que se muestra la cantidad de frutas según la situación que se ha creado recientemente

            MostrarImagenesGruposDeFrutas(indexSituacion);
        }




        /*
         * UPDATE: 05-03-2023, se setea la variable mas De/menos de para determinar qué respuesta ha sido elegida por el usuario. Si se cumplen ciertas condiciones.
         */
        public void Nivel1SetearRespuesta(bool masDe)
        {
            // If answering is not yet open, the press opens it and marks an option as pressed.
            // Once answering is open, the press counts only after the picture has been shown. In
            // both cases the chosen side is stored. For example, a press before the picture leaves
            // ResponderSegunNivelActual blocked, because imagenFueMostrada is still false.
            if (!puedoResponder)
            {
                puedoResponder = true;
                fuePresionadaAlgunaDeLasRespuestas = true;
            }
            else if (puedoResponder && imagenFueMostrada)
            {
                fuePresionadaAlgunaDeLasRespuestas = true;
            }
            masDeRespuesta = masDe;
        }





        /*
         * UPDATE: 8-03-2023 Luego de realizar las comparaciones necesarias, muestra resultado de GFX de acierto o de error.  Respondiendo la situación del nivel 1
         * 
         * UPDATE: 07-04-2023 Se actualiza la lógica en el caso de que se pueda responder, en el caso
         * de que se alla mostrado la imagen, y en el caso de que se presioné el botón de respuesta en la situación que se está desarrollando.
         *  
         * UPDATE: 18-05-2023 Se añade la corroutina del resultado
         */
        void Nivel1Responder()
        {
            if (puedoResponder)
            {
                if (imagenFueMostrada)
                {
                    if (fuePresionadaAlgunaDeLasRespuestas)
                    {
                        Debug.LogError("CONTADOR" + contadorSituacionActual);
                        // The current situation is contadorSituacionActual − 1, because laying it
                        // out already advanced the counter. The answer is right when the pressed
                        // side matches the stored flag. For 22 fruits against 20 the flag is true,
                        // so pressing "more than" passes.
                        if (preguntasNivel1[contadorSituacionActual - 1].respuestaCorrectaMasDeAlternativaRespuesta == masDeRespuesta)
                        {
                            Debug.Log("Respuesta CORRECTA");
                            // The counts are raised before the star is painted, because the star
                            // index comes from their sum.
                            StartCoroutine(MostrarGFXResultadoRespuesta(true));
                            situacionesCorrectas++;
                            CambiarEstrellaActualSegunRespuesta(true);
                        }
                        else
                        {
                            Debug.Log("Respuesta INCORRECTA");
                            StartCoroutine(MostrarGFXResultadoRespuesta(false));
                            situacionesIncorrectas++;
                            CambiarEstrellaActualSegunRespuesta(false);
                        }
                    }

                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 1");
        }

        List<SituacionesNivel1> ElegirSituacionesNivel1(List<SituacionesNivel1> listaOriginalAUsar)
        {
            // Copies the bank so the draw can remove entries without changing situacionesNivel1.
            List<SituacionesNivel1> retorLista = new List<SituacionesNivel1>();
            List<SituacionesNivel1> listaAux = new List<SituacionesNivel1>();
            foreach (SituacionesNivel1 sit in listaOriginalAUsar)
            {
                listaAux.Add(sit);
            }
            AgregarElementoAleatorioALaLista(situacionesCompletadasMaximo, listaAux, retorLista);
            return retorLista;
        }

        /// <summary>
        /// Método auxiliar que añadirá elementos a lista
        /// </summary>
        /// <param name="contador"></param>
        /// <param name="listaAUsar"></param>
        /// <param name="listaARetornar"></param>
        void AgregarElementoAleatorioALaLista(int contador, List<SituacionesNivel1> listaAUsar, List<SituacionesNivel1> listaARetornar)
        {

            // The recursion depth equals contador, which is five per level. Each call moves one
            // random entry from listaAUsar to listaARetornar.
            if (contador > 0)
            {
                // Random.Range with ints excludes the upper bound, so the index is always a valid
                // position in the shrinking list. Removing each pick keeps any situation from
                // repeating. The list needs at least as many entries as contador, because indexing
                // an empty list throws.
                int indexAleatorio = Random.Range(0, listaAUsar.Count); // Elemento aleatorio de la lista
                listaARetornar.Add(listaAUsar[indexAleatorio]); // añadir elemento a la lista
                listaAUsar.RemoveAt(indexAleatorio); // ahora eliminamos ese elemento aleatorio de la lista
                contador--;

                AgregarElementoAleatorioALaLista(contador, listaAUsar, listaARetornar);
            }
        }

        /*
         * UPDATE:  11-03-2023 Método donde se inicializa el nivel 2 con las variables necesarias, y con los métodos necesarios.
         * 
         * NIVEL DOS ORIGEN EN EL METODO INITSITUACIONESNIVEL2
         */

        void InicializarNivel2()
        {
            // Follows the level 1 order: draw five situations, then lay out situation 0.
            InitSituacionesNivel2();
            GenerarSituacionNivel2();
        }

        /*
         * UPDATE: 9-03-2023 Método que genera la situación del nivel actual con la lista según la cantidad predeterminada (5)
         */
        void GenerarSituacionNivel2()
        {
            // Uses the same mapping as GenerarSituacionNivel1. Counter values 0 to 4 select that
            // index, and the counter is raised even on the error branch.
            switch (contadorSituacionActual)
            {
                case 0:
                    {
                        SetearSituacionNivel2(0);
                    }
                    break;
                case 1:
                    {
                        SetearSituacionNivel2(1);
                    }
                    break;
                case 2:
                    {
                        SetearSituacionNivel2(2);
                    }
                    break;
                case 3:
                    {
                        SetearSituacionNivel2(3);
                    }
                    break;
                case 4:
                    {
                        SetearSituacionNivel2(4);
                    }
                    break;
                default: Debug.LogError("No se puede generar Situacion"); break;
            }
            contadorSituacionActual++;
        }

        /*
         * UPDATE: 04-05-2023 Apagamos el botón de responder y los botones respuesta, para qeu el estudiante pueda entrar a los grupos situacionales, luego
         * de que este haya entrado a los grupos de situaciones, los primeros botones se PRENDERÁN (volveram a ser ACTIVOS) los botones.
         * 
         * DEPENDE: MostarFrutas(); PrenderBotonesJuego();
         * 
         */
        void SetearSituacionNivel2(int indexSituacion)
        {
            // Unlike level 1, the option images keep their sprite and scale here. Only the
            // interval labels and the pictures are refreshed.
            ApagarBotonesJuego();

            /*
             * Asignación de textos de respuesta de Forma dinámica a la situación que está ocurriendo.
             */
            txtEntreAYB.text = "Entre " + preguntasNivel2[indexSituacion].alternativaRespuesta11.ToString() + " y " + preguntasNivel2[indexSituacion].alternativaRespuesta12.ToString() + ".";
            // For the reference-2 situations the labels read, for example, "Entre 1 y 5." and
            // "Entre 5 y 10.".
            txtEntreCYD.text = "Entre " + preguntasNivel2[indexSituacion].alternativaRespuesta21.ToString() + " y " + preguntasNivel2[indexSituacion].alternativaRespuesta22.ToString() + ".";

            /*
             * Imágenes que se muestra la cantidad de frutas según la situación que se ha creado recientemente
             */

            Debug.Log(preguntasNivel2[indexSituacion].frutas.ToString());

            MostrarImagenesGruposDeFrutas(indexSituacion);
        }

        void InitSituacionesNivel2()
        {
            // Draws five situations and logs each one's interval flag.
            preguntasNivel2 = ElegirSituacionesNivel2(situacionesNivel2);
            foreach (SituacionesNivel2 sit in preguntasNivel2)
            {
                Debug.Log(sit.alternativaCorrectaEsLaUno);
            }
        }

        void Nivel2Responder()
        {
            if (puedoResponder)
            {
                if (imagenFueMostrada)
                {
                    if (fuePresionadaAlgunaDeLasRespuestas)
                    {
                        // Compares the interval flag with masDeRespuesta. For a total of 3 with
                        // intervals 1 to 5 and 5 to 10 the flag is true, so the first option must
                        // have been pressed.
                        if (preguntasNivel2[contadorSituacionActual - 1].alternativaCorrectaEsLaUno == masDeRespuesta)
                        {
                            Debug.Log("Respuesta CORRECTA");
                            StartCoroutine(MostrarGFXResultadoRespuesta(true));
                            situacionesCorrectas++;
                            CambiarEstrellaActualSegunRespuesta(true);
                        }
                        else
                        {
                            Debug.Log("Respuesta INCORRECTA");
                            StartCoroutine(MostrarGFXResultadoRespuesta(false));
                            situacionesIncorrectas++;
                            CambiarEstrellaActualSegunRespuesta(false);
                        }
                    }

                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 2");
        }


        List<SituacionesNivel2> ElegirSituacionesNivel2(List<SituacionesNivel2> listaOriginalAUsar)
        {
            List<SituacionesNivel2> retorLista = new List<SituacionesNivel2>();
            List<SituacionesNivel2> listaAux = new List<SituacionesNivel2>();
            foreach (SituacionesNivel2 sit in listaOriginalAUsar)
            {
                listaAux.Add(sit);
            }

            // Uses the same draw as level 1, on its own copy of the level 2 bank.
            AgregarElementoAleatorioALaListaSituaciones2(situacionesCompletadasMaximo, listaAux, retorLista);
            return retorLista;
        }

        /// <summary>
        /// Método auxiliar que añadirá elementos a lista
        /// </summary>
        /// <param name="contador"></param>
        /// <param name="listaAUsar"></param>
        /// <param name="listaARetornar"></param>
        void AgregarElementoAleatorioALaListaSituaciones2(int contador, List<SituacionesNivel2> listaAUsar, List<SituacionesNivel2> listaARetornar)
        {

            // The same recursion as the level 1 helper, typed for level 2 situations.
            if (contador > 0)
            {
                int indexAleatorio = Random.Range(0, listaAUsar.Count); // Elemento aleatorio de la lista
                listaARetornar.Add(listaAUsar[indexAleatorio]); // añadir elemento a la lista
                listaAUsar.RemoveAt(indexAleatorio); // ahora eliminamos ese elemento aleatorio de la lista
                contador--;
                AgregarElementoAleatorioALaListaSituaciones2(contador, listaAUsar, listaARetornar);
            }
        }


        /*
         * UPDATE: 15-03-2023 Método donde se inicializa el nivel 3 con las variables necesarias, y con los métodos necesarios.
         * 
         * NIVEL TRES ORIGEN EN EL METODO INITSITUACIONESNIVEL3
         */

        /*
         * UPDATE: 06-05-2023 Se Desconsidera el parámetro "time " ya que no se utiliza dentro de la función, por lo tanto como no
         * se está gastando en ningún lugar de la función, no es necesaria esta variable time.
         */
        void InicializarNivel3()
        {
            // Draws five level 3 situations and lays out situation 0. Each situation then goes
            // through part 1 and, if that is right, through part 2.
            InitSituacionesNivel3();
            GenerarSituacionNivel3();
        }


        /*
         * UPDATE: 15-03-2023 Método que genera la situación del nivel actual con la lista según la cantidad predeterminada (5)
         */
        void GenerarSituacionNivel3()
        {
            // Uses the same counter mapping as the other levels.
            switch (contadorSituacionActual)
            {
                case 0:
                    {
                        SetearSituacionNivel3(0);
                    }
                    break;
                case 1:
                    {
                        SetearSituacionNivel3(1);
                    }
                    break;
                case 2:
                    {
                        SetearSituacionNivel3(2);
                    }
                    break;
                case 3:
                    {
                        SetearSituacionNivel3(3);
                    }
                    break;
                case 4:
                    {
                        SetearSituacionNivel3(4);
                    }
                    break;
                default: Debug.LogError("No se puede generar Situacion"); break;
            }
            contadorSituacionActual++;
        }



        /*
         * UPDATE: 15-03-2023 Esto es lo mismo qeu el nivel 2, se añaden nuevas indicaciones ya que el nivel 3 cuenta con 2 partes de resolución.
         * 
         * UPDATE: 04-05-2023 Apagamos el botón de responder y los botones respuesta, doble pasos
         * para qeu el estudiante pueda entrar a los grupos situacionales, luego
         * de que este haya entrado a los grupos de situaciones, los primeros botones se PRENDERÁN (volveram a ser ACTIVOS) los botones.
         * 
         * DEPENDE: MostarFrutas(); PrenderBotonesJuego();
         * 
         */
        void SetearSituacionNivel3(int indexSituacion)
        {
            // Starts every situation in part 1, with Responder and the options hidden until the
            // picture is shown. The part 2 input container is not touched here, because both part
            // 2 outcomes hide it before moving on.
            ApagarBotonesJuego();


            respondiendoParte1 = true; // Nueva variable que determina que parte estamos respondiendo, si es la parte 1 o la parte 2

            /*
             * Asignación de textos de respuesta de Forma dinámica a la situación que está ocurriendo.
             */
            txtEntreAYB.text = "Entre " + preguntasNivel3[indexSituacion].alternativaRespuesta11.ToString() + " y " + preguntasNivel3[indexSituacion].alternativaRespuesta12.ToString() + ".";
            txtEntreCYD.text = "Entre " + preguntasNivel3[indexSituacion].alternativaRespuesta21.ToString() + " y " + preguntasNivel3[indexSituacion].alternativaRespuesta22.ToString() + ".";

            /*
             * Imágenes que se muestra la cantidad de frutas según la situación que se ha creado recientemente
             */

            Debug.Log(preguntasNivel3[indexSituacion].frutas.ToString());

            MostrarImagenesGruposDeFrutas(indexSituacion);
        }




        void InitSituacionesNivel3()
        {
            // Draws five of the twenty level 3 situations.
            preguntasNivel3 = ElegirSituacionesNivel3(situacionesNivel3);
        }

        void Nivel3Responder()
        {
            // respondiendoParte1 chooses the step. It becomes false only after a correct part 1.
            if (respondiendoParte1)
            {
                Nivel3ResponderParte1();
            }
            else
            {
                Nivel3ResponderParte2();
            }
        }

        void Nivel3ResponderParte1()
        {
            if (puedoResponder)
            {
                if (imagenFueMostrada)
                {
                    if (fuePresionadaAlgunaDeLasRespuestas)
                    {
                        // A correct interval keeps the situation open: no count, star or result
                        // graphic yet, and the event is not raised. The UI switches to the number
                        // input. The next Responder press reaches part 2, because puedoResponder,
                        // imagenFueMostrada and the pressed flag are all still true.
                        if (preguntasNivel3[contadorSituacionActual - 1].alternativaCorrectaEsLaUno == masDeRespuesta)
                        {
                            /*
                             * Si saco la respuesta correcta, se llama una nueva función que nos permite cambiar la interfaz.
                             */
                            respondiendoParte1 = false;
                            SeteoParaResponderNivel3Parte2();

                            Debug.Log(preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11.ToString() + " " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12.ToString());
                            Debug.Log(preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21.ToString() + " " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22.ToString());
                        }
                        else
                        {
                            Debug.Log("Respuesta INCORRECTA");
                            // A wrong interval ends the situation at once. The event runs before
                            // the wrong count and the star change. NivelFinalizado reads only
                            // situacionesCorrectas, and the star index comes from the counts
                            // afterwards, so the outcome is unchanged. After the fifth situation
                            // the last star is painted while the end panel is already showing.
                            StartCoroutine(MostrarGFXResultadoRespuesta(false));

                            /*
                             * UPDATE: 15-03-2023 Si la respuesta es incorrecta se finaliza la situación y se suma respuesta incorrecta de todas formas.
                             */
                            SituacionFinalizada.Invoke(); // RAIZ
                            situacionesIncorrectas++;
                            CambiarEstrellaActualSegunRespuesta(false);
                        }
                    }
                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 3");
        }

        void Nivel3ResponderParte2()
        {
            // Uses the same guards as part 1. The interval checked is the one the flag marks
            // correct, with both ends included. Every outcome restores the option buttons and ends
            // the situation.
            Debug.Log("Valor intervalo parte 3: " + respuestaIngresadaNivel3Parte2);
            if (puedoResponder)
            {
                if (imagenFueMostrada)
                {
                    if (fuePresionadaAlgunaDeLasRespuestas)
                    {
                        // When the flag is true, the number must lie in alternativaRespuesta11 to
                        // 12. For a total of 3 that range is 1 to 5, so typing 3, 1 or 5 counts as
                        // correct and 6 does not.
                        if (preguntasNivel3[contadorSituacionActual - 1].alternativaCorrectaEsLaUno)
                        {
                            Debug.Log("IntervaloEvaluadoCorrecto");
                            if (respuestaIngresadaNivel3Parte2 >= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 && respuestaIngresadaNivel3Parte2 <= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12)
                            {
                                Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2);
                                Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12);
                                SeteoVolverASeteoNormal();
                                Debug.Log("Respuesta CORRECTA");
                                StartCoroutine(MostrarGFXResultadoRespuesta(true));
                                situacionesCorrectas++;
                                CambiarEstrellaActualSegunRespuesta(true);
                                // The event advances contadorSituacionActual, so every read of
                                // preguntasNivel3[contadorSituacionActual - 1] has to happen
                                // before this line. After the fifth answer it ends the level,
                                // so the answer is counted first.
                                SituacionFinalizada.Invoke(); // RAIZ
                            }
                            else
                            {
                                Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2);
                                Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12);
                                SeteoVolverASeteoNormal();
                                Debug.Log("Respuesta INCORRECTA");
                                StartCoroutine(MostrarGFXResultadoRespuesta(false));
                                // Raised before the wrong count, as in part 1.
                                SituacionFinalizada.Invoke();
                                situacionesIncorrectas++;
                                CambiarEstrellaActualSegunRespuesta(false);
                            }
                        }
                        else
                        {
                            // When the flag is false, the number must lie in
                            // alternativaRespuesta21 to 22, for example 25 to 35 for a total of
                            // 30.
                            if (respuestaIngresadaNivel3Parte2 >= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 && respuestaIngresadaNivel3Parte2 <= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22)
                            {
                                Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2);
                                Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22);
                                SeteoVolverASeteoNormal();
                                Debug.Log("Respuesta CORRECTA");
                                StartCoroutine(MostrarGFXResultadoRespuesta(true));
                                situacionesCorrectas++;
                                CambiarEstrellaActualSegunRespuesta(true);
                                SituacionFinalizada.Invoke(); // RAIZ
                            }
                            else
                            {
                                Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2);
                                Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22);
                                SeteoVolverASeteoNormal();
                                Debug.Log("Respuesta INCORRECTA");
                                StartCoroutine(MostrarGFXResultadoRespuesta(false));
                                SituacionFinalizada.Invoke();
                                situacionesIncorrectas++;
                                CambiarEstrellaActualSegunRespuesta(false);
                            }
                        }
                    }
                }
            }
        }

        /*
         * UPDATE: 15-03-2023 Este método sirve para Setear la Interfaz, para que el estudiante pueda responder la parte 2 de la Situacion Nivel 3.
         * El estudiante cambia de estado de "RESPONDER PARTE 1" a "RESPONDER PARTE 2"
         * cuando saca la respuesta correcta de la parte 1. Además este método limpia
         * el inputField para que el estudiante pueda responder sin algún inconveniente.
         */
        void SeteoParaResponderNivel3Parte2()
        {
            // Hides the two option images and shows the number input, while Responder stays on.
            // The stored answer and the field text are cleared, so a value from the previous
            // situation cannot be submitted again.
            imageMasDe.gameObject.SetActive(false);
            imageMenosDe.gameObject.SetActive(false);
            contendorInputRespuestaNivel3Parte2.SetActive(true);
            respuestaIngresadaNivel3Parte2 = 0;
            inputRespuestaNivel3PArte2.text = "";
        }

        void SeteoVolverASeteoNormal()
        {
            // Reverses SeteoParaResponderNivel3Parte2. It runs before the event, so the next
            // situation starts from the normal layout, which SetearSituacionNivel3 then hides
            // until the picture is shown.
            imageMasDe.gameObject.SetActive(true);
            imageMenosDe.gameObject.SetActive(true);
            contendorInputRespuestaNivel3Parte2.SetActive(false);
        }

        public void SetearRespuestaNivel3Parte2()
        {
            // int.TryParse writes 0 into the field when the text is not a whole number, so empty
            // or non-numeric input is evaluated as 0 in part 2.
            if (int.TryParse(inputRespuestaNivel3PArte2.text, out respuestaIngresadaNivel3Parte2))
            {
                // Parse converts the same text that TryParse has already accepted, so it yields
                // the same number.
                respuestaIngresadaNivel3Parte2 = int.Parse(inputRespuestaNivel3PArte2.text);
                Debug.Log("LOGRÉ HACER EL PARSEO");
            }
        }

        List<SituacionesNivel3> ElegirSituacionesNivel3(List<SituacionesNivel3> listaOriginalAUsar)
        {
            List<SituacionesNivel3> retorLista = new List<SituacionesNivel3>();
            List<SituacionesNivel3> listaAux = new List<SituacionesNivel3>();
            foreach (SituacionesNivel3 sit in listaOriginalAUsar)
            {
                listaAux.Add(sit);
            }

            // Uses the same draw as the other levels, on a copy of the level 3 bank.
            AgregarElementoAleatorioALaListaSituaciones3(situacionesCompletadasMaximo, listaAux, retorLista);
            return retorLista;
        }

        /// <summary>
        /// Método auxiliar que añadirá elementos a lista
        /// </summary>
        /// <param name="contador"></param>
        /// <param name="listaAUsar"></param>
        /// <param name="listaARetornar"></param>
        void AgregarElementoAleatorioALaListaSituaciones3(int contador, List<SituacionesNivel3> listaAUsar, List<SituacionesNivel3> listaARetornar)
        {

            // The same recursion as the level 1 helper, typed for level 3 situations.
            if (contador > 0)
            {
                int indexAleatorio = Random.Range(0, listaAUsar.Count); // Elemento aleatorio de la lista
                listaARetornar.Add(listaAUsar[indexAleatorio]); // añadir elemento a la lista
                listaAUsar.RemoveAt(indexAleatorio); // ahora eliminamos ese elemento aleatorio de la lista
                contador--;
                AgregarElementoAleatorioALaListaSituaciones3(contador, listaAUsar, listaARetornar);
            }
        }
    }
}
