using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles the hint: the compass image and the hint text together.
/// </summary>
public class EVRARIA_MAS3_Pista_Nivel1 : MonoBehaviour
{
    /// <summary>
    /// En esta clase establecemos la pista que tendrán los jugadores en el primer nivel que contiene
    /// una guía para poder responder las preguntas del juego, esta pista será un botón que volverá visible
    /// la pista que está contenida en sí misma y después, si el jugador presiona nuevamente el botón, volverá a
    /// esconderse la pista.
    /// </summary>
    private GameObject gameObject_puntosCaldinales;
    private GameObject gameObject_textoPista;

    private bool pistaSiendoMostrada;
    // Start is called before the first frame update
    void Start()
    {
        // Both objects are found while active, because Find skips inactive ones, and only then
        // hidden.
        gameObject_puntosCaldinales = GameObject.Find("Image_pista_puntosCardinales");
        gameObject_textoPista = GameObject.Find("Image_pista_texto");
        gameObject_puntosCaldinales.SetActive(false);
        gameObject_textoPista.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Shows or hides both hint parts together. The flag tracks the current state so each press
    /// flips it.
    /// </summary>
    public void MostrarEsconderPista()
    {
        if (pistaSiendoMostrada)
        {
            gameObject_puntosCaldinales.SetActive(false);
            gameObject_textoPista.SetActive(false);
        }
        else
        {
            gameObject_puntosCaldinales.SetActive(true);
            gameObject_textoPista.SetActive(true);
        }
        pistaSiendoMostrada = !pistaSiendoMostrada;
    }
}
