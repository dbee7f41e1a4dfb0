/*
 * Runs a three-level fruit estimation quiz. Each level draws five distinct situations at random
 * from a fixed 20-row table and plays them in turn. For each situation, a group picture is loaded
 * from a PNG under the data path. A reveal coroutine shows that picture at most twice, for a time
 * that depends on the level, and the player then picks one of two alternatives and submits. Levels
 * 1 and 2 grade that pick directly, while level 3 also asks for a typed number inside the chosen
 * interval. Each grade paints a star, and the SituacionFinalizada event moves on until five
 * situations are done; three correct answers mean a win.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Random = UnityEngine.Random;
using TMPro;

namespace MAS1 {
    /// <summary>
    /// Keeps all quiz state in fields shared by the three levels. contadorSituacionActual, the
    /// three grading flags and masDeRespuesta must stay in step, because every grader reads the
    /// pick at contadorSituacionActual - 1 and checks the same flags. Scene objects are looked up
    /// by name in Awake, so the named objects must exist by then.
    /// </summary>
    public class OBRATOR_MAS1_GameController : MonoBehaviour {


        #region VARIABLES

        /// <summary>
        /// Values are cast from the int passed to SetearNivelActual, so declaration order matters.
        /// 0 is EnEsperaDeSetearNivel, 1 to 3 are the playable levels, and 4 is Sistematizacion,
        /// which SiguienteNivel reaches after Nivel3 and which SetearNivel handles in its default
        /// branch.
        /// </summary>
        public enum Niveles { EnEsperaDeSetearNivel, Nivel1, Nivel2, Nivel3, Sistematizacion };

        /// <summary>
        /// Public, but overwritten in Awake by a scene search for an object with this name. When
        /// that object is found, its GestorManagerController supplies the platform string that can
        /// change AppPath.
        /// </summary>
        public GameObject ManagerGestor;

        private Animator animMono;
        private Animator animMono2;
        /// <summary>
        /// Base folder for the group PNGs built in CargarImagenGruposElementos. Awake sets it to
        /// Application.dataPath and appends "/Resources/Data" when the platform string is MAC_OSX.
        /// </summary>
        private string AppPath = "";
        /// <summary>
        /// Seconds the picture stays visible in each level. MostarFrutas waits time - 2 seconds and
        /// then 2 seconds more, so each value must be at least 2. Level 3's value of 2 leaves a
        /// first wait of zero.
        /// </summary>
        private const float tiempoQueDuraraLaFrutaMostradaNivel1 = 6f;
        private const float tiempoQueDuraraLaFrutaMostradaNivel2 = 4f;
        private const float tiempoQueDuraraLaFrutaMostradaNivel3 = 2f;
        private Image imagenDeFrutasMostradas;
        [SerializeField]
        private GameObject canvasFinJuego;
        /// <summary>
        /// Taken in Awake as the first and second children of canvasFinJuego, so that child order
        /// must hold. NivelFinalizado disables the panel that doesn't apply, and
        /// ResetearNivelActual and MenuPrincipal reactivate both.
        /// </summary>
        private GameObject panelGanaste;
        private GameObject panelPerdiste;
        /// <summary>
        /// Found by name in Awake, then hidden and shown together with the two choice buttons by
        /// ApagarBotonesJuego and PrenderBotonesJuego.
        /// </summary>
        private GameObject btnResponder;
        [Range(1, 10)]
        public int timeScaleValue = 1;

        [SerializeField]
        private Text txtNivelActual;
        /// <summary>
        /// SetearNivel shows it at the start of every level except Nivel3, where it is hidden.
        /// </summary>
        public GameObject btnSigueinteNivel;

        [SerializeField]
        private GameObject canvasInicioJuego;

        [SerializeField]
        private Niveles nivelActual;

        /// <summary>
        /// Raised with no arguments once a situation is fully graded. OnEnable subscribes
        /// SiguienteSituacion and OnDisable removes it, so the event only has a handler while the
        /// component is enabled; invoking a delegate with no handler throws.
        /// </summary>
        private delegate void Situaciones();
        private event Situaciones SituacionFinalizada;

        /// <summary>
        /// Five situations per level. This is both the number of rows drawn from each 20-row table
        /// and the limit that SiguienteSituacion compares contadorSituacionActual against before
        /// ending the level.
        /// </summary>
        private const int situacionesCompletadasMaximo = 5;
        private int situacionesCompletadas = 0;

        /// <summary>
        /// Tallies for the current level. Their sum minus one is the star index painted by
        /// CambiarEstrellaActualSegunRespuesta, and situacionesCorrectas alone decides win or loss
        /// in NivelFinalizado.
        /// </summary>
        private int situacionesCorrectas = 0;
        private int situacionesIncorrectas = 0;


        /// <summary>
        /// Checked together with imagenFueMostrada and fuePresionadaAlgunaDeLasRespuestas before
        /// any grading. The reveal coroutine sets it to true when it ends, and SiguienteSituacion
        /// clears it for each new situation.
        /// </summary>
        private bool puedoResponder = false;
        private bool fuePresionadaAlgunaDeLasRespuestas = false;
        private bool heRespondidoLaSituacionActual = false;
        private bool situacionActualFinalizada = false;

        /// <summary>
        /// Reveals allowed per situation. MostrarFruta spends one on each accepted call, and
        /// SiguienteSituacion and the reset methods restore the full count.
        /// </summary>
        private const int numeroDeVecesQueSePuedeMostrarLaImagenMaximos = 2;
        private int numeroDeVecesQueSePuedeMostrarLaImagenRestantes = numeroDeVecesQueSePuedeMostrarLaImagenMaximos;


        [SerializeField]
        private GameObject atentosGameObject;

        [SerializeField]
        private Button btn_ClickMono;

        [SerializeField]
        private int contadorSituacionActual = 1;

        /// <summary>
        /// Star sprites. The neutral one is restored on reset; CambiarEstrellaActualSegunRespuesta
        /// sets the other two through overrideSprite, one star per graded situation, in answer
        /// order.
        /// </summary>
        public Sprite spriteEstrellaNeutra;
        public Sprite spriteEstrellaConseguida;
        public Sprite spriteEstrellaNoConseguida;
        /// <summary>
        /// Indexed 0 to 4 in the order answers are graded, so it needs one Image per situation of a
        /// level.
        /// </summary>
        public Image[] estrellasGFX;


        //CanvasGruposDeFrutasUI
        [SerializeField]
        private Text txtElementosSueltos;

        /// <summary>
        /// Labels filled by MostrarImagenesGruposDeFrutas with the current situation's group and
        /// loose counts, e.g. "Grupos de fruta 3".
        /// </summary>
        [SerializeField]
        private Text txtGrupos;

        /// <summary>
        /// Shows the referent amount and fruit name, e.g. "10 manzanas", and is set in the same
        /// step as imagenReferente.
        /// </summary>
        [SerializeField]
        private Text txtReferenteFrutas;

        /// <summary>
        /// CambiarSpriteReferente sets its overrideSprite from sprPlatanos, sprManzanas or
        /// sprFrutillas.
        /// </summary>
        [SerializeField]
        private Image imagenReferente;

        /// <summary>
        /// Set only when the reveal coroutine finishes and cleared when SiguienteSituacion sets up
        /// a new situation. All three graders require it to be true.
        /// </summary>
        private bool imagenFueMostrada = false;
        // The group picture last loaded from disk, freed when the next one replaces it.
        private Sprite spriteGruposElementos;

        //ResultadoGameObjects
        [Space]
        [SerializeField]
        private GameObject placeholderTextoNo;

        /// <summary>
        /// Result graphics. MostrarResultado shows placeholderTextoYes with the confetti for a
        /// correct answer and imagenIntentaloDeNuevo for a wrong one. ApagarResultado hides all
        /// four.
        /// </summary>
        [SerializeField]
        private GameObject placeholderTextoYes;

        [SerializeField]
        private GameObject imagenCelebracionConfetti;

        [SerializeField]
        private GameObject imagenIntentaloDeNuevo;

        /// <summary>
        /// Animator on the object named Canvas_Pista, found in Awake. MostrarPistaSegunNivel sets
        /// one trigger per level on it.
        /// </summary>
        private Animator animCanvasPista;

        //Textos botones Nivel 2 Y 3
        [Header("Textos Botones Nivel 2 y Nivel 3")]
        [SerializeField]
        private Text txtEntreAYB;
        /// <summary>
        /// Interval labels for levels 2 and 3, e.g. "Entre 15 y 20", written by
        /// SetearSituacionNivel2 and SetearSituacionNivel3 from the two interval pairs of the
        /// current pick.
        /// </summary>
        [SerializeField]
        private Text txtEntreCYD;


        //Nivel 1
        private List<OBRATOR_MAS1_SituacionesNivel1> preguntasNivel1 = new List<OBRATOR_MAS1_SituacionesNivel1>();

        //BotonesRespuesta
        [Header("Botones Respuesta")]
        [SerializeField]
        private Image imageMasDe;

        /// <summary>
        /// The two choice buttons for every level. Level 1 labels them with more-than and less-than
        /// text, and levels 2 and 3 label them with the two intervals. Each needs a child at index
        /// 0, whose scale the Setear methods also reset.
        /// </summary>
        [SerializeField]
        private Image imageMenosDe;
        /// <summary>
        /// Put back on both choice buttons whenever a situation is set up.
        /// </summary>
        [SerializeField]
        private Sprite spriteBtnNoElegido;
        //TextBotonesRespuestaNivel1
        [Space]
        [SerializeField]
        private Text txtMasDe;

        /// <summary>
        /// Level 1 labels, e.g. "Más de 20 frutas" and "Menos de 20 frutas" for a pick whose
        /// alternativaRespuesta is 20.
        /// </summary>
        [SerializeField]
        private Text txtMenosDe;

        // Información Necesaria para Responder Situaciones
        [Space]
        private bool masDeRespuesta = true; //Esto es el True false del + Menos


        //  Imagenes
        //[ARRAY] IMAGEN GRUPOS FRUTAS
        [Header("Imágenes Referente")]
        [SerializeField]
        private Sprite[] sprPlatanos;
        /// <summary>
        /// Each referent array is read at index 0, 1 and 2 for referents 2, 5 and 10, so it needs
        /// at least three sprites in that order.
        /// </summary>
        [SerializeField]
        private Sprite[] sprManzanas;
        [SerializeField]
        private Sprite[] sprFrutillas;

        //REFERENTE 10 
        [Space]
        [SerializeField]
        private Sprite platanos10;
        [SerializeField]
        private Sprite manzanas10;
        [SerializeField]
        private Sprite frutillas10;

        //Nivel 2
        private List<OBRATOR_MAS1_SituacionesNivel2> preguntasNivel2 = new List<OBRATOR_MAS1_SituacionesNivel2>();

        //Nivel 3
        private List<OBRATOR_MAS1_SituacionesNivel3> preguntasNivel3 = new List<OBRATOR_MAS1_SituacionesNivel3>();

        /// <summary>
        /// Set back to true by SetearSituacionNivel3, and to false only after a correct first part.
        /// Nivel3Responder routes each submit according to it.
        /// </summary>
        [SerializeField]
        private bool respondiendoParte1 = true; // si está respondiendo el nivel 3 parte 1 o 2, el juego tiene dos partes (debido al pensar y repensar de la dificultad) Esto determina si está de momento en la parte 1 o 2 (ingreso de los datos)
        /// <summary>
        /// Number typed for the second part of level 3. It is zeroed when that part opens, set by
        /// SetearRespuestaNivel3Parte2, and graded inclusively against the correct interval.
        /// </summary>
        [SerializeField]
        private int respuestaIngresadaNivel3Parte2 = 0;

        /// <summary>
        /// Container for the number input. It is shown only while a level 3 situation is in its
        /// second part.
        /// </summary>
        [Header("Parte 2 Nivel 3")]
        [SerializeField]
        private GameObject contendorInputRespuestaNivel3Parte2;
        /// <summary>
        /// Its text is cleared when the second part opens and parsed by
        /// SetearRespuestaNivel3Parte2.
        /// </summary>
        [SerializeField]
        private InputField inputRespuestaNivel3PArte2;


        /// <summary>
        /// Twenty level 1 rows. In every row, respuestaCorrectaMasDeAlternativaRespuesta agrees
        /// with groups × 10 + loose compared with alternativaRespuesta. E.g. row 1 gives 2 × 10 + 2
        /// = 22, more than 20, so true; row 2 gives 27, less than 30, so false. sitNumero also
        /// names the PNG that gets loaded, so it must match the files on disk.
        /// </summary>
        private List<OBRATOR_MAS1_SituacionesNivel1> situacionesNivel1 = new List<OBRATOR_MAS1_SituacionesNivel1>() {
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 1, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 2, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 2, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 7, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 3, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 4, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 4, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 3, alternativaRespuesta = 40, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 5, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta = 50, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 6, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 9, alternativaRespuesta = 40, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 7, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.platanos, cantidadDeGruposDeDiez = 1, cantidadDeElementosSueltos = 4, alternativaRespuesta = 10, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 8, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 1, cantidadDeElementosSueltos = 5, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 9, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 1, cantidadDeElementosSueltos = 6, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 10, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 5, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 11, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 6, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 12, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 7, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 13, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 2, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 14, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.manzanas, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 6, alternativaRespuesta = 50, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 15, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 4, alternativaRespuesta = 40, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 16, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 4, alternativaRespuesta = 20, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 17, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 2, cantidadDeElementosSueltos = 3, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 18, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 6, alternativaRespuesta = 30, respuestaCorrectaMasDeAlternativaRespuesta = true },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 19, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 3, cantidadDeElementosSueltos = 5, alternativaRespuesta = 40, respuestaCorrectaMasDeAlternativaRespuesta = false },
            new OBRATOR_MAS1_SituacionesNivel1() { sitNumero = 20, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel1.Frutas.frutillas, cantidadDeGruposDeDiez = 4, cantidadDeElementosSueltos = 5, alternativaRespuesta = 50, respuestaCorrectaMasDeAlternativaRespuesta = false }
        };
        /// <summary>
        /// Twenty level 2 rows with two intervals each. In every row, alternativaCorrectaEsLaUno is
        /// true exactly when numeroReferente × cantidadDeGrupos + cantidadDeElementosSueltos lies
        /// in the first interval. E.g. row 9 gives 5 × 3 + 2 = 17, inside 15 to 20, so true; row 8
        /// gives 21, inside the second interval 20 to 25, so false.
        /// </summary>
        private List<OBRATOR_MAS1_SituacionesNivel2> situacionesNivel2 = new List<OBRATOR_MAS1_SituacionesNivel2>() {
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 1, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 1, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 2, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 3, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 4, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 1, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 5, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 6, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 7, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 8, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = false },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 9, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 2, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 10, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = false },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 11, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 4, alternativaRespuesta11 = 10, alternativaRespuesta12 = 15, alternativaRespuesta21 = 15, alternativaRespuesta22 = 20, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 12, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 2, alternativaRespuesta11 = 5, alternativaRespuesta12 = 10, alternativaRespuesta21 = 10, alternativaRespuesta22 = 15, alternativaCorrectaEsLaUno = false },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 13, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 4, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 14, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 4, alternativaRespuesta11 = 15, alternativaRespuesta12 = 20, alternativaRespuesta21 = 20, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = false },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 15, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 20, alternativaRespuesta12 = 25, alternativaRespuesta21 = 25, alternativaRespuesta22 = 30, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 16, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.platanos, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 8, alternativaRespuesta11 = 25, alternativaRespuesta12 = 30, alternativaRespuesta21 = 30, alternativaRespuesta22 = 35, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 17, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 4, alternativaRespuesta11 = 30, alternativaRespuesta12 = 35, alternativaRespuesta21 = 35, alternativaRespuesta22 = 40, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 18, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.manzanas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 9, alternativaRespuesta11 = 35, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 45, alternativaCorrectaEsLaUno = true },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 19, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 35, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 45, alternativaCorrectaEsLaUno = false },
            new OBRATOR_MAS1_SituacionesNivel2() { sitNumero = 20, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel2.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 7, alternativaRespuesta11 = 40, alternativaRespuesta12 = 45, alternativaRespuesta21 = 45, alternativaRespuesta22 = 50, alternativaCorrectaEsLaUno = false }
        };
        /// <summary>
        /// Same layout as level 2, plus two fields that hold 1 and 5 in every row. Here too
        /// alternativaCorrectaEsLaUno follows the total. E.g. row 18 gives 10 × 2 + 8 = 28, inside
        /// 20 to 30, so true; row 8 gives 5 × 6 = 30, inside the second interval 25 to 35, so
        /// false.
        /// </summary>
        private List<OBRATOR_MAS1_SituacionesNivel3> situacionesNivel3 = new List<OBRATOR_MAS1_SituacionesNivel3>() {
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 1, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 1, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 2, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 3, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 4, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 1, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 5, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 6, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 7, numeroReferente = 2, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 1, alternativaRespuesta12 = 5, alternativaRespuesta21 = 5, alternativaRespuesta22 = 10, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 8, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 6, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 15, alternativaRespuesta12 = 25, alternativaRespuesta21 = 25, alternativaRespuesta22 = 35, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 9, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 8, cantidadDeElementosSueltos = 0, alternativaRespuesta11 = 25, alternativaRespuesta12 = 35, alternativaRespuesta21 = 35, alternativaRespuesta22 = 45, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 10, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 8, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 30, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 50, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 11, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 6, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 20, alternativaRespuesta12 = 30, alternativaRespuesta21 = 30, alternativaRespuesta22 = 40, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 12, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 5, alternativaRespuesta12 = 15, alternativaRespuesta21 = 15, alternativaRespuesta22 = 25, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 13, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 5, cantidadDeElementosSueltos = 2, alternativaRespuesta11 = 15, alternativaRespuesta12 = 25, alternativaRespuesta21 = 25, alternativaRespuesta22 = 30, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 14, numeroReferente = 5, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 7, cantidadDeElementosSueltos = 3, alternativaRespuesta11 = 20, alternativaRespuesta12 = 30, alternativaRespuesta21 = 30, alternativaRespuesta22 = 40, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 15, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 2, alternativaRespuesta11 = 25, alternativaRespuesta12 = 35, alternativaRespuesta21 = 35, alternativaRespuesta22 = 45, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 16, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.platanos, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 5, alternativaRespuesta11 = 30, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 50, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 17, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 4, cantidadDeElementosSueltos = 7, alternativaRespuesta11 = 35, alternativaRespuesta12 = 45, alternativaRespuesta21 = 45, alternativaRespuesta22 = 55, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 18, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.manzanas, cantidadDeGrupos = 2, cantidadDeElementosSueltos = 8, alternativaRespuesta11 = 20, alternativaRespuesta12 = 30, alternativaRespuesta21 = 30, alternativaRespuesta22 = 40, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 19, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 5, alternativaRespuesta11 = 30, alternativaRespuesta12 = 40, alternativaRespuesta21 = 40, alternativaRespuesta22 = 50, alternativaCorrectaEsLaUno = true, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 },
            new OBRATOR_MAS1_SituacionesNivel3() { sitNumero = 20, numeroReferente = 10, frutas = OBRATOR_MAS1_SituacionesNivel3.Frutas.frutillas, cantidadDeGrupos = 3, cantidadDeElementosSueltos = 1, alternativaRespuesta11 = 15, alternativaRespuesta12 = 25, alternativaRespuesta21 = 25, alternativaRespuesta22 = 35, alternativaCorrectaEsLaUno = false, intervaloRespuesta2Correcta11 = 1, intervaloRespuesta2Correcta12 = 5 }
        };

        #endregion

        #region SETEO AL COMIENZO DEL NIVEL

        //Comun a todos los Niveles
        private void OnEnable() {
            // Subscribing here and unsubscribing in OnDisable keeps the two balanced, so repeated
            // enable and disable cycles never leave SiguienteSituacion attached twice.
            SituacionFinalizada += SiguienteSituacion;
        }

        private void OnDisable() {
            SituacionFinalizada -= SiguienteSituacion;
        }

        /// <summary>
        /// Resolves scene references once, before Start. canvasFinJuego must already be assigned in
        /// the Inspector, because its children are read here.
        /// </summary>
        private void Awake() {
            // Lookups by exact object name. GameObject.Find only returns active objects, so these
            // must be active when Awake runs.
            btnResponder = GameObject.Find("btn_ResponderSituacionActual");


            ManagerGestor = GameObject.Find("ManagerGestor");
            AppPath = Application.dataPath;

            // Without ManagerGestor, or with any platform string other than MAC_OSX, AppPath stays
            // Application.dataPath. On MAC_OSX a level 1 picture is read from
            // dataPath/Resources/Data/Resources/OBRATOR_MAS1/N1_S<sitNumero>.png.
            if (ManagerGestor) {
                switch (ManagerGestor.GetComponent<GestorManagerController>().Plataforma) {
                    case "WINDOWS":
                        break;            
                    case "MAC_OSX":
                        AppPath = Application.dataPath + "/Resources/Data";
                        break;
                }
            }

            animMono = GameObject.Find("mono_con_bocas_bocaController").GetComponent<Animator>();
            // This error is logged when the found object carries no Animator.
            if (animMono == null) {
                Debug.LogError("Animator del mono NO encontrado");
            }

            animMono2 = GameObject.Find("mono_2").GetComponent<Animator>();
            if (animMono2 == null) {
                Debug.LogError("Animator del mono2 No Encontrado");
            }

            panelGanaste = canvasFinJuego.transform.GetChild(0).gameObject;
            panelPerdiste = canvasFinJuego.transform.GetChild(1).gameObject;

            animCanvasPista = GameObject.Find("Canvas_Pista").GetComponent<Animator>();
        }

        private void Start() {
            // Hidden at start; only NivelFinalizado shows it again.
            canvasFinJuego.SetActive(false);
        }

        private void Update() {
            if (Input.GetKeyDown(KeyCode.A)) {

            }
        }

        /// <summary>
        /// Starts a level by number. It writes the label, resets counters and stars, casts the
        /// number to Niveles and initialises; e.g. 2 shows "Nivel 2" and runs InicializarNivel2.
        /// The reset must come before SetearNivel, because initialisation expects
        /// contadorSituacionActual to be 0.
        /// </summary>
        public void SetearNivelActual(int nivel) {
            txtNivelActual.text = "Nivel " + nivel.ToString();
            ResetearNivelActual();
            nivelActual = (Niveles)nivel;
            SetearNivel();
        }

        /// <summary>
        /// Restarts the current level with a fresh random draw of five rows by passing the level's
        /// enum value back through SetearNivelActual.
        /// </summary>
        public void ReiniciarNivelActual() {
            SetearNivelActual((int)nivelActual);
        }

        public void ResetearNivelActual() {
            ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
            // Set to 0 so that the first Generar call sets up index 0 and leaves the counter at 1.
            contadorSituacionActual = 0;


            // Both end panels are reactivated because NivelFinalizado only ever disables one. If
            // the wrong one stayed off, the next level's end canvas would show neither panel.
            panelPerdiste.SetActive(true);
            panelGanaste.SetActive(true);


            canvasFinJuego.SetActive(false);

            situacionesCorrectas = 0;
            situacionesIncorrectas = 0;
            situacionesCompletadas = 0;

            // Every star goes back to white with the neutral sprite before the new level's answers
            // are painted.
            foreach (Image imagen in estrellasGFX) {
                imagen.color = Color.white;
                imagen.overrideSprite = spriteEstrellaNeutra;
            }


        }

        /// <summary>
        /// Returns to the start screen. It resets counters and panels as ResetearNivelActual does,
        /// but sets the level to EnEsperaDeSetearNivel and leaves the stars as they are until
        /// SetearNivelActual resets them.
        /// </summary>
        public void MenuPrincipal() {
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
        /// Advances one level and restarts it. The default branch, reached from
        /// EnEsperaDeSetearNivel or Sistematizacion, only logs and leaves the level unchanged.
        /// ResetearNivelActual runs twice, here and again inside SetearNivelActual, with the same
        /// end state.
        /// </summary>
        public void SiguienteNivel() {
            switch (nivelActual) {
                case Niveles.Nivel1:
                    nivelActual = Niveles.Nivel2;
                    break;
                case Niveles.Nivel2:
                    nivelActual = Niveles.Nivel3;
                    break;
                case Niveles.Nivel3:
                    nivelActual = Niveles.Sistematizacion;
                    break;
                default:
                    Debug.LogError("ERROR AL SETEAR SIGUIENTE NIVEL");
                    break;
            }

            ResetearNivelActual();
            ReiniciarNivelActual();
        }

        /// <summary>
        /// Shows the next-level button except for Nivel3, runs that level's initialisation, then
        /// hides the start canvas through ComenzarNivel. ComenzarNivel also runs when the switch
        /// only logs, e.g. for Sistematizacion.
        /// </summary>
        private void SetearNivel() {
            btnSigueinteNivel.SetActive(true);
            switch (nivelActual) {
                case Niveles.EnEsperaDeSetearNivel:
                    Debug.LogError("NO SE HA SETEADO UN NIVEL");
                    break;
                case Niveles.Nivel1:
                    InicializarNivel1();
                    break;
                case Niveles.Nivel2:
                    InicializarNivel2();
                    break;
                case Niveles.Nivel3:
                    btnSigueinteNivel.SetActive(false);
                    InicializarNivel3();
                    break;
                default:
                    Debug.LogError("No SE hA PODIDO INICIALIZAR EL NIVEL, NIVEL NO ENCONTRADO");
                    break;
            }
            ComenzarNivel();

        }

        #endregion

        #region RESPONDER SITUACIONES

        private void ComenzarNivel() {

            canvasInicioJuego.SetActive(false);
        }

        /// <summary>
        /// Submit handler. It does nothing unless grading is open, the picture has been revealed
        /// and an alternative was pressed. It then grades by level, and for levels 1 and 2 raises
        /// SituacionFinalizada to move on. Level 3 raises that event itself, only once a situation
        /// is settled, because a correct first part keeps the same situation open for the typed
        /// number.
        /// </summary>
        public void ResponderSegunNivelActual() {
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas) {
                switch (nivelActual) {
                    case Niveles.EnEsperaDeSetearNivel:
                        Debug.Log("No se ha Seteado algún nivel");
                        break;
                    case Niveles.Nivel1:
                        Debug.Log("intento Responder");
                        Nivel1Responder();
                        Debug.Log("respondi");
                        break;
                    case Niveles.Nivel2:
                        Debug.Log("intento Responder");
                        Nivel2Responder();
                        Debug.Log("respondi");
                        break;
                    case Niveles.Nivel3:
                        Debug.Log("intento Responder");
                        Nivel3Responder();
                        Debug.Log("respondi");
                        break;
                    default:
                        Debug.LogError("No hay un nivel actual siendo Utilizado");
                        break;
                }
                // Must run after the grader, which reads index contadorSituacionActual - 1.
                // SiguienteSituacion then moves the counter on to the next situation.
                if (nivelActual == Niveles.Nivel1 || nivelActual == Niveles.Nivel2) {
                SituacionFinalizada();
                }
            }
        }
        #endregion

        #region IMAGENES

        /// <summary>
        /// Starts a reveal with the current level's duration if reveals remain, then spends one.
        /// With two allowed, a third call in the same situation only logs. The count is spent even
        /// when the level switch only logs an error.
        /// </summary>
        public void MostrarFruta(GameObject imagenFruta) {
            if (numeroDeVecesQueSePuedeMostrarLaImagenRestantes > 0) {
                switch (nivelActual) {
                    case Niveles.EnEsperaDeSetearNivel:
                        Debug.LogError("NO HAY NIVEL SETEADO");
                        break;
                    case Niveles.Nivel1:
                        StartCoroutine(MostarFrutas(imagenFruta, tiempoQueDuraraLaFrutaMostradaNivel1));
                        break;
                    case Niveles.Nivel2:
                        StartCoroutine(MostarFrutas(imagenFruta, tiempoQueDuraraLaFrutaMostradaNivel2));
                        break;
                    case Niveles.Nivel3:
                        StartCoroutine(MostarFrutas(imagenFruta, tiempoQueDuraraLaFrutaMostradaNivel3));
                        break;
                    default:
                        Debug.LogError("ERROR DESCONOCIDO");
                        break;
                }
                // Spent as soon as the coroutine is started, not when it finishes.
                RestarNumeroDeVecesQueSePuedeMostrarLaImagenRestante();
            } else {
                Debug.Log("No se puede volveer a mostar la imagen en esta situacion (numero de muestras agotadas)");
            }
        }

        private void MostartImagen(GameObject imagenFruta) {
            imagenFruta.SetActive(true);
        }

        private void EsconderImagen(GameObject imagenFruta) {
            imagenFruta.SetActive(false);
        }

        private void ResetearNumeroDeVecesQuePuedoMostrarLaImagen() {
            numeroDeVecesQueSePuedeMostrarLaImagenRestantes = numeroDeVecesQueSePuedeMostrarLaImagenMaximos;
        }

        /// <summary>
        /// Floors at zero: when no reveals remain, it logs instead of going negative.
        /// </summary>
        public void RestarNumeroDeVecesQueSePuedeMostrarLaImagenRestante() {
            if (numeroDeVecesQueSePuedeMostrarLaImagenRestantes > 0) {
                numeroDeVecesQueSePuedeMostrarLaImagenRestantes--;
            } else {
                Debug.Log("NO QUEDAN INTENTOS RESTANTES PARA ESTA SITUACIÓN!");
            }
        }

        /// <summary>
        /// Hides the submit button and both choice buttons. Every situation is set up with them
        /// hidden, and the reveal coroutine shows them again when it ends.
        /// </summary>
        private void ApagarBotonesJuego() {

            btnResponder.SetActive(false);
            imageMasDe.gameObject.SetActive(false);
            imageMenosDe.gameObject.SetActive(false);
        }

        private void PrenderBotonesJuego() {
            btnResponder.SetActive(true);
            imageMasDe.gameObject.SetActive(true);
            imageMenosDe.gameObject.SetActive(true);
        }

        /// <summary>
        /// Reveal timeline, e.g. level 1 with time 6: one second with atentosGameObject, the
        /// mostrar trigger, three seconds more, then the picture shows for 6 s (4 s, the salir
        /// trigger on animMono2, then 2 s). The picture is then hidden with esconder, and 0.3 s
        /// later the buttons return, 10.3 s in all. Level 3, with time 2, sends no triggers to
        /// animMono2 and waits 0 s before the final 2 s.
        /// </summary>
        IEnumerator MostarFrutas(GameObject imagenFruta, float time) {

            // Locks the button and clears the old result graphics and choice buttons before the
            // countdown, so they stay off while the picture is shown.
            BloquearDesbloquearInteractuarConMono(btn_ClickMono, false);
            ApagarResultado();
            ApagarBotonesJuego();

            atentosGameObject.SetActive(true);
            yield return new WaitForSeconds(1f);
            SetTriggerAnimatorMono("mostrar");
            yield return new WaitForSeconds(3f);
            // The entrar and salir triggers for animMono2 are sent in levels 1 and 2 only.
            if( nivelActual != Niveles.Nivel3) {
                SetTriggerAnimatorMono2("entrar");
            }
            atentosGameObject.SetActive(false);
            MostartImagen(imagenFruta);

            // time - 2 here plus the 2 s below keeps the picture up for exactly time seconds in
            // total.
            yield return new WaitForSeconds(time - 2f);
            if( nivelActual != Niveles.Nivel3) {
                SetTriggerAnimatorMono2("salir");
            }
            yield return new WaitForSeconds(2f);
            EsconderImagen(imagenFruta);
            SetTriggerAnimatorMono("esconder");
            BloquearDesbloquearInteractuarConMono(btn_ClickMono, true);
            // From here the picture counts as shown and grading is open, although the buttons only
            // reappear after the extra 0.3 s.
            ImagenFueMostrada();
            puedoResponder = true;
            yield return new WaitForSeconds(.3f);
            PrenderBotonesJuego();
        }

        private void SetTriggerAnimatorMono(string triggerName) {

            animMono.SetTrigger(triggerName);

        }
        /// <summary>
        /// Accepts only entrar and salir, the two triggers the reveal sends. Any other name logs an
        /// error without touching the Animator.
        /// </summary>
        private void SetTriggerAnimatorMono2(string triggerName) {

            switch (triggerName) {
                case "entrar":
                    animMono2.SetTrigger("entrar");
                    break;
                case "salir":
                    animMono2.SetTrigger("salir");
                    break;

                default:
                    Debug.LogError("ERROR AL SETEAR TRIGGER DEL MONO 2");
                    break;
            }

        }

        private void BloquearDesbloquearInteractuarConMono(Button btn, bool activarInteractuable) {
            btn.interactable = activarInteractuable;
        }
        #endregion

        #region COMENZAR JUEGO
        public void ReiniciarNivel() {

        }

        void ReiniciarVariables() {

        }
        #endregion

        #region METODOS COMUNES

        /// <summary>
        /// Handler of SituacionFinalizada. Trace: once the fifth situation has been set up the
        /// counter is 5, so after it is graded the check 5 &lt; 5 fails and the level ends. For
        /// earlier counters, the next situation is set up and the reveal count and grading flags
        /// are reset, so the new picture must be shown before answering.
        /// </summary>
        private void SiguienteSituacion() {
            // Cleared first, on both paths, so a choice made in the finished situation doesn't
            // count as pressed for the next one.
            fuePresionadaAlgunaDeLasRespuestas = false;
            if (contadorSituacionActual < situacionesCompletadasMaximo) {
                switch (nivelActual) {
                    case Niveles.Nivel1:
                        GenerarSituacionNivel1();
                        break;
                    case Niveles.Nivel2:
                        GenerarSituacionNivel2();
                        break;
                    case Niveles.Nivel3:
                        GenerarSituacionNivel3();
                        break;
                    default:
                        break;
                }
                // Reset only when a new situation is set up; after the last situation these values
                // are left as they were.
                ResetearNumeroDeVecesQuePuedoMostrarLaImagen();
                puedoResponder = false;
                imagenFueMostrada = false;
            } else {
                //FIN DEL JUEGO
                NivelFinalizado();
                Debug.Log("NIVEL FINALIZADO, MOSTRAR PANEL FIN DE PANTALLA");
            }
        }

        /// <summary>
        /// Derives the star index from the tallies, so the caller must increment
        /// situacionesCorrectas or situacionesIncorrectas first. E.g. after answers correct, wrong,
        /// correct, the third call gets 2 + 1 - 1 = 2.
        /// </summary>
        private void CambiarEstrellaActualSegunRespuesta(bool respuestaCorrecta) {
            int situacionActual = situacionesCorrectas + situacionesIncorrectas - 1;
            Debug.LogWarning("situacion: " + situacionActual.ToString());

            if (estrellasGFX.Length >= situacionActual) {
                if (respuestaCorrecta) {
                    Debug.Log("IntentandoSetearEstrella");
                    estrellasGFX[situacionActual].overrideSprite = spriteEstrellaConseguida;
                } else {
                    Debug.LogError("Estrella No Conseguida");
                    estrellasGFX[situacionActual].overrideSprite = spriteEstrellaNoConseguida;
                }
            } else {
                Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");
            }

        }

        /// <summary>
        /// Loads a PNG through UnityWebRequestTexture and wraps it in a sprite pivoted at the
        /// bottom-left corner. The sprite goes on the object named
        /// Imagen_GruposDePlatanos_ElementosPlatanos, which is looked up on every load. On a
        /// network or HTTP error it only logs, and the old picture stays. The using block disposes
        /// the request after either outcome.
        /// </summary>
        IEnumerator RutinaCargarImagenGruposElementos(string url) {
            using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(url)) {
                yield return uwr.SendWebRequest();

                if (uwr.isNetworkError || uwr.isHttpError) {
                    Debug.LogError(uwr.error);
                } else {

                    var texture = DownloadHandlerTexture.GetContent(uwr);
                    // The rect spans the whole texture, so the sprite has the image's full pixel
                    // size.
                    var sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0f, 0f));
                    GameObject objetoAModificar = GameObject.Find("Imagen_GruposDePlatanos_ElementosPlatanos");
                    // Assigned before the previous sprite is destroyed below, so the Image is
                    // never left pointing at a destroyed sprite.
                    objetoAModificar.GetComponent<Image>().overrideSprite = sprite;
                    // The previous situation's picture is no longer shown: free its sprite and texture.
                    if (spriteGruposElementos != null) {
                        Destroy(spriteGruposElementos.texture);
                        Destroy(spriteGruposElementos);
                    }
                    spriteGruposElementos = sprite;
                }

            }
        }

        private void CargarImagenGruposElementos(int nivel, int indexSituacion) {
            string url = "file://" + AppPath + "/Resources/OBRATOR_MAS1";
            switch (nivel) {
                case 1:
                    url = url + "/N1_S" + preguntasNivel1[indexSituacion].sitNumero.ToString();
                    break;
                case 2:
                    url = url + "/N2_S" + preguntasNivel2[indexSituacion].sitNumero.ToString();
                    break;
                case 3:
                    url = url + "/N3_S" + preguntasNivel3[indexSituacion].sitNumero.ToString();
                    break;
                default:
                    Debug.LogError("ERROR AL SETEAR LA IMAGEN DE GRUPOS ELEMENTOS");
                    break;
            }
            url = url + ".png";
            Debug.Log(url);
            // Runs as a coroutine, so the picture arrives after the texts and referent sprite of
            // the new situation have already been set.
            StartCoroutine(RutinaCargarImagenGruposElementos(url));
        }

        /// <summary>
        /// Fills the situation panel for the pick at indexSituacion. The first switch starts the
        /// picture load and writes the counts. The second maps the fruit to code 0, 1 or 2 for
        /// CambiarSpriteReferente and writes the referent label. E.g. level 1 row 12 (3 groups, 7
        /// loose, referent 10, manzanas) gives "Grupos de fruta 3", "Elementos sueltos 7",
        /// sprManzanas[2] and "10 manzanas".
        /// </summary>
        private void MostrarImagenesGruposDeFrutas(int indexSituacion) {
            switch (nivelActual) {
                case Niveles.Nivel1:
                    CargarImagenGruposElementos(1, indexSituacion);
                    txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel1[indexSituacion].cantidadDeElementosSueltos.ToString();
                    txtGrupos.text = "Grupos de fruta " + preguntasNivel1[indexSituacion].cantidadDeGruposDeDiez.ToString();
                    break;
                case Niveles.Nivel2:
                    CargarImagenGruposElementos(2, indexSituacion);
                    txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel2[indexSituacion].cantidadDeElementosSueltos.ToString();
                    txtGrupos.text = "Grupos de fruta " + preguntasNivel2[indexSituacion].cantidadDeGrupos.ToString();
                    break;
                case Niveles.Nivel3:
                    CargarImagenGruposElementos(3, indexSituacion);
                    txtElementosSueltos.text = "Elementos sueltos " + preguntasNivel3[indexSituacion].cantidadDeElementosSueltos.ToString();
                    txtGrupos.text = "Grupos de fruta " + preguntasNivel3[indexSituacion].cantidadDeGrupos.ToString();
                    break;
                case Niveles.EnEsperaDeSetearNivel:
                    break;
                default:
                    break;
            }
            // EnEsperaDeSetearNivel and Sistematizacion pass through both switches without
            // changing anything.
            switch (nivelActual) {
                case Niveles.Nivel1:
                    switch (preguntasNivel1[indexSituacion].frutas) {
                        case OBRATOR_MAS1_SituacionesNivel1.Frutas.platanos:
                            CambiarSpriteReferente(0, preguntasNivel1[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente.ToString() + " plátanos";
                            break;
                        case OBRATOR_MAS1_SituacionesNivel1.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel1[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente.ToString() + " manzanas";
                            break;
                        case OBRATOR_MAS1_SituacionesNivel1.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel1[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel1[indexSituacion].numeroReferente.ToString() + " frutillas";
                            break;
                        default:
                            Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL");
                            break;
                    }
                    break;
                case Niveles.Nivel2:
                    switch (preguntasNivel2[indexSituacion].frutas) {
                        case OBRATOR_MAS1_SituacionesNivel2.Frutas.platanos:
                            CambiarSpriteReferente(0, preguntasNivel2[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente.ToString() + " plátanos";
                            break;
                        case OBRATOR_MAS1_SituacionesNivel2.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel2[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente.ToString() + " manzanas";
                            break;
                        case OBRATOR_MAS1_SituacionesNivel2.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel2[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel2[indexSituacion].numeroReferente.ToString() + " frutillas";
                            break;
                        default:
                            Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL");
                            break;
                    }
                    break;
                case Niveles.Nivel3:
                    switch (preguntasNivel3[indexSituacion].frutas) {
                        case OBRATOR_MAS1_SituacionesNivel3.Frutas.platanos:
                            CambiarSpriteReferente(0, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente.ToString() + " plátanos";
                            break;
                        case OBRATOR_MAS1_SituacionesNivel3.Frutas.manzanas:
                            CambiarSpriteReferente(1, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente.ToString() + " manzanas";
                            break;
                        case OBRATOR_MAS1_SituacionesNivel3.Frutas.frutillas:
                            CambiarSpriteReferente(2, preguntasNivel3[indexSituacion].numeroReferente);
                            txtReferenteFrutas.text = preguntasNivel3[indexSituacion].numeroReferente.ToString() + " frutillas";
                            break;
                        default:
                            Debug.LogError("ERROR AL CAMBIAR LA IMAGEN DE LA FRUTA ACTUAL");
                            break;
                    }
                    break;
                case Niveles.EnEsperaDeSetearNivel:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// numeroReferente is the referent amount (2, 5 or 10), not an array index. Any other amount
        /// leaves the previous sprite in place and logs an error.
        /// </summary>
        private void CambiarSpriteReferente(int fruta, int numeroReferente) {
            // Fruit codes 0, 1 and 2 match the order MostrarImagenesGruposDeFrutas uses for
            // plátanos, manzanas and frutillas. Any other code logs an error and leaves the sprite
            // as it was.
            switch (fruta) {
                case 0: //Platanos
                    switch (numeroReferente) {
                        case 2:
                            imagenReferente.overrideSprite = sprPlatanos[0];
                            break;
                        case 5:
                            imagenReferente.overrideSprite = sprPlatanos[1];
                            break;
                        case 10:
                            imagenReferente.overrideSprite = sprPlatanos[2];
                            break;
                        default:
                            Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR");
                            break;
                    }
                break;
                case 1: //Manzanas
                    switch (numeroReferente) {
                        case 2:
                            imagenReferente.overrideSprite = sprManzanas[0];
                            break;
                        case 5:
                            imagenReferente.overrideSprite = sprManzanas[1];
                            break;
                        case 10:
                            imagenReferente.overrideSprite = sprManzanas[2];
                            break;
                        default:
                            Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR");
                            break;
                    }
                break;
                case 2: //Frutillas
                    switch (numeroReferente) {
                        case 2:
                            imagenReferente.overrideSprite = sprFrutillas[0];
                            break;
                        case 5:
                            imagenReferente.overrideSprite = sprFrutillas[1];
                            break;
                        case 10:
                            imagenReferente.overrideSprite = sprFrutillas[2];
                            break;
                        default:
                            Debug.LogError("ERROR AL SETEAR EL REFERENTE DE LA IMAGEN A CAMBIAR");
                            break;
                    }
                    break;
                default:
                    Debug.LogError("ERROR AL CAMBIAR EL SPRITE DE REFERENTE");
                break;
            }
        }

        private void ImagenFueMostrada() {
            imagenFueMostrada = true;
        }

        #endregion

        #region RESULTADO DE LA RESPUESTA

        /// <summary>
        /// Only turns graphics on. ApagarResultado hides them again, either 2.5 s later from
        /// MostrarGFXResultadoRespuesta or at the start of the next reveal.
        /// </summary>
        private void MostrarResultado(bool respuestaCorrecta) {
            if (respuestaCorrecta) {
                placeholderTextoYes.SetActive(true);
                imagenCelebracionConfetti.SetActive(true);
            } else {
                imagenIntentaloDeNuevo.SetActive(true);
            }
        }

        private void ApagarResultado() {
            placeholderTextoYes.SetActive(false);
            placeholderTextoNo.SetActive(false);
            imagenCelebracionConfetti.SetActive(false);
            imagenIntentaloDeNuevo.SetActive(false);
        }

        /// <summary>
        /// Shows the end canvas with one of its two panels. Three or more correct out of five
        /// disables panelPerdiste: e.g. 3 correct and 2 wrong wins, 2 correct and 3 wrong loses.
        /// Both panels must be active on entry, which ResetearNivelActual and MenuPrincipal ensure.
        /// The submit and choice buttons are hidden as well.
        /// </summary>
        private void NivelFinalizado() {
            canvasFinJuego.SetActive(true);

            if (situacionesCorrectas >= 3) {
                panelPerdiste.SetActive(false);
            } else {
                panelGanaste.SetActive(false);
            }

            ApagarBotonesJuego();
        }

        /// <summary>
        /// Each playable level has its own trigger on the Canvas_Pista Animator; any other level
        /// only logs an error.
        /// </summary>
        public void MostrarPistaSegunNivel() {
            switch (nivelActual) {
                case Niveles.Nivel1:
                    animCanvasPista.SetTrigger("mostrarPistaNivel1");
                    break;
                case Niveles.Nivel2:
                    animCanvasPista.SetTrigger("mostrarPistaNivel2");
                    break;
                case Niveles.Nivel3:
                    animCanvasPista.SetTrigger("mostrarPistaNivel3");
                    Debug.Log("Mostrando pista nivel 3");
                    break;

                default:
                    Debug.LogError("ERROR AL MOSTRAR LA PISTA SEGUN NIVEL");
                    break;
            }
        }

        /// <summary>
        /// Shows the result graphics for 2.5 s and then hides them; both branches do the same,
        /// passing the flag through. A reveal started within those 2.5 s hides them earlier through
        /// ApagarResultado.
        /// </summary>
        IEnumerator MostrarGFXResultadoRespuesta(bool respuestaFueCorrecta) {
            if (respuestaFueCorrecta) {
                MostrarResultado(respuestaFueCorrecta);

                yield return new WaitForSeconds(2.5f);
                ApagarResultado();
            } else {
                MostrarResultado(respuestaFueCorrecta);
                yield return new WaitForSeconds(2.5f);
                ApagarResultado();
            }
        }

        #endregion

        #region Nivel 1

        /// <summary>
        /// Order matters: the five rows must be drawn before GenerarSituacionNivel1 reads
        /// preguntasNivel1[0].
        /// </summary>
        private void InicializarNivel1() {
            Debug.Log("INIT NIVEL 1");
            InitSituacionesNivel1();
            GenerarSituacionNivel1();
        }

        private void InitSituacionesNivel1() {
            preguntasNivel1 = ElegirSituacionesNivel1(situacionesNivel1);
        }

        /// <summary>
        /// Sets up the pick at index contadorSituacionActual and then increments the counter, also
        /// after the default branch that only logs. E.g. counter 0 sets up index 0 and leaves 1,
        /// which the grader turns back into index 0 with - 1.
        /// </summary>
        private void GenerarSituacionNivel1() {
            switch (contadorSituacionActual) {
                case 0:
                    SetearSituacionNivel1(0);
                    break;
                case 1:
                    SetearSituacionNivel1(1);
                    break;
                case 2:
                    SetearSituacionNivel1(2);
                    break;
                case 3:
                    SetearSituacionNivel1(3);
                    break;
                case 4:
                    SetearSituacionNivel1(4);
                    break;
                default:
                    Debug.LogError("No se puede generar Situacion");
                    break;
            }
            Debug.Log("CONTADORR: " + contadorSituacionActual.ToString());
            contadorSituacionActual++;
        }

        /// <summary>
        /// Prepares the choice buttons for a level 1 situation but leaves them hidden until a
        /// reveal ends. The labels use alternativaRespuesta, and both buttons and their first
        /// children go back to the plain sprite and unit scale.
        /// </summary>
        private void SetearSituacionNivel1(int indexSituacion) {
            ApagarBotonesJuego();

            txtMasDe.text = "Más de " + preguntasNivel1[indexSituacion].alternativaRespuesta.ToString() + " frutas";
            txtMenosDe.text = "Menos de " + preguntasNivel1[indexSituacion].alternativaRespuesta.ToString() + " frutas";


            imageMasDe.overrideSprite = spriteBtnNoElegido;
            imageMenosDe.overrideSprite = spriteBtnNoElegido;


            RectTransform mayor = imageMasDe.gameObject.GetComponent<RectTransform>();
            RectTransform menor = imageMenosDe.gameObject.GetComponent<RectTransform>();

            mayor.localScale = new Vector2(1, 1);
            menor.localScale = new Vector2(1, 1);

            // GetChild(0) requires each choice button to have at least one child.
            RectTransform mayorHijo = mayor.GetChild(0).GetComponent<RectTransform>();
            RectTransform menorHijo = menor.GetChild(0).GetComponent<RectTransform>();

            mayorHijo.localScale = new Vector2(1, 1);
            menorHijo.localScale = new Vector2(1, 1);

            MostrarImagenesGruposDeFrutas(indexSituacion);
        }

        /// <summary>
        /// Records the pressed alternative; true stands for the first one, and every level's grader
        /// compares it with its row flag. Pressing before the picture is shown can set
        /// puedoResponder early, but grading still waits on imagenFueMostrada, which only the
        /// reveal sets.
        /// </summary>
        public void Nivel1SetearRespuesta(bool masDe) {
            if (!puedoResponder) {
                puedoResponder = true;
                fuePresionadaAlgunaDeLasRespuestas = true;
            } else if (puedoResponder && imagenFueMostrada) {
                fuePresionadaAlgunaDeLasRespuestas = true;
            }
            masDeRespuesta = masDe;
        }

        /// <summary>
        /// Compares the pick's flag with the stored choice. E.g. row 1 (22 against 20, flag true)
        /// scores only when the first alternative was pressed. The tally is incremented before
        /// CambiarEstrellaActualSegunRespuesta so that the star index comes out right.
        /// </summary>
        private void Nivel1Responder() {
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas) {
                Debug.LogError("CONTADOR" + contadorSituacionActual.ToString());
                if (preguntasNivel1[contadorSituacionActual - 1].respuestaCorrectaMasDeAlternativaRespuesta == masDeRespuesta) {
                    Debug.Log("Respuesta CORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(true));
                    situacionesCorrectas++;
                    CambiarEstrellaActualSegunRespuesta(true);
                } else {
                    Debug.Log("Respuesta INCORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(false));
                    situacionesIncorrectas++;
                    CambiarEstrellaActualSegunRespuesta(false);
                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 1");
        }

        /// <summary>
        /// Copies the source list so that removals during the draw leave the 20-row table intact
        /// for later restarts, then draws situacionesCompletadasMaximo distinct rows in random
        /// order.
        /// </summary>
        private List<OBRATOR_MAS1_SituacionesNivel1> ElegirSituacionesNivel1(List<OBRATOR_MAS1_SituacionesNivel1> listaOriginalAUsar) {
            List<OBRATOR_MAS1_SituacionesNivel1> situacionesARetornar = new List<OBRATOR_MAS1_SituacionesNivel1>();
            List<OBRATOR_MAS1_SituacionesNivel1> situacionesAUsar = new List<OBRATOR_MAS1_SituacionesNivel1>();
            foreach (OBRATOR_MAS1_SituacionesNivel1 situacionNivel1 in listaOriginalAUsar) {
                situacionesAUsar.Add(situacionNivel1);
            }
            AgregarElementoAleatorioALaLista(situacionesCompletadasMaximo, situacionesAUsar, situacionesARetornar);
            return situacionesARetornar;
        }

        /// <summary>
        /// Recursive draw without replacement. Random.Range with int bounds excludes the upper
        /// bound, so each step picks a valid index among the remaining rows and removes it; from 20
        /// rows the five steps choose among 20, 19, 18, 17 and 16. The source must hold at least
        /// contador rows.
        /// </summary>
        private void AgregarElementoAleatorioALaLista(int contador, List<OBRATOR_MAS1_SituacionesNivel1> listaAUsar, List<OBRATOR_MAS1_SituacionesNivel1> listaARetornar) {
            if (contador > 0) {
                int valorAlatorio = Random.Range(0, listaAUsar.Count);
                listaARetornar.Add(listaAUsar[valorAlatorio]);
                listaAUsar.RemoveAt(valorAlatorio);
                contador--;
                AgregarElementoAleatorioALaLista(contador, listaAUsar, listaARetornar);
            }
        }

        #endregion

        #region NIVEL 2

        /// <summary>
        /// Draws the five rows before the first situation is set up, as in level 1.
        /// </summary>
        private void InicializarNivel2() {
            InitSituacionesNivel2();
            GenerarSituacionNivel2();
        }

        /// <summary>
        /// Same counter handling as GenerarSituacionNivel1: the index equals the counter, which is
        /// then incremented.
        /// </summary>
        private void GenerarSituacionNivel2() {
            switch (contadorSituacionActual) {
                case 0:
                    SetearSituacionNivel2(0);
                    break;
                case 1:
                    SetearSituacionNivel2(1);
                    break;
                case 2:
                    SetearSituacionNivel2(2);
                    break;
                case 3:
                    SetearSituacionNivel2(3);
                    break;
                case 4:
                    SetearSituacionNivel2(4);
                    break;
                default:
                    Debug.LogError("No se puede generar Situacion");
                    break;
            }

            contadorSituacionActual++;
        }

        /// <summary>
        /// Labels the two buttons with the row's intervals, e.g. "Entre 15 y 20" and "Entre 20 y
        /// 25", and resets their sprites and scales. In the table, the two intervals of a row share
        /// an endpoint.
        /// </summary>
        private void SetearSituacionNivel2(int indexSituacion) {
            ApagarBotonesJuego();

            txtEntreAYB.text = "Entre " + preguntasNivel2[indexSituacion].alternativaRespuesta11.ToString() + " y " + preguntasNivel2[indexSituacion].alternativaRespuesta12.ToString();
            txtEntreCYD.text = "Entre " + preguntasNivel2[indexSituacion].alternativaRespuesta21.ToString() + " y " + preguntasNivel2[indexSituacion].alternativaRespuesta22.ToString();

            imageMasDe.overrideSprite = spriteBtnNoElegido;
            imageMenosDe.overrideSprite = spriteBtnNoElegido;

            RectTransform entreAYB = imageMasDe.gameObject.GetComponent<RectTransform>();
            RectTransform entreCYD = imageMenosDe.gameObject.GetComponent<RectTransform>();

            entreAYB.localScale = new Vector2(1, 1);
            entreCYD.localScale = new Vector2(1, 1);

            RectTransform entreAYBHijo = entreAYB.GetChild(0).GetComponent<RectTransform>();
            RectTransform entreCYDHijo = entreCYD.GetChild(0).GetComponent<RectTransform>();

            entreAYBHijo.localScale = new Vector2(1, 1);
            entreCYDHijo.localScale = new Vector2(1, 1);

            
            Debug.Log(preguntasNivel2[indexSituacion].frutas.ToString());
            MostrarImagenesGruposDeFrutas(indexSituacion);
        }

        /// <summary>
        /// Logs each drawn row's correct-alternative flag.
        /// </summary>
        private void InitSituacionesNivel2() {
            preguntasNivel2 = ElegirSituacionesNivel2(situacionesNivel2);
            foreach (OBRATOR_MAS1_SituacionesNivel2 elemento2 in preguntasNivel2) {
                Debug.Log(elemento2.alternativaCorrectaEsLaUno);
            }
        }

        /// <summary>
        /// masDeRespuesta true stands for the first interval and matches alternativaCorrectaEsLaUno
        /// true. E.g. row 9 (total 17, first interval 15 to 20) scores only for the first button.
        /// </summary>
        private void Nivel2Responder() {
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas) {
                if (preguntasNivel2[contadorSituacionActual - 1].alternativaCorrectaEsLaUno == masDeRespuesta) {
                    Debug.Log("Respuesta CORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(true));
                    situacionesCorrectas++;
                    CambiarEstrellaActualSegunRespuesta(true);
                } else {
                    Debug.Log("Respuesta INCORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(false));
                    situacionesIncorrectas++;
                    CambiarEstrellaActualSegunRespuesta(false);
                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 2");
        }

        /// <summary>
        /// Same copy-and-draw as ElegirSituacionesNivel1, for level 2 rows.
        /// </summary>
        private List<OBRATOR_MAS1_SituacionesNivel2> ElegirSituacionesNivel2(List<OBRATOR_MAS1_SituacionesNivel2> listaOriginalAUsar) {
            List<OBRATOR_MAS1_SituacionesNivel2> situacionesARetornar = new List<OBRATOR_MAS1_SituacionesNivel2>();
            List<OBRATOR_MAS1_SituacionesNivel2> situacionesAUsar = new List<OBRATOR_MAS1_SituacionesNivel2>();
            foreach (OBRATOR_MAS1_SituacionesNivel2 situacionesN2 in listaOriginalAUsar) {
                situacionesAUsar.Add(situacionesN2);
            }
            AgregarElementoAleatorioALaListaSituaciones2(situacionesCompletadasMaximo, situacionesAUsar, situacionesARetornar);
            return situacionesARetornar;
        }

        /// <summary>
        /// Same recursion as AgregarElementoAleatorioALaLista, typed for level 2 rows.
        /// </summary>
        private void AgregarElementoAleatorioALaListaSituaciones2(int contador, List<OBRATOR_MAS1_SituacionesNivel2> listaAUsar, List<OBRATOR_MAS1_SituacionesNivel2> listaARetornar) {
            if (contador > 0) {
                int valorAlatorio = Random.Range(0, listaAUsar.Count);
                listaARetornar.Add(listaAUsar[valorAlatorio]);
                listaAUsar.RemoveAt(valorAlatorio);
                contador--;
                AgregarElementoAleatorioALaListaSituaciones2(contador, listaAUsar, listaARetornar);
            }
        }

        #endregion

        #region NIVEL 3
        /// <summary>
        /// Draws the level 3 rows before setting up the first one.
        /// </summary>
        private void InicializarNivel3() {
            InitSituacionesNivel3();
            GenerarSituacionNivel3();
        }

        private void GenerarSituacionNivel3() {
            switch (contadorSituacionActual) {
                case 0:
                    SetearSituacionNivel3(0);
                    break;
                case 1:
                    SetearSituacionNivel3(1);
                    break;
                case 2:
                    SetearSituacionNivel3(2);
                    break;
                case 3:
                    SetearSituacionNivel3(3);
                    break;
                case 4:
                    SetearSituacionNivel3(4);
                    break;
                default:
                    Debug.LogError("No se puede generar Situacion");
                    break;
            }

            contadorSituacionActual++;
        }

        /// <summary>
        /// Starts every level 3 situation in its first part by setting respondiendoParte1 back to
        /// true. The two interval buttons are then labelled and reset as in level 2.
        /// </summary>
        private void SetearSituacionNivel3(int indexSituacion) {
            ApagarBotonesJuego();
            respondiendoParte1 = true;
            txtEntreAYB.text = "Entre " + preguntasNivel3[indexSituacion].alternativaRespuesta11.ToString() + " y " + preguntasNivel3[indexSituacion].alternativaRespuesta12.ToString();
            txtEntreCYD.text = "Entre " + preguntasNivel3[indexSituacion].alternativaRespuesta21.ToString() + " y " + preguntasNivel3[indexSituacion].alternativaRespuesta22.ToString();

            imageMasDe.overrideSprite = spriteBtnNoElegido;
            imageMenosDe.overrideSprite = spriteBtnNoElegido;


            RectTransform entreAYB = imageMasDe.gameObject.GetComponent<RectTransform>();
            RectTransform entreCYD = imageMenosDe.gameObject.GetComponent<RectTransform>();

            entreAYB.localScale = new Vector2(1, 1);
            entreCYD.localScale = new Vector2(1, 1);

            RectTransform entreAYBHijo = entreAYB.GetChild(0).GetComponent<RectTransform>();
            RectTransform entreCYDHijo = entreCYD.GetChild(0).GetComponent<RectTransform>();

            entreAYBHijo.localScale = new Vector2(1, 1);
            entreCYDHijo.localScale = new Vector2(1, 1);

            
            Debug.Log(preguntasNivel3[indexSituacion].frutas.ToString());
            MostrarImagenesGruposDeFrutas(indexSituacion);
        }

        private void InitSituacionesNivel3() {
            preguntasNivel3 = ElegirSituacionesNivel3(situacionesNivel3);
        }

        /// <summary>
        /// Sends the same submit action either to the interval choice or to the typed number,
        /// depending on which part the current situation is in.
        /// </summary>
        private void Nivel3Responder() {
            if (respondiendoParte1) {
                Nivel3ResponderParte1();
            } else {
                Nivel3ResponderParte2();
            }
        }

        /// <summary>
        /// A correct interval opens the typed second part without scoring and without raising
        /// SituacionFinalizada, so the situation stays open. A wrong interval paints a failed star
        /// and ends the situation at once.
        /// </summary>
        private void Nivel3ResponderParte1() {
            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas) {
                if (preguntasNivel3[contadorSituacionActual - 1].alternativaCorrectaEsLaUno == masDeRespuesta) {
                    // Set before the next submit so that Nivel3Responder routes it to part 2.
                    respondiendoParte1 = false;
                    SeteoParaResponderNivel3Parte2();
                    Debug.Log(preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11.ToString() + " " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12.ToString());
                    Debug.Log(preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21.ToString() + " " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22.ToString());
                } else {
                    Debug.Log("Respuesta INCORRECTA");
                    StartCoroutine(MostrarGFXResultadoRespuesta(false));
                    situacionesIncorrectas++;
                    CambiarEstrellaActualSegunRespuesta(false);
                    // Raised here because ResponderSegunNivelActual doesn't raise the event for
                    // level 3.
                    SituacionFinalizada();
                }
            }
            Debug.Log("ESTOY RESPONDIENDO NIVEL 3");
        }

        /// <summary>
        /// Grades the typed number against the correct interval, with both ends inclusive. E.g. row
        /// 18 (total 28, first interval 20 to 30) accepts any entry from 20 to 30. Every branch
        /// restores the buttons, paints a star and raises SituacionFinalizada. The pressed flag
        /// from part 1 is still set, so the gate passes without a new press.
        /// </summary>
        private void Nivel3ResponderParte2() {
            Debug.Log("Valor intervalo parte 3: " + respuestaIngresadaNivel3Parte2.ToString());

            if (puedoResponder && imagenFueMostrada && fuePresionadaAlgunaDeLasRespuestas) {
                // alternativaCorrectaEsLaUno picks which interval the number is checked against;
                // part 1 has already confirmed that the player chose that interval.
                if (preguntasNivel3[contadorSituacionActual - 1].alternativaCorrectaEsLaUno) {
                    if (respuestaIngresadaNivel3Parte2 >= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11 &&
                        respuestaIngresadaNivel3Parte2 <= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12) {

                        Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2.ToString());
                        Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11.ToString() + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12.ToString());

                        SeteoVolverASeteoNormal();
                        Debug.Log("Respuesta CORRECTA");
                        StartCoroutine(MostrarGFXResultadoRespuesta(true));
                        situacionesCorrectas++;
                        CambiarEstrellaActualSegunRespuesta(true);
                        SituacionFinalizada();
                    } else {
                        Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2.ToString());
                        Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta11.ToString() + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta12.ToString());
                        SeteoVolverASeteoNormal();
                        Debug.Log("Respuesta INCORRECTA");
                        StartCoroutine(MostrarGFXResultadoRespuesta(false));
                        situacionesIncorrectas++;
                        CambiarEstrellaActualSegunRespuesta(false);
                        SituacionFinalizada();
                    }
                } else {
                    if (respuestaIngresadaNivel3Parte2 >= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21 &&
                        respuestaIngresadaNivel3Parte2 <= preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22) {

                        Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2.ToString());
                        Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21.ToString() + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22.ToString());

                        SeteoVolverASeteoNormal();
                        Debug.Log("Respuesta CORRECTA");
                        StartCoroutine(MostrarGFXResultadoRespuesta(true));
                        situacionesCorrectas++;
                        CambiarEstrellaActualSegunRespuesta(true);
                        SituacionFinalizada();
                    } else {
                        Debug.Log("respuesta ingresada Parte 2: " + respuestaIngresadaNivel3Parte2.ToString());
                        Debug.Log("Intervalo " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta21.ToString() + " y " + preguntasNivel3[contadorSituacionActual - 1].alternativaRespuesta22.ToString());

                        SeteoVolverASeteoNormal();
                        Debug.Log("Respuesta INCORRECTA");
                        StartCoroutine(MostrarGFXResultadoRespuesta(false));
                        situacionesIncorrectas++;
                        CambiarEstrellaActualSegunRespuesta(false);
                        SituacionFinalizada();
                    }
                }
            }

        }

        /// <summary>
        /// Swaps the two choice buttons for the number input and clears the previous entry to 0 and
        /// empty text. The submit button keeps its current state.
        /// </summary>
        private void SeteoParaResponderNivel3Parte2() {
            imageMasDe.gameObject.SetActive(false);
            imageMenosDe.gameObject.SetActive(false);
            contendorInputRespuestaNivel3Parte2.SetActive(true);
            respuestaIngresadaNivel3Parte2 = 0;
            inputRespuestaNivel3PArte2.text = "";
        }

        /// <summary>
        /// Reverses SeteoParaResponderNivel3Parte2 before the result is shown.
        /// </summary>
        private void SeteoVolverASeteoNormal() {
            imageMasDe.gameObject.SetActive(true);
            imageMenosDe.gameObject.SetActive(true);
            contendorInputRespuestaNivel3Parte2.SetActive(false);
        }

        /// <summary>
        /// int.TryParse writes straight into the field. It leaves 0 when the text isn't a whole
        /// number, e.g. "12a" or empty, and a text like "28" stores 28. The following int.Parse
        /// yields the same value again.
        /// </summary>
        public void SetearRespuestaNivel3Parte2() {
            if (int.TryParse(inputRespuestaNivel3PArte2.text, out respuestaIngresadaNivel3Parte2)) {
                respuestaIngresadaNivel3Parte2 = int.Parse(inputRespuestaNivel3PArte2.text);
                Debug.Log("LOGRÉ HACER EL PARSEO");
            }
        }

        /// <summary>
        /// Same copy-and-draw as the other levels, for level 3 rows.
        /// </summary>
        private List<OBRATOR_MAS1_SituacionesNivel3> ElegirSituacionesNivel3(List<OBRATOR_MAS1_SituacionesNivel3> listaOriginalAUsar) {
            List<OBRATOR_MAS1_SituacionesNivel3> situacionesARetornar = new List<OBRATOR_MAS1_SituacionesNivel3>();
            List<OBRATOR_MAS1_SituacionesNivel3> situacionesAUsar = new List<OBRATOR_MAS1_SituacionesNivel3>();
            foreach (OBRATOR_MAS1_SituacionesNivel3 situacionesN3 in listaOriginalAUsar) {
                situacionesAUsar.Add(situacionesN3);
            }
            AgregarElementoAleatorioALaListaSituaciones3(situacionesCompletadasMaximo, situacionesAUsar, situacionesARetornar);
            return situacionesARetornar;
        }

        /// <summary>
        /// Same recursion as the level 1 and level 2 draws, typed for level 3 rows.
        /// </summary>
        private void AgregarElementoAleatorioALaListaSituaciones3(int contador, List<OBRATOR_MAS1_SituacionesNivel3> listaAUsar, List<OBRATOR_MAS1_SituacionesNivel3> listaARetornar) {
            if (contador > 0) {
                int valorAlatorio = Random.Range(0, listaAUsar.Count);
                listaARetornar.Add(listaAUsar[valorAlatorio]);
                listaAUsar.RemoveAt(valorAlatorio);
                contador--;
                AgregarElementoAleatorioALaListaSituaciones3(contador, listaAUsar, listaARetornar);
            }
        }

        #endregion
    }
}
