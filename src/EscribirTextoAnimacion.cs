/*
 * Types the talking monkey's dialogue one character at a time, in two sequences: a context
 * introduction and a later explanation. Each step stops any line still being typed and starts the
 * next line chosen by a step counter. If the monkey is not already talking, it fires "hablar"; the
 * typing coroutine fires "esperar" when the line ends. The context sequence starts two seconds
 * after Start. After its fourth line, it hides its canvas and asks the ControllerMainMenu on the
 * same object to show the loading canvas. SetearAnimacionSistematizacion reopens the canvas for
 * the second sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EscribirTextoAnimacion : MonoBehaviour
{
    private ControllerMainMenu controllerMainMenuInstance;

    private Text textoAnimacion;
    private Animator animMonoParlante;
    private GameObject canvasAnimacionContexto;
    private GameObject monoParlante;
    private GameObject btn_siguienteParteAnimContexto;
    private GameObject btn_siguienteParteAnimSistematizacion;

    /// <summary>
    /// Set when "hablar" fires and cleared when a line finishes typing. If the next press cuts a
    /// line short, the flag stays true, so "hablar" is not sent again while the monkey is still
    /// talking.
    /// </summary>
    private bool hablando;

    /// <summary>
    /// Both counters start at 1 and are incremented after each call, so they hold the step the next
    /// call will run.
    /// </summary>
    private int textoActualAnimContexto = 1;
    private int textoActualAnimSistematizacion = 1;

    /// <summary>
    /// A '#' in these lines is typed as a line break rather than shown.
    /// </summary>
    private string textoAnimacionContexto1 = "¡Hola amigos!#Soy Doroteo y vivo en la selva...";
    private string textoAnimacionContexto2 = "Mi comida favorita son los plátanos, pero también me gusta comer otras frutas...";
    private string textoAnimacionContexto3 = "Mmmm creo que me dio hambre... # Voy a recoger algunas frutas para comer";
    private string textoAnimacionContexto4 = "Acompáñame a la selva y ayúdame a saber, cómo cuantas frutas logro esconder...";

    private string textoAnimacionSistematizacion1 = "¿Cómo supiste cuánta fruta escondía?";
    private string textoAnimacionSistematizacion2 = "¿Como no alcanzabas a contar y no era necesario saber la cantidad exacta...?";
    private string textoAnimacionSistematizacion3 = "¡Estimaste!";
    private string textoAnimacionSistematizacion4 = "¿La estimación es un proceso mental que te permite encontrar una cantidad cercada o aproximada a partir de la observación de un referente.";
    private string textoAnimacionSistematizacion5 = "El referente puede estar dado, como los grupos de frutas, o puedes elegirlo.";
    private string textoAnimacionSistematizacion6 = "Mi referencia serán 10 bolitas";
    private string textoAnimacionSistematizacion7 = "¿Cuál referente elegirías tú?, ¿por qué?";

    private List<char> caractesDeLinea = new List<char>();

    private List<string> textoAnimacionContexto = new List<string>()
        {
            "",
            ""
        };

    private List<string> textoAnimacionSistematizacion = new List<string>()
        {
            "",
            "",
            };
    private void Awake()
    {
        // ControllerMainMenu must be on this same GameObject, because step 5 of the context
        // sequence calls it.
        controllerMainMenuInstance = GetComponent<ControllerMainMenu>();
        textoAnimacion = GameObject.Find("txt_dialogoMono").GetComponent<Text>();
        animMonoParlante = GameObject.Find("mono_parlante_animaciones").GetComponent<Animator>();
        canvasAnimacionContexto = GameObject.Find("Canvas_Animacion_Contexto");
        btn_siguienteParteAnimContexto = GameObject.Find("btn_siguienteParteAnimacionContexto");
        btn_siguienteParteAnimSistematizacion = GameObject.Find("btn_siguienteParteAnimSistematizacion");
        // GameObject.Find only sees active objects, so all of these must be active at Awake. The
        // explanation button is then hidden until SetearAnimacionSistematizacion turns it on.
        btn_siguienteParteAnimSistematizacion.SetActive(false);

        monoParlante = animMonoParlante.gameObject;
    }

    void Start()
    {
        // Invoked by method name, so the string must match AnimacionContexto exactly.
        Invoke("AnimacionContexto", 2f);
    }


    void Update()
    {
    }
    public void ActivarAnimacionContexto()
    {
        AnimacionContexto();
    }
    private void AnimacionContexto()
    {
        // Stopping coroutines cancels a line still being typed, so two coroutines never write into
        // the same Text at once.
        StopAllCoroutines();
        switch (textoActualAnimContexto)
        {
            case 1:
                EscribirTextoSegunArreglo(textoAnimacionContexto1, 0.1f);
                break;
            case 2:
                EscribirTextoSegunArreglo(textoAnimacionContexto2, 0.1f);
                break;
            case 3:
                EscribirTextoSegunArreglo(textoAnimacionContexto3, 0.1f);
                break;
            case 4:
                EscribirTextoSegunArreglo(textoAnimacionContexto4, 0.1f);
                break;
            // Step 5 closes the context dialogue and shows the loading canvas for 2.5s. No line is
            // typed, so the monkey is left not talking for the explanation dialogue.
            case 5:
                hablando = false;
                canvasAnimacionContexto.SetActive(false);
                monoParlante.SetActive(false);
                btn_siguienteParteAnimContexto.SetActive(false);
                controllerMainMenuInstance.ApagarCanvasCarga(2.5f);
                break;
            default:
                Debug.LogError("ERROR AL ESCRIBIR LOS TEXTOS DE ANIMACION");
                break;
        }

        // The < 5 check keeps step 5 from restarting the talking animation. After step 5 the
        // counter is 6, so any further call reaches the default case and logs an error.
        if (hablando == false && textoActualAnimContexto < 5)
        {
            hablando = true;
            animMonoParlante.SetTrigger("hablar");
        }
        textoActualAnimContexto++;
    }


    public void SetearAnimacionSistematizacion()
    {
        canvasAnimacionContexto.SetActive(true);
        monoParlante.SetActive(true);
        btn_siguienteParteAnimSistematizacion.SetActive(true);
        Invoke("ActivarAnimacionSistematizacion", 0.4f);
    }

    public void ActivarAnimacionSistematizacion()
    {
        AnimacionSistematizacion();
    }

    private void AnimacionSistematizacion()
    {
        StopAllCoroutines();
        switch (textoActualAnimSistematizacion)
        {
            case 1:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion1, 0.05f);
                break;
            case 2:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion2, 0.05f);
                break;
            case 3:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion3, 0.05f);
                break;
            case 4:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion4, 0.05f);
                break;
            case 5:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion5, 0.05f);
                break;
            case 6:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion6, 0.05f);
                break;
            case 7:
                EscribirTextoSegunArreglo(textoAnimacionSistematizacion7, 0.05f);
                break;
            // Step 8 hides the canvas and monkey but still reaches the check below, so "hablar"
            // fires if hablando is false.
            case 8:
                canvasAnimacionContexto.SetActive(false);
                monoParlante.SetActive(false);
                break;
            default:
                Debug.LogError("ERROR AL ESCRIBIR LOS TEXTOS DE ANIMACION");
                break;
        }

        if (hablando == false)
        {
            hablando = true;
            animMonoParlante.SetTrigger("hablar");
        }
        textoActualAnimSistematizacion++;
    }


    private void EscribirTextoSegunArreglo(string texto, float time)
    {
        StartCoroutine(EscribirSiguienteChar(texto, time));
    }

    /// <summary>
    /// Each character waits timeToWrite before it is added, so a 20-character line at 0.1 s takes
    /// about 2 s. The text is built up in textoFinal and assigned whole after each character.
    /// </summary>
    IEnumerator EscribirSiguienteChar(string texto, float timeToWrite)
    {
        char[] charArr = texto.ToCharArray();

        // Clearing first makes the new line replace whatever was shown, including a partly typed
        // previous line.
        textoAnimacion.text = "";
        string textoFinal = textoAnimacion.text;
        for(int i = 0; i < charArr.Length; i++)
        {
            yield return new WaitForSeconds(timeToWrite);

            if (charArr[i] == '#')
            {
                textoFinal += "\n";
            }
            else
            {
                textoFinal += charArr[i].ToString();
            }
            
            
            textoAnimacion.text = textoFinal;
        }
        Debug.Log("FIN ESCRIBIR TEXTO 1");
        // Only reached when the whole line has been typed; a line cut off by StopAllCoroutines
        // never sends "esperar" and never clears hablando.
        animMonoParlante.SetTrigger("esperar");
        hablando = false;
    }
}
