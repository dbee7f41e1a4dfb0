/*
 * Runs a balance-scale inequality exercise of jugadas rounds, each drawn without repeats from ten
 * fixed cases. Each round has two phases tracked by pregunta. In part 1 the player marks four
 * options, and their X/0 pattern is compared with respuesta, while createCase fills
 * MEDIA_MAS2_Balanza with block prefabs. A correct part 1 fades into part 2, where four dropdown
 * and text-input rows are checked against rCombo and rImputs; a wrong part 1 ends the round at
 * once. Results show for 2.5 seconds, then a continue button advances juego, and after the last
 * round NivelFinalizado compares buenas with malas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using TMPro;
using UnityEngine.UI;


/// <summary>
/// State lives in fields shared by every method: juego picks the current case from casos, pregunta
/// picks the phase, and respuesta, rCombo and rImputs hold the expected answers for the current
/// case.
/// </summary>
public class MEDIA_MAS2_Manager : MonoBehaviour
{ 
    /// <summary>
    /// Index of the current round within casos, and also the star index in EvaluarEstrella; only
    /// the two continue-button methods raise it.
    /// </summary>
    public int juego;
    /// <summary>
    /// Each round adds exactly one to buenas or malas: buenas only after a correct part 2, malas
    /// after a wrong part 1 or a wrong part 2.
    /// </summary>
    public int buenas;
    public int malas;

    public int intentos1;
    public int intentos2;
    /// <summary>
    /// Number of rounds. Start draws this many distinct cases out of ten, so its loop ends only
    /// when the value is 10 or less. estrellasGFX needs at least this many entries for every star
    /// to be painted.
    /// </summary>
    public int jugadas=5;
    /// <summary>
    /// Phase selector read by ApagarResultado: 1 during part 1, 2 during part 2, and 0 after a
    /// wrong part 1, which skips part 2.
    /// </summary>
    public int pregunta = 1; //nuevo en 2.0
    /// <summary>
    /// GetEnviada2 produces "correcta" or "incorrecta", and evaluarRespuesta2 counts the round as
    /// right only when that result equals this value.
    /// </summary>
    public string respuesta2 = "correcta";
    /// <summary>
    /// Distinct case numbers from 0 to 9 in play order, filled by Start and read with juego as
    /// index.
    /// </summary>
    public List<int> casos = new List<int>(); 
    /// <summary>
    /// Indexed by case number, so it, inecuaciones and alternativas each need ten entries; the
    /// chosen value goes to the scale's valueToEvaluate.
    /// </summary>
    public List<float> ineValues = new List<float>();
    public Image Inecuation;
    public Image ImageOpciones;

    /// <summary>
    /// Mirrors whether Message is shown; it starts false, so the first call to message() shows it.
    /// </summary>
    bool SeeMessage;
    public GameObject Message;
    public List<GameObject> opciones = new List<GameObject>();
    public List<Sprite> inecuaciones = new List<Sprite>();
    public List<Sprite> alternativas = new List<Sprite>();
    /// <summary>
    /// Player's part 1 pattern, built in the same four-token form as respuesta.
    /// </summary>
    public string enviada;
    /// <summary>
    /// Expected part 1 pattern: four one-character tokens, "X" or "0", joined by underscores, such
    /// as "0_X_X_0". colorearOpciones reads characters 0, 2, 4 and 6, so each token must stay one
    /// character long.
    /// </summary>
    public string respuesta;
    public float actualValue;

    [SerializeField] private GameObject imagenCelebracionConfetti;
    [SerializeField] private GameObject imagenIntentaloDeNuevo;
    [SerializeField] private GameObject imagenGanaste;
    /// <summary>
    /// One correct/incorrect marker per part 2 row; evaluarRespuesta2 uses sprite 1 for a right row
    /// and sprite 0 for a wrong one.
    /// </summary>
    [SerializeField] private UnityEngine.UI.Image[] imagenesCorrectasIncorrectarParte2 = new UnityEngine.UI.Image[4];
    [SerializeField] private Sprite[] spritesCorrectaIncorrectaParte2 = new Sprite[2];
    
    public GameObject Fade;
    public GameObject canvasFinJuego;
    public GameObject CanvasPregunta2;
    public GameObject Celebracion;
    public GameObject panelGanaste;
    public GameObject panelPerdiste;
    public GameObject verifinivel;
    public GameObject btnResponder1;
    public GameObject btnResponder2;
    public GameObject Balanza;
    public GameObject Pregunta2;
    public GameObject btnContinuar;
    public GameObject btnContinuar2;
        //2.0
    public List<GameObject> BloqueCreators;
    public Image Inecuation2;
    /// <summary>
    /// P2Preguntas, Combos, Imputs and ecuacionesP2 run in parallel by row index, with four rows in
    /// all.
    /// </summary>
    public List<GameObject> P2Preguntas;
    public List<GameObject> Combos;
    public List<GameObject> Imputs;
    
    public List<Image> ecuacionesP2;
    /// <summary>
    /// Expected dropdown index and lowercase text per row. They are written by index, never added
    /// to, so each list must already hold four entries.
    /// </summary>
    public List<int> rCombo;
    public List<string> rImputs;
    /// <summary>
    /// Row images for part 2, read at indices 0 to 25 across the ten cases.
    /// </summary>
    public List<Sprite> opcionesP2;
    /// <summary>
    /// Block prefabs; createCase uses indices 0 to 4 and clones them into the scale.
    /// </summary>
    public List<GameObject> bloques;
    public Sprite spriteEstrellaNeutra;
    public Sprite spriteEstrellaConseguida;
    public Sprite spriteEstrellaNoConseguida;
    /// <summary>
    /// One star per round, indexed by juego.
    /// </summary>
    public Image[] estrellasGFX;
    public float OriginalValueDer;
    public float OriginalValueIzq;
  
    //opciones BAlanza
     public Sprite bNothing;
     public Sprite bSelect;
     /// <summary>
     /// bGood and bBad paint the part 1 options in colorearOpciones.
     /// </summary>
     public Sprite bGood;
     public Sprite bBad;

    private void Start() {

    pregunta = 1;
    Pregunta2.SetActive(false);

        // Rejection sampling: each draw from 0 to 9 is kept only if casos lacks it, so i counts
        // only new values, and the loop runs until jugadas distinct values are held.
        int i=0;
        do{
            int aux = Random.Range(0,10);
            bool rep = false;

            foreach(int c in casos){
               if(c == aux)
               {
                   rep = true;
               }
            }

            if(rep == false)
            {
                casos.Add(aux);
                i++;
            }

        }while(i<jugadas);
        // Starts round 0, since juego begins at its default.
        hacerJuego();
    }

    /// <summary>
    /// Entry point for each round. It clears the continue buttons and option states, then either
    /// fades in and sets up casos[juego] once the fade ends, or, when juego has reached jugadas,
    /// shows the end screen.
    /// </summary>
    public void hacerJuego(){
        btnContinuar.SetActive(false);
        btnContinuar2.SetActive(false);
        ResetBotones(opciones);
        if(juego < jugadas){
        // Setup is deferred to waitFadeJuego, which builds the case only after FadeController
        // reports fadeFinished.
        Fade.GetComponent<FadeController>().BeginFade(0);
        StartCoroutine(waitFadeJuego(casos[juego]));
        }
        else{
        Debug.Log("Juego terminado");
        NivelFinalizado();
        }
    }

    /// <summary>
    /// Polls fadeFinished every 0.12 s; the do-while always waits at least one interval, even if
    /// the fade is already done. It then empties the scale and hides part 2 before building the
    /// case.
    /// </summary>
    public IEnumerator waitFadeJuego(int numero)
     {
        Debug.Log("Esperar el fade");
        do
        {
                
            yield return new WaitForSeconds(0.12f);
        } while (Fade.GetComponent<FadeController>().fadeFinished == false);

        Balanza.GetComponent<MEDIA_MAS2_Balanza>().vaciar();
        Pregunta2.SetActive(false);
        //Despues de que el Fade Termine
        SetearJuego(numero);
     }


     /// <summary>
     /// Polls the fade in the same way as waitFadeJuego, then shows part 2 and fills it for the
     /// same case number. The scale is not emptied here, so the part 1 blocks stay.
     /// </summary>
     public IEnumerator waitFadePregunta2(int numero)
     {
        Debug.Log("Esperar el fade");
        do
        {
                
            yield return new WaitForSeconds(0.12f);
        } while (Fade.GetComponent<FadeController>().fadeFinished == false);
        
        Pregunta2.SetActive(true);
        //Despues de que el Fade Termine
        setearPregunta2(numero);
     }


    //Ecuaciones de Parte 1

    public void SetearJuego(int indiceObjeto){
        // Builds part 1 for case indiceObjeto, from 0 to 9. It resets the creators, sets the
        // inequality and option sprites, fills the scale with createCase and stores the expected
        // pattern in respuesta. An index outside 0 to 9 matches no case and leaves the previous
        // values in place.
        Debug.Log("Caso " +indiceObjeto);
        btnContinuar.SetActive(false);
        btnContinuar2.SetActive(false);
        btnResponder1.SetActive(true);

        BloqueCreators[0].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();
        BloqueCreators[1].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();
        // Creators 2 to 4 are cleared and hidden for every case; cases 2, 5, 6 and 9 turn some of
        // them back on below.
        BloqueCreators[2].GetComponent<MEDIA_MAS2_CreadorDeBloques>().deleteBloques();
        BloqueCreators[2].SetActive(false);
        BloqueCreators[3].GetComponent<MEDIA_MAS2_CreadorDeBloques>().deleteBloques();
        BloqueCreators[3].SetActive(false);
        BloqueCreators[4].GetComponent<MEDIA_MAS2_CreadorDeBloques>().deleteBloques();
        BloqueCreators[4].SetActive(false);
        switch (indiceObjeto)
        {
            case 0://AHORA ES: 4x - 5 = 2x - 11 ->4x - 2x >= - 11 + 5
            actualValue = ineValues[0];
            Inecuation.sprite = inecuaciones[0];
            ImageOpciones.sprite = alternativas[0];

            //Crear Balanza
            createCase(0);
            
            respuesta = "0_X_X_0";
           
            break;

            case 1://-3x + 8 >= 5x+4      |1
            actualValue = ineValues[1];
            Inecuation.sprite = inecuaciones[1];
            ImageOpciones.sprite = alternativas[1];
             createCase(1);
             respuesta = "0_X_0_X";          
            break;


            case 2://AHORA ES: 2x - 3 >= 30 + (5x + 2) -> 2x - 5x >= 30 + 2 + 3 
            actualValue = ineValues[2];
            Inecuation.sprite = inecuaciones[2];
            ImageOpciones.sprite = alternativas[2];
            createCase(2);
            respuesta = "0_X_0_X";
            BloqueCreators[2].SetActive(true);
            BloqueCreators[2].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();
            BloqueCreators[4].SetActive(true);
            BloqueCreators[4].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();

            break;

            case 3://-9x /-3x + 3 >= 2(3x + 8) /3  ->-9x /-3x + 3 1= 6x /3 + 16/3
            actualValue = ineValues[3];
            Inecuation.sprite = inecuaciones[3];
            ImageOpciones.sprite = alternativas[3];
            createCase(3);
            respuesta = "0_0_X_X";
            P2Preguntas[0].SetActive(true);
            break;


            case 4:///AHORA ES -5x -8 < 2 - (5x +10 ) ->  -5 x. -8 < 2 -5x - 10  
            actualValue = ineValues[4];
            Inecuation.sprite = inecuaciones[4];
            ImageOpciones.sprite = alternativas[4];
            createCase(4);
            respuesta = "X_X_X_0";

            break;

            case 5://2x/9*3+7 < 5x - 3*2 -> ( (2x/9) *3 ) +7 < 5x - 6
            actualValue = ineValues[5];
            Inecuation.sprite = inecuaciones[5];
            ImageOpciones.sprite = alternativas[5];
            createCase(5);
            respuesta = "X_0_0_X";
            BloqueCreators[3].SetActive(true);
            BloqueCreators[3].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();
            break;

            case 6://5x + 15 / 10 < 12(2 - 4x) -> (5x / 10 ) + (15/10 ) < (12(2) - 12(4x) |2
            actualValue = ineValues[6];
            Inecuation.sprite = inecuaciones[6];
            ImageOpciones.sprite = alternativas[6];
            createCase(6);
            respuesta = "X_0_X_X";
            BloqueCreators[2].SetActive(true);
            BloqueCreators[2].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();

            break;

            case 7://7 - 2x >= 3x + 8 + 4x -> 7 - 2x  >= (3x + (8 + 4x))
            actualValue = ineValues[7];
            Inecuation.sprite = inecuaciones[7];
            ImageOpciones.sprite = alternativas[7];
            createCase(7);
            respuesta = "X_X_X_0";

            break;

            case 8://(2x+3)/5 >= -3x/5 + 3 //*5 -> 2x + 3 >= -3x + 15       |1
            actualValue = ineValues[8];
            Inecuation.sprite = inecuaciones[8];
            ImageOpciones.sprite = alternativas[8];
            createCase(8);
            respuesta = "X_X_X_X";

            break;

            case 9://4x + (8 + 4x) / 3 < 5x + 3
            actualValue = ineValues[9];
            Inecuation.sprite = inecuaciones[9];
            ImageOpciones.sprite = alternativas[9];
            createCase(9);
            respuesta = "X_X_X_0";
            BloqueCreators[4].SetActive(true);
            BloqueCreators[4].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();
            BloqueCreators[2].SetActive(true);
            BloqueCreators[2].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();
            break;
        }
        
        BloqueCreators[0].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();
        BloqueCreators[1].GetComponent<MEDIA_MAS2_CreadorDeBloques>().create();
         //generar Balanza

        Balanza.GetComponent<MEDIA_MAS2_Balanza>().valueToEvaluate = actualValue;
        // Runs after valueToEvaluate has been set from actualValue. ecuacionEquilibrar already ran
        // once at the end of createCase and runs again here.
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().asignar();
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().ecuacionEquilibrar();
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().setOriginalValues();
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().autosetlinRot();
    }

    /// <summary>
    /// Builds part 2 for a case. It hides all four rows and resets every dropdown to index 0 and
    /// every input to empty, then shows two to four rows and writes the expected answers. For
    /// example, case 0 shows rows 0 and 1 and expects dropdowns 3,0,0,0 with texts "", "1", "", "",
    /// so row 0 passes with dropdown 3 and empty text.
    /// </summary>
    public void setearPregunta2(int indiceObjeto){
        btnContinuar.SetActive(false);
        P2Preguntas[0].SetActive(false);
        P2Preguntas[1].SetActive(false);
        P2Preguntas[2].SetActive(false);
        P2Preguntas[3].SetActive(false);
        btnResponder2.SetActive(true);

        // For the rows a case does not show, every case expects dropdown 0 and empty text, which
        // match these reset values. Wherever a case expects dropdown 2 or 3, it also expects empty
        // text, because checkCombos empties the input for those choices.
        Combos[0].GetComponent<Dropdown>().value = 0;
        Combos[1].GetComponent<Dropdown>().value = 0;
        Combos[2].GetComponent<Dropdown>().value = 0;
        Combos[3].GetComponent<Dropdown>().value = 0;
        Imputs[0].GetComponent<TMP_InputField>().text = "";
        Imputs[1].GetComponent<TMP_InputField>().text = "";
        Imputs[2].GetComponent<TMP_InputField>().text = "";
        Imputs[3].GetComponent<TMP_InputField>().text = "";
        

        switch (indiceObjeto)
        {
            case 0:

            Inecuation2.sprite = inecuaciones[0];
            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[0];
            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[1];
        
            rCombo[0] = 3;
            rCombo[1] = 0;
            rCombo[2] = 0;
            rCombo[3] = 0;
            rImputs[0] = "";
            rImputs[1] = "1";
            rImputs[2] = "";
            rImputs[3] = "";

            break;

            case 1:
            Inecuation2.sprite = inecuaciones[1];

            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[2];
            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[3];
        
            rCombo[0] = 1;
            rCombo[1] = 2;
            rCombo[2] = 0;
            rCombo[3] = 0;
            rImputs[0] = "2";
            rImputs[1] = "";
            rImputs[2] = "";
            rImputs[3] = "";

            break;

            case 2:
            
           
            Inecuation2.sprite = inecuaciones[2];
            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[4];

            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[5];
        
           
            rCombo[0] = 2;
            rCombo[1] = 0;
            rCombo[2] = 0;
            rCombo[3] = 0;
            rImputs[0] = "";
            rImputs[1] = "3";
            rImputs[2] = "";
            rImputs[3] = "";
            break;

            case 3:
            Inecuation2.sprite = inecuaciones[3];
            ImageOpciones.sprite = alternativas[3];

            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[6];
            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[7];
       
            rCombo[0] = 1;
            rCombo[1] = 3;
            rCombo[2] = 0;
            rCombo[3] = 0;
            rImputs[0] = "2";
            rImputs[1] = "";
            rImputs[2] = "";
            rImputs[3] = "";
     
            break;

            case 4:

            Inecuation2.sprite = inecuaciones[4];
            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[8];
            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[9];
            P2Preguntas[2].SetActive(true);
            ecuacionesP2[2].sprite = opcionesP2[10];
           
            rCombo[0] = 1;
            rCombo[1] = 0;
            rCombo[2] = 0;
            rCombo[3] = 0;
            rImputs[0] = "4";
            rImputs[1] = "x";
            rImputs[2] = "2";
            rImputs[3] = "";
      
            break;

            case 5:
            Inecuation2.sprite = inecuaciones[5];
            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[11];
            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[12];
          
            rCombo[0] = 1;
            rCombo[1] = 0;
            rCombo[2] = 0;
            rCombo[3] = 0;
            rImputs[0] = "3";
            // Compared as exact lowercase text with no trimming, so "2x / 3" or a trailing space
            // fails.
            rImputs[1] = "2x/3";
            rImputs[2] = "";
            rImputs[3] = "";
       
            break;

            case 6:

            Inecuation2.sprite = inecuaciones[6];
            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[13];
            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[14];
            P2Preguntas[2].SetActive(true);
            ecuacionesP2[2].sprite = opcionesP2[15];
         
            rCombo[0] = 1;
            rCombo[1] = 2;
            rCombo[2] = 0;
            rCombo[3] = 0;
            rImputs[0] = "5";
            rImputs[1] = "";
            rImputs[2] = "2";
            rImputs[3] = "";
           
            break;

            case 7:

            Inecuation2.sprite = inecuaciones[7];
            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[16];
            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[17];
            P2Preguntas[2].SetActive(true);
            ecuacionesP2[2].sprite = opcionesP2[18];

            rCombo[0] = 0;
            rCombo[1] = 1;
            rCombo[2] = 0;
            rCombo[3] = 0;
            rImputs[0] = "3";
            rImputs[1] = "2";
            rImputs[2] = "x";
            rImputs[3] = "";
 
            break;

            case 8:
            
            Inecuation2.sprite = inecuaciones[8];
            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[19];
            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[20];
            P2Preguntas[2].SetActive(true);
            ecuacionesP2[2].sprite = opcionesP2[21];
            P2Preguntas[3].SetActive(true);
            ecuacionesP2[3].sprite = opcionesP2[22];

            rCombo[0] = 1;
            rCombo[1] = 3;
            rCombo[2] = 0;
            rCombo[3] = 0;
            rImputs[0] = "x";
            rImputs[1] = "";
            rImputs[2] = "2x";
            rImputs[3] = "3";
      
            break;

            case 9:

            Inecuation2.sprite = inecuaciones[9];
            P2Preguntas[0].SetActive(true);
            ecuacionesP2[0].sprite = opcionesP2[23];
            P2Preguntas[1].SetActive(true);
            ecuacionesP2[1].sprite = opcionesP2[24];
            P2Preguntas[2].SetActive(true);
            ecuacionesP2[2].sprite = opcionesP2[25];
          
            rCombo[0] = 2;
            rCombo[1] = 0;
            rCombo[2] = 1;
            rCombo[3] = 0;
            rImputs[0] = "";
            rImputs[1] = "2";
            rImputs[2] = "1";
            rImputs[3] = "";
        
            break;
        }
    }

    /// <summary>
    /// Calls Reset on the MEDIA_MAS2_Opcion of each object, so every entry must carry that
    /// component.
    /// </summary>
    public void ResetBotones(List<GameObject> Lista){

        foreach(GameObject g in Lista){
           g.GetComponent<MEDIA_MAS2_Opcion>().Reset();
       }
    }

    //ParteA

    public void GetEnviada1(){
    // Part 1 submit: joins the four options' valueToSend with underscores, so "0","X","X","0"
    // gives "0_X_X_0", and passes the result to evaluarRespuesta1. The whole string must equal
    // respuesta, so one wrong option fails the round.
    string c1 = opciones[0].GetComponent<MEDIA_MAS2_Opcion>().valueToSend;
    string c2 = opciones[1].GetComponent<MEDIA_MAS2_Opcion>().valueToSend;
    string c3 = opciones[2].GetComponent<MEDIA_MAS2_Opcion>().valueToSend;
    string c4 = opciones[3].GetComponent<MEDIA_MAS2_Opcion>().valueToSend;
    btnResponder1.SetActive(false);
    // Coloring runs before evaluation and also locks the option buttons.
    colorearOpciones();
    enviada = c1+"_"+c2+"_"+c3+"_"+c4;

     Debug.Log("Respuesta "+enviada);
     evaluarRespuesta1(enviada);
    }

    
    public void GetEnviada2(){
    
    // Part 2 submit: reads the dropdown indices and the input text lowercased, so "X" and "x"
    // compare equal.
    int c1 = Combos[0].GetComponent<Dropdown>().value;
    int c2 = Combos[1].GetComponent<Dropdown>().value;
    int c3 = Combos[2].GetComponent<Dropdown>().value;
    int c4 = Combos[3].GetComponent<Dropdown>().value;
    string in1 = Imputs[0].GetComponent<TMP_InputField>().text.ToLower();
    string in2 = Imputs[1].GetComponent<TMP_InputField>().text.ToLower();
    string in3 = Imputs[2].GetComponent<TMP_InputField>().text.ToLower();
    string in4 = Imputs[3].GetComponent<TMP_InputField>().text.ToLower();
    btnResponder2.SetActive(false);

    // Clears inputs whose dropdown is 2 or 3. in1 to in4 were read before this, and checkCombos
    // already empties those inputs every frame.
    if(c1==2 || c1==3){
        Imputs[0].GetComponent<TMP_InputField>().text = "";
    }
    if(c2==2 || c2==3){
        Imputs[1].GetComponent<TMP_InputField>().text = "";
    }
    if(c3==2 || c3==3){
        Imputs[2].GetComponent<TMP_InputField>().text = "";
    }
    if(c4==2 || c4==3){
        Imputs[3].GetComponent<TMP_InputField>().text = "";
    }

    
    Debug.Log("Respuesta: "+c1+"_"+in1+" "+c2+"_"+in2+" "+c3+"_"+in3+" "+c4+"_"+in4+" ");

    // The overall verdict becomes "incorrecta" if any dropdown or text differs; the else-if chain
    // stops at the first mismatch, which changes only which branch sets it.
    string r = "correcta";

    if(c1 != rCombo[0]){
        r = "incorrecta";
    }else if(c2 != rCombo[1]){
        r = "incorrecta";
    }else if(c3 != rCombo[2]){
        r = "incorrecta";
    }else if(c4 != rCombo[3]){
        r = "incorrecta";
    }else if(in1 != rImputs[0]){
        r = "incorrecta";
    }else if(in2 != rImputs[1]){
        r = "incorrecta";
    }else if(in3 != rImputs[2]){
        r = "incorrecta";
    }else if(in4 != rImputs[3]){
        r = "incorrecta";
    }

    // Per-row result for the markers: a row counts as right only when both its dropdown and its
    // text match. A right dropdown with text "3" against an expected "2" gives false.
    bool[] arregloDeValoresCorrectos = new bool[4];
    if (c1 == rCombo[0] && in1 == rImputs[0]) { arregloDeValoresCorrectos[0] = true; } else { arregloDeValoresCorrectos[0] = false; }
    if (c2 == rCombo[1] && in2 == rImputs[1]) { arregloDeValoresCorrectos[1] = true; } else { arregloDeValoresCorrectos[1] = false; }
    if (c3 == rCombo[2] && in3 == rImputs[2]) { arregloDeValoresCorrectos[2] = true; } else { arregloDeValoresCorrectos[2] = false; }
    if (c4 == rCombo[3] && in4 == rImputs[3]) { arregloDeValoresCorrectos[3] = true; } else { arregloDeValoresCorrectos[3] = false; }
    
    evaluarRespuesta2(r, arregloDeValoresCorrectos);
    }


    /// <summary>
    /// A correct part 1 leaves pregunta at 1 and scores nothing yet, so ApagarResultado moves on to
    /// part 2. A wrong one sets pregunta to 0, marks the star as lost and counts a mala, and the
    /// round ends after the result image.
    /// </summary>
    public void evaluarRespuesta1(string recibida){
       if(recibida == respuesta)
       {
           Debug.Log("Correcto");
         StartCoroutine(MostrarResultado(true));
       }
       else
       {
           Debug.Log("Incorrecto");
           pregunta = 0;
           EvaluarEstrella(false);
           malas++;
           StartCoroutine(MostrarResultado(false));
       }
    }

    /// <summary>
    /// Disables all four option buttons, then paints only the slots whose expected token is X:
    /// bGood if the player chose X there, bBad otherwise. Slots expected to be 0 keep their current
    /// sprite even if X was chosen.
    /// </summary>
    public void colorearOpciones(){

    string c1 = opciones[0].GetComponent<MEDIA_MAS2_Opcion>().valueToSend;
    string c2 = opciones[1].GetComponent<MEDIA_MAS2_Opcion>().valueToSend;
    string c3 = opciones[2].GetComponent<MEDIA_MAS2_Opcion>().valueToSend;
    string c4 = opciones[3].GetComponent<MEDIA_MAS2_Opcion>().valueToSend;

    // Tokens sit at even positions of respuesta because each is one character followed by an
    // underscore.
    char co1 = respuesta[0];
    char co2 = respuesta[2];
    char co3 = respuesta[4];
    char co4 = respuesta[6];

    opciones[0].GetComponent<Button>().interactable = false;
    opciones[1].GetComponent<Button>().interactable = false;
    opciones[2].GetComponent<Button>().interactable = false;
    opciones[3].GetComponent<Button>().interactable = false;

    if(co1 == 'X'){
       if(c1 == "X"){
           opciones[0].GetComponent<Image>().sprite = bGood;
           }else{
               opciones[0].GetComponent<Image>().sprite = bBad;
           }
    }

    if(co2 == 'X'){
       if(c2 == "X"){
           opciones[1].GetComponent<Image>().sprite = bGood;
           }else{
               opciones[1].GetComponent<Image>().sprite = bBad;
           }
    }

    if(co3 == 'X'){
       if(c3 == "X"){
           opciones[2].GetComponent<Image>().sprite = bGood;
           }else{
               opciones[2].GetComponent<Image>().sprite = bBad;
           }
    }

    if(co4 == 'X'){
       if(c4 == "X"){
           opciones[3].GetComponent<Image>().sprite = bGood;
           }else{
               opciones[3].GetComponent<Image>().sprite = bBad;
           }
    }

    
  }

    /// <summary>
    /// Scores the round from the overall verdict and shows the result. It then shows a marker for
    /// each row whose input is active in the hierarchy and hides the other markers with alpha 0.
    /// </summary>
    public void evaluarRespuesta2(string recibida, bool[] arregloRespuestas){
       if(recibida == respuesta2)
       {
           Debug.Log("Correcto");
           EvaluarEstrella(true);
           buenas++;
           StartCoroutine(MostrarResultado(true));
       }
       else
       {
           Debug.Log("Incorrecto");
           EvaluarEstrella(false);
           malas++;
           StartCoroutine(MostrarResultado(false));
       }

       for (int i = 0; i < 4; i++)
       {
           if (Imputs[i].gameObject.activeInHierarchy)
           {
                if (arregloRespuestas[i])
                {
                   imagenesCorrectasIncorrectarParte2[i].overrideSprite = spritesCorrectaIncorrectaParte2[1];
                   imagenesCorrectasIncorrectarParte2[i].color = new Color(255, 255, 255, 255);
                }
                else
                {
                    imagenesCorrectasIncorrectarParte2[i].overrideSprite = spritesCorrectaIncorrectaParte2[0];
                    imagenesCorrectasIncorrectarParte2[i].color = new Color(255, 255, 255, 255);
                }
            }
           else
           {
               imagenesCorrectasIncorrectarParte2[i].color = new Color(255, 255, 255, 0);
           }
       }
    }

    /// <summary>
    /// Clears every part 2 marker; botonContinuar2 calls it when leaving a round.
    /// </summary>
    private void ResetImagenesCorrectiIncorrectoParte2()
    {
        foreach (Image imageCorrectaIncorrecta in imagenesCorrectasIncorrectarParte2)
        {
            imageCorrectaIncorrecta.overrideSprite = null;
            imageCorrectaIncorrecta.color = new Color(255, 255, 255, 0);
        }
    }

     /// <summary>
     /// Paints the star for the current round at index juego. Each round reaches here exactly once,
     /// from a wrong part 1 or from part 2. If estrellasGFX has no entry at juego, only an error is
     /// logged.
     /// </summary>
     private void EvaluarEstrella(bool respuestaCorrecta){
       var situacion =  juego;
       Debug.LogWarning("situacion: "+situacion);
        if(estrellasGFX.Length > situacion)
        {
            if(respuestaCorrecta){
                Debug.Log("IntentandoSetearEstrella");
                estrellasGFX[situacion].overrideSprite = spriteEstrellaConseguida;}
            else{ Debug.LogError("Estrella No Conseguida"); estrellasGFX[situacion].overrideSprite = spriteEstrellaNoConseguida;}
        }
        else{Debug.LogError("ERROR AL PINTAR LAS ESTRELLAS");}
    }

    /// <summary>
    /// Shows the confetti or the try-again image for 2.5 s, then hands off to ApagarResultado,
    /// which hides it.
    /// </summary>
    IEnumerator MostrarResultado(bool respuestaFueCorrecta)
    {
        if (respuestaFueCorrecta)
        {
            imagenCelebracionConfetti.SetActive(true);
            yield return new WaitForSeconds(2.5f);
            ApagarResultado();
        }
        else
        {
            imagenIntentaloDeNuevo.SetActive(true);
            yield return new WaitForSeconds(2.5f);
            ApagarResultado();
        }
    }

    /// <summary>
    /// Chooses the next step from pregunta. At 1 (part 1 right) it fades into part 2 for the same
    /// case; at 2 it ends the round with btnContinuar2; at 0 (part 1 wrong) it ends with
    /// btnContinuar. Both ending branches set pregunta back to 1 for the next round.
    /// </summary>
    void ApagarResultado()
    {
        switch (pregunta)
        {
            case 1:
            pregunta = 2;
            Fade.GetComponent<FadeController>().BeginFade(0);
            // casos[juego] still names the current case, because juego changes only in a continue
            // button.
            StartCoroutine(waitFadePregunta2(casos[juego]));
            imagenCelebracionConfetti.SetActive(false);
            break;

            case 2:
            pregunta = 1;
            imagenCelebracionConfetti.SetActive(false);
            imagenIntentaloDeNuevo.SetActive(false);
            btnContinuar2.SetActive(true);
            break;

            default:
            pregunta = 1;
            imagenCelebracionConfetti.SetActive(false);
            imagenIntentaloDeNuevo.SetActive(false);
            btnContinuar.SetActive(true);
            break;
        }
       
    }

    /// <summary>
    /// Advances after a wrong part 1: empties the scale, raises juego and calls hacerJuego, which
    /// may show the end screen instead of a new round.
    /// </summary>
    public void botonContinuar(){
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().vaciar();
        juego++;
        hacerJuego();
        btnContinuar2.SetActive(false);
        btnContinuar.SetActive(false);
    }

    /// <summary>
    /// Does the same as botonContinuar, and also clears the part 2 markers shown by
    /// evaluarRespuesta2.
    /// </summary>
    public void botonContinuar2(){

        Balanza.GetComponent<MEDIA_MAS2_Balanza>().vaciar();
            juego++;
            hacerJuego();
        btnContinuar2.SetActive(false);
        btnContinuar.SetActive(false);
        ResetImagenesCorrectiIncorrectoParte2();

    }

       //Operaciones a Realizar despues de la primera respuesta
    public void RestaurarBalanza(){
         // Rebuilds the scale for the current case: empties it, recreates the blocks, balances it
         // again and clears multiplicado. ecuacionEquilibrar runs twice, once inside createCase.
         Balanza.GetComponent<MEDIA_MAS2_Balanza>().vaciar();
            createCase(casos[juego]);
            Balanza.GetComponent<MEDIA_MAS2_Balanza>().ecuacionEquilibrar();
            Balanza.GetComponent<MEDIA_MAS2_Balanza>().multiplicado = false;

    }

    /// <summary>
    /// Clones block prefabs into the scale for one case; each createBlock call adds one clone to
    /// the named side, "izquierda" or "derecha". For case 0, three bloques[1] go left and six
    /// bloques[0] go right. An index outside 0 to 9 adds nothing but still balances the scale.
    /// </summary>
    public void createCase(int indice){
        
       switch (indice)
        {
            case 0: //4x - 5 >= 2x - 11  |2

            createBlock(bloques[1],"izquierda");
            createBlock(bloques[1],"izquierda");
            createBlock(bloques[1],"izquierda");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            break;

            case 1://-3x + 8 >= 5x+4  |1

            createBlock(bloques[1],"izquierda");
            createBlock(bloques[1],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            break;

            case 2://2x - 3 >= 30 + (5x + 2)  |2

            createBlock(bloques[4],"izquierda");
            for (int i = 0; i < 9; i++)
            {
                createBlock(bloques[0],"derecha");
            }
          
            break;

            case 3://-9x /-3x + 3 >= 2(3x + 8) /3
            for (int i = 0; i < 5; i++)
            {
                createBlock(bloques[1],"izquierda");
            }
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");

            break;
            case 4://-5x -8 < 2 - (5x +10 )  |2

            for (int i = 0; i < 10; i++)
            {
                createBlock(bloques[0],"izquierda");
            }
            createBlock(bloques[1],"izquierda");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
       
            break;

            case 5://2x/9*3+7 < 5x - 3*2 -> ( (2x/9) *3 ) +7 < 5x - 6      |3

            createBlock(bloques[3],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"izquierda");

            for (int i = 0; i < 12; i++)
            {
                createBlock(bloques[0],"derecha");
            }

            break;
            case 6://5x + 15 /10 < 12(2 - 4x) | 2

            createBlock(bloques[2],"izquierda");
            for (int i = 0; i < 5; i++)
            {
                createBlock(bloques[0],"izquierda");
            }
            for (int i = 0; i < 7; i++)
            {
                createBlock(bloques[0],"derecha");
            }


            break;
            case 7:
            
        
            for (int i = 0; i < 7; i++)
            {
                createBlock(bloques[1],"izquierda");
            }
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[0],"derecha");
              
            break;
            case 8://(2x+3)/5 >= -3x/5 + 3 //*5 -> 2x + 3 >= -3x + 15 1
            
            createBlock(bloques[1],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[1],"derecha");
            createBlock(bloques[1],"derecha");

             break;
            case 9:
         
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"izquierda");
            createBlock(bloques[0],"derecha");
            createBlock(bloques[4],"derecha");
        
            break;
        }
        
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().ecuacionEquilibrar();

    }

    /// <summary>
    /// Runs checkCombos every frame, so the inputs follow dropdown changes as soon as they happen.
    /// </summary>
    private void Update() {
        checkCombos();
    }
    
    /// <summary>
    /// Instantiates the prefab as a child of this manager's transform, then passes the clone and
    /// its side to createBlockInBalanza.
    /// </summary>
    public void createBlock(GameObject block,string lado){
        GameObject aux;
        aux = Instantiate(block,transform);
        Balanza.GetComponent<MEDIA_MAS2_Balanza>().createBlockInBalanza(aux,lado);
        
    }
    
    /// <summary>
    /// Dropdown index 0 or 1 leaves the matching input editable; index 2 or 3 empties and locks it.
    /// Imputs must have at least as many entries as Combos.
    /// </summary>
    public void checkCombos(){

        for(int i= 0;i < Combos.Count; i++)
        {
            if(Combos[i].GetComponent<Dropdown>().value == 0 || Combos[i].GetComponent<Dropdown>().value == 1)
            {
                Imputs[i].GetComponent<TMP_InputField>().interactable = true;
            }
            else{
                Imputs[i].GetComponent<TMP_InputField>().text = "";
                Imputs[i].GetComponent<TMP_InputField>().interactable = false;
            }
        }
        
    }

    /// <summary>
    /// Shows the end canvas and hides the panel that does not apply. A tie counts as a loss. With
    /// five rounds, at least three fully correct rounds are needed to win, since each round adds
    /// one to buenas or malas.
    /// </summary>
    void NivelFinalizado(){
        Debug.Log(buenas +"buenas y "+malas+" malas.");
        canvasFinJuego.SetActive(true);
        if(buenas > malas)
        {
            Debug.Log("Ganaste");
            panelPerdiste.SetActive(false);
        }
        else
        {
            Debug.Log("Perdiste");
            panelGanaste.SetActive(false);
        }
    }

    /// <summary>
    /// Toggles Message on each call, with SeeMessage tracking its state.
    /// </summary>
    public void message(){
     if(SeeMessage){
         SeeMessage = false;
         Message.SetActive(false);
            }
        else
            {
         SeeMessage = true;
         Message.SetActive(true);
            }
    }
}
