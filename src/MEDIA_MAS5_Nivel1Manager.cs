/*
 * Runs a card draw game: each ExtraerCarta call draws a pair of cards and decides whether Alicia
 * or the Sombrerero wins the round. It then stacks a token on the winner's side, updates the score
 * texts and plays the draw animation. A short lockout keeps draws from overlapping, and at most 30
 * tokens are placed per sequence. NuevaSecuencia destroys the tokens tracked in fichas and zeroes
 * the counters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MEDIA_MAS5_Nivel1Manager : MonoBehaviour
{
    /// <summary>
    /// Holds every placed token in draw order so NuevaSecuencia can destroy them; its size matches
    /// the 30-draw cap checked in ExtraerCarta.
    /// </summary>
    GameObject[] fichas = new GameObject[totalDeCartasQueSePuedenSacar];
    [SerializeField]
    private Animator animCartas;

    [SerializeField]
    private Transform parentFichas;

    [SerializeField]
    private Sprite sprCartaRoja;
    [SerializeField]
    private Sprite sprCartaAzul;
    [SerializeField]
    private SpriteRenderer sprRenderCartaIzquierda;
    [SerializeField]
    private SpriteRenderer sprRenderCartaDerecha;


    public bool puedoSacarCarta = true;
    [Space]
    private Text txtAlicia;

    private Text txtSobrerero;


    [SerializeField]
    private GameObject ficha1;
    [SerializeField]
    private GameObject ficha2;


    int numeroTotalDeFichas;
    int numeroFichasAlicia;
    int numeroFichasSombrerero;

    const int totalDeCartasQueSePuedenSacar = 30;
    private void Start()
    {
        txtAlicia = GameObject.Find("Text_Resultados_Alicia").GetComponent<Text>();
        txtSobrerero = GameObject.Find("Text_Resultados_Sombrerero").GetComponent<Text>();
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Picks two of three cards without replacement, one true and two false, and reports an Alicia
    /// win only when both are false: 2/3 for a false first card times 1/2 for a false second gives
    /// a 1/3 chance.
    /// </summary>
    bool SacarCartas()
    {
        List<bool> cartasSacables = new List<bool> { false, true, false};
        bool[] retornar = new bool[2];
        var rand = UnityEngine.Random.Range(0, cartasSacables.Count);
        retornar[0] = cartasSacables[rand];
        cartasSacables.RemoveAt(rand);

        var rand2 = UnityEngine.Random.Range(0, cartasSacables.Count);
        retornar[1] = cartasSacables[rand2];
        if(!retornar[0] && !retornar[1])
        {
            return true;
        }

        return false;

    }

    void InstanciarFicha(GameObject objetoAInstanciar, Vector3 posFicha)
    {
        var gameOb = Instantiate(objetoAInstanciar, posFicha, Quaternion.identity);
        gameOb.transform.parent = parentFichas;
        // Uses the current total as the slot, so ExtraerCarta must increment numeroTotalDeFichas
        // only after this call.
        fichas[numeroTotalDeFichas] = gameOb;
    }

    public void ExtraerCarta()
    {
        if (numeroTotalDeFichas < totalDeCartasQueSePuedenSacar && puedoSacarCarta)
        {
            // Stays false until ResetearPuedoSacarCarta runs 0.3 seconds later, so clicks during
            // the animation draw nothing.
            puedoSacarCarta = false;
            var ganaAlicia = SacarCartas();

            Vector3 posFicha;

            float varDistancia = 0.136f;
            float posZ = 4f;
            float posMovZ = -0.04f;

            var numFicha = UnityEngine.Random.Range(0, 2);

            if (ganaAlicia)
            {
                // Each token sits 0.136 higher and 0.04 nearer in z than the last one on that
                // side; the third Alicia token (count 2) goes to y -2.228, z 3.92.
                posFicha = new Vector3(-5.15f, -2.5f + numeroFichasAlicia * varDistancia, posZ + numeroFichasAlicia * posMovZ);
                numeroFichasAlicia++;
            }
            else
            {
                posFicha = new Vector3(5.15f, -2.5f + numeroFichasSombrerero * varDistancia, posZ + numeroFichasSombrerero * posMovZ);
                numeroFichasSombrerero++;
            }

            if (numFicha == 0)
            {
                InstanciarFicha(ficha1, posFicha);
            }
            else
            {
                InstanciarFicha(ficha2, posFicha);
            }
            ActualizarTextos();
            CambiarSpritesCartasSacadas(ganaAlicia);
            animCartas.Play("AnimSacarCarta");
            Invoke("ResetearPuedoSacarCarta", 0.3f);
            numeroTotalDeFichas++;
            
        }
        
    }

    void ActualizarTextos()
    {
        txtAlicia.text = numeroFichasAlicia.ToString();
        txtSobrerero.text = numeroFichasSombrerero.ToString();
    }

    void CambiarSpritesCartasSacadas(bool ganaAlicia)
    {
        // Two red cards mark an Alicia win, matching the two false cards from SacarCartas;
        // otherwise one red and one blue card appear, with the red on a random side.
        if (ganaAlicia)
        {
            sprRenderCartaDerecha.sprite = sprCartaRoja;
            sprRenderCartaIzquierda.sprite = sprCartaRoja;
        }
        else
        {
            var rand = UnityEngine.Random.Range(0, 2);
            if (rand == 0)
            {
                sprRenderCartaDerecha.sprite = sprCartaRoja;
                sprRenderCartaIzquierda.sprite = sprCartaAzul;
            }else
            {
                sprRenderCartaIzquierda.sprite = sprCartaRoja;
                sprRenderCartaDerecha.sprite = sprCartaAzul;
            }
        }
    }
    public void ResetearPuedoSacarCarta()
    {
        puedoSacarCarta = true;
    }
    public void NuevaSecuencia()
    {
        numeroFichasAlicia = 0;
        numeroFichasSombrerero = 0;
        // Zeroing the counters restarts stacking at the base positions and refills fichas from
        // slot 0.
        numeroTotalDeFichas = 0;

        for (int i = 0; i < fichas.Length; i++)
        {
            Destroy(fichas[i]);
            fichas[i] = null;
        }
        sprRenderCartaIzquierda.sprite = null;
        sprRenderCartaDerecha.sprite = null;
        ActualizarTextos();
    }
}
