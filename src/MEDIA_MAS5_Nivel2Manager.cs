/*
 * Simulates 500 rounds of drawing two cards from a three-card deck and lets a slider reveal them
 * one at a time. InstanciarFichas fills resultados500 through SacarCartas and spawns one hidden
 * token per round: in Alicia's stack when both drawn cards are of the doubled colour, and in the
 * Sombrerero's otherwise. CambiarValoresTextosResultados reads the slider value, shows that many
 * tokens, recounts the wins and shows the cards of the last revealed round. Near the end of the
 * slider it adds one point to the overall winner. NuevaSecuencia destroys everything and rebuilds
 * a fresh sequence, and reseteandoSecuencia keeps the display work idle while that rebuild is
 * pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;

public class MEDIA_MAS5_Nivel2Manager : MonoBehaviour
{

    [SerializeField] Transform parentFichas = null;
    [SerializeField] Sprite sprCartaRoja = null;
    [SerializeField] Sprite sprCartaAzul = null;
    [SerializeField] SpriteRenderer sprRenderCartaIzquierda = null;
    [SerializeField] SpriteRenderer sprRenderCartaDerecha = null;

    /// <summary>
    /// Slot i holds the token for round i of resultados500, and CambiarValoresTextosResultados
    /// shows or hides tokens by that same index.
    /// </summary>
    GameObject[] fichas = new GameObject[500];

    /// <summary>
    /// Per-column token counts, used as the stack height of the next token's y position;
    /// NuevaSecuencia zeroes them before rebuilding.
    /// </summary>
    int[] fichasEnColumnasAlicia = new int[5];
    int[] fichasEnColumnasSombrerero = new int[5];

    [SpaceAttribute]
    Text txtAlicia;
    Text txtSobrerero;
    public Text txtGanadasAlicia;
    public Text txtGanadasSombrerero;

    [SerializeField] GameObject ficha1 = null;
    [SerializeField] GameObject ficha2 = null;

    private int numeroTotalDeFichas;
    private Slider sliderResultados;
    private List<bool> resultados500 = new List<bool>();
    float currentSliderValue;

    public int vecesGanoAlicia, vecesGanoSombrerero;
    public int totalGanadasAlicia, totalGanadasSombrerero;
    /// <summary>
    /// reseteandoSecuencia is true from NuevaSecuencia until the rebuild finishes; sliderTope makes
    /// the end-of-slider tally run once per sequence; canreset lets NuevaSecuencia run only after
    /// that tally.
    /// </summary>
    bool reseteandoSecuencia;
    bool sliderTope;
    bool canreset;
    public GameObject btnNuevaSecuencia;
    // Start is called before the first frame update
    void Start()
    {
        txtAlicia = GameObject.Find("Text_Resultados_Alicia").GetComponent<Text>();
        txtSobrerero = GameObject.Find("Text_Resultados_Sombrerero").GetComponent<Text>();
        sliderResultados = GameObject.Find("Slider_Juego").GetComponent<Slider>();

        // Tokens are built later, inside the coroutine; the new-sequence button stays disabled
        // until the slider passes its end threshold.
        StartCoroutine(InstanciarFichas());
        btnNuevaSecuencia.GetComponent<Button>().interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        
        

        if (Input.GetKeyDown(KeyCode.A))
        {
            
        }
    }

    /// <summary>
    /// Draws two cards without replacement from two false entries and one true, and returns true
    /// only when both drawn are false. Example: first index 0 gives false and is removed, leaving
    /// [true, false]; second index 1 gives false, so the result is true. The chance is 2/3 × 1/2 =
    /// 1/3, and a true result counts as a win for Alicia.
    /// </summary>
    private bool SacarCartas()
    {
        List<bool> listaDeColores = new List<bool>();
        listaDeColores.Add(false);
        listaDeColores.Add(true);
        listaDeColores.Add(false);

        bool[] cartasSacadas = new bool[2];

        int indexCarta1 = UnityEngine.Random.Range(0, listaDeColores.Count);
        cartasSacadas[0] = listaDeColores[indexCarta1];
        // Removing the first card makes the second draw come from the two remaining cards, so the
        // same card cannot be drawn twice.
        listaDeColores.RemoveAt(indexCarta1);

        int indexCarta2 = UnityEngine.Random.Range(0, listaDeColores.Count);
        cartasSacadas[1] = listaDeColores[indexCarta2];

        return !cartasSacadas[0] && !cartasSacadas[1];
    }


    /// <summary>
    /// Treats the slider value N as the number of revealed rounds: it tallies wins over rounds 0 to
    /// N-1, shows exactly those tokens and hides the rest, then shows the cards of round N-1.
    /// </summary>
    public void CambiarValoresTextosResultados()
    {
        // Skipped while a rebuild is pending, since fichas and resultados500 are being replaced
        // then.
        if (!reseteandoSecuencia)
        {
            vecesGanoAlicia = 0;
            vecesGanoSombrerero = 0;

            for (int i = 0; i < sliderResultados.value; i++)
            {
                if (resultados500[i] == true)
                {
                    vecesGanoAlicia++;
                }
                else
                {
                    vecesGanoSombrerero++;
                }
            }

            // Tokens below N are activated and tokens from N to 499 are deactivated, so moving the
            // slider backwards hides tokens again.
            for (int i = 0; i < sliderResultados.value; i++)
            {
                if (!fichas[i].activeInHierarchy)
                {
                    fichas[i].SetActive(true);
                }
            }

            for (int i = (int)sliderResultados.value; i < 500; i++)
            {
                if (fichas[i].activeInHierarchy)
                {
                    fichas[i].SetActive(false);
                }
            }

            txtAlicia.text = vecesGanoAlicia.ToString();
            txtSobrerero.text = vecesGanoSombrerero.ToString();

            if(sliderResultados.value > 0)
            {
                Debug.Log("Revisando");
                // Round N-1 is the last revealed one; for N = 3 the cards of resultados500[2] are
                // shown.
                var selectedResul = ((int)sliderResultados.value) - 1;
                Debug.Log(selectedResul);
                if(resultados500[selectedResul])
                {
                    //pintar de rojas las cartas de la posicion elegida
                    sprRenderCartaIzquierda.sprite = sprCartaRoja;
                    sprRenderCartaDerecha.sprite = sprCartaRoja;
                }
                else
                {
                    //pintar una carta de cada color
                    var randomizeCarta = UnityEngine.Random.Range(0, 2);
                    if(randomizeCarta == 1)
                    {
                        sprRenderCartaIzquierda.sprite = sprCartaRoja;
                        sprRenderCartaDerecha.sprite = sprCartaAzul;
                    }
                    else
                    {
                        sprRenderCartaIzquierda.sprite = sprCartaAzul;
                        sprRenderCartaDerecha.sprite = sprCartaRoja;
                    }
                    
                }
            }
            else
            {
                // At N = 0 no round is revealed, so both card slots are emptied.
                sprRenderCartaIzquierda.sprite = null;
                sprRenderCartaDerecha.sprite = null;
            }

        }

        // Past 485 the sequence counts as finished: sliderTope blocks repeat tallies until
        // NuevaSecuencia clears it, and only then is the new-sequence button enabled.
        if(sliderResultados.value > 485 && !sliderTope)
        {
            sliderTope = true;
            Debug.Log("Final de la linea");
            updateTotales();
            canreset = true;
            btnNuevaSecuencia.GetComponent<Button>().interactable = true;
        }
    }



    /// <summary>
    /// Waits 0.3 s, draws all 500 results, then after the end of the frame spawns one inactive
    /// token per result under parentFichas.
    /// </summary>
    IEnumerator InstanciarFichas()
    {
        yield return new WaitForSeconds(.3f);

        resultados500.Clear();
        for (int i = 0; i < 500; i++)
        {

            resultados500.Add(SacarCartas());
            Debug.Log(resultados500[i]);
        }

        yield return new WaitForEndOfFrame();

        for (int i = 0; i < 500; i++)
        {


            Vector3 posFicha;
            float posEnX;

            float valDistFichasY = 0.01f;
            float valDistFichasZ = 0.01f;

            bool esFichaAlicia = false;

            // The column is fixed at 2, so Alicia's tokens stack at x = -5.12 and the Sombrerero's
            // at x = 5.15.
            int colRandomElegir = 2;

           
            if(resultados500[i])
            {

                fichasEnColumnasAlicia[colRandomElegir]++;
                esFichaAlicia = true;


                switch (colRandomElegir)
                {
                    case 0:
                        posEnX = -6.98f;
                        break;
                    case 1:
                        posEnX = -6.08f;
                        break;
                    case 2:
                        posEnX = -5.12f;
                        break;
                    case 3:
                        posEnX = -4.16f;
                        break;
                    case 4:
                        posEnX = -3.26f;
                        break;
                    default:
                        posEnX = 0;
                        Debug.LogError("ERROR AL ASIGNA EL VALOR DE posEnX");
                        break;
                }
                // Height grows 0.01 per token already in the column and depth 0.01 per round: the
                // third Alicia token sits at y = -3 + 3 × 0.01 = -2.97.
                posFicha = new Vector3(posEnX, -3 + ((fichasEnColumnasAlicia[colRandomElegir]) * valDistFichasY), ((i) * valDistFichasZ));

            }
            else
            {

                
                fichasEnColumnasSombrerero[colRandomElegir]++;
                esFichaAlicia = false;



                switch (colRandomElegir)
                {
                    case 0:
                        posEnX = 3.14f;
                        break;
                    case 1:
                        posEnX = 4.04f;
                        break;
                    case 2:
                        posEnX = 5.15f;
                        break;
                    case 3:
                        posEnX = 5.96f;
                        break;
                    case 4:
                        posEnX = 6.86f;
                        break;
                    default:
                        posEnX = 0;
                        Debug.LogError("ERROR AL ASIGNA EL VALOR DE posEnX");
                        break;
                }

                posFicha = new Vector3(posEnX, -3 + ((fichasEnColumnasSombrerero[colRandomElegir]) * valDistFichasY), (i) * valDistFichasZ);
            }

            int fichaARandomizar = UnityEngine.Random.Range(0, 2);
            GameObject fichaInstanciada;
         
            if (esFichaAlicia)
            {
                fichaInstanciada = Instantiate(ficha1, posFicha, Quaternion.identity);
            }
            else
            {
                fichaInstanciada = Instantiate(ficha2, posFicha, Quaternion.identity);
            }
            fichaInstanciada.transform.parent = parentFichas;
            // Sorting order rises with the round index, so later tokens render over earlier ones
            // in the same stack.
            fichaInstanciada.GetComponent<SpriteRenderer>().sortingOrder = i + 6;

            numeroTotalDeFichas++;

            fichas[i] = fichaInstanciada;
            // Tokens start hidden, and CambiarValoresTextosResultados reveals them according to
            // the slider value.
            fichas[i].SetActive(false);



        }
        Debug.Log("CARGA LISTA!!!!");
        // Clearing the flag here lets the slider handler resume only after every slot of fichas is
        // filled.
        reseteandoSecuencia = false;


    }

    /// <summary>
    /// Adds one sequence win to whoever won more revealed rounds; a tie counts for the Sombrerero.
    /// </summary>
    public void updateTotales()
    {
        if(vecesGanoAlicia > vecesGanoSombrerero)
        {
            totalGanadasAlicia++;
        }
        else
        {
            totalGanadasSombrerero++;
        }
        txtGanadasAlicia.text = totalGanadasAlicia.ToString();
        txtGanadasSombrerero.text = totalGanadasSombrerero.ToString();
    }

    /// <summary>
    /// Destroys every token and clears its slot; unlike NuevaSecuencia, it leaves counters, texts
    /// and the results list untouched.
    /// </summary>
    public void BorrarFichas()
    {

        for (int i = 0; i < fichas.Length; i++)
        {
            Destroy(fichas[i]);
            fichas[i] = null;
        }
    }

    /// <summary>
    /// Runs only after the end-of-slider tally has set canreset. It locks the button and raises
    /// reseteandoSecuencia so the slider handler skips its display work until the rebuild ends,
    /// then destroys the old tokens and zeroes the counters.
    /// </summary>
    public void NuevaSecuencia()
    {
        if(canreset)
        {
            canreset = false;
            btnNuevaSecuencia.GetComponent<Button>().interactable = false;
            reseteandoSecuencia = true;

            for (int i = 0; i < fichas.Length; i++)
            {
                Destroy(fichas[i]);
                fichas[i] = null;
            }

            sliderResultados.value = 0;
            numeroTotalDeFichas = 0;
            currentSliderValue = 0;
            vecesGanoAlicia = 0;
            vecesGanoSombrerero = 0;
            txtAlicia.text = "0";
            txtSobrerero.text = "0";
            sprRenderCartaDerecha.sprite = null;
            sprRenderCartaIzquierda.sprite = null;

            // Column counts must return to zero, or the new tokens would stack above the old
            // heights.
            for (int i = 0; i < 5; i++)
            {
                fichasEnColumnasAlicia[i] = 0;
                fichasEnColumnasSombrerero[i] = 0;
            }

            // The coroutine waits 0.3 seconds before it builds tokens, and clears
            // reseteandoSecuencia once fichas holds them.
            StartCoroutine(InstanciarFichas());
            // sliderTope is cleared so the next sequence can reach its own tally.
            sliderTope = false;
        }

    }


}
