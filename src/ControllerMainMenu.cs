/*
 * Drives the main-menu instruction panel and the loading canvas. A numbered button sets the
 * instruction text, shows the panel and fires the "mostrar" animation. Hiding fires "esconder" and
 * deactivates the panel half a second later. A coroutine shows the loading canvas for a given
 * number of seconds. A static event can also close the panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ControllerMainMenu : MonoBehaviour
{
    [SerializeField] private GameObject canvasCarga;

    // Mostar y esconder el panel de instrucciones
    [SerializeField] private GameObject panelInstrucciones;
    [SerializeField] private Button[] botonesInformacion;
    [SerializeField] private Text textosInformacion;
    [SerializeField] private Animator animImagenInstruccion;

    public delegate void Instrucciones();
    /// <summary>
    /// Because this is an event, it can only be raised from inside this class. Each instance
    /// subscribes in OnEnable and unsubscribes in OnDisable, so a disabled menu does not react.
    /// </summary>
    public static event Instrucciones ApagarPanelInstrucciones;

    void OnEnable()
    {
        ApagarPanelInstrucciones += ApagarPanelGameObject;
    }

    void OnDisable()
    {
        ApagarPanelInstrucciones -= ApagarPanelGameObject;
    }

    void Start()
    {
        // The loading canvas starts hidden; ApagarCanvasCarga later shows it for a set time.
        canvasCarga.SetActive(false);
    }


    void Update()
    {

    }

    public void BtnSetearInstruccion(int instruccionNumero)
    {
        SetearInstruccion(instruccionNumero);
    }

    private void SetearInstruccion(int instruccion)
    {
        switch(instruccion)
        {
            case 1:
                textosInformacion.text = "Haz clic sobre el mono. Luego en tu respuesta.";
                break;
            case 2:
                textosInformacion.text = "Info 2";
                break;
            case 3:
                textosInformacion.text = "Info 3";
                break;
            case 4:
                textosInformacion.text = "Info 4";
                break;
            default:
                // A number outside 1-4 logs an error, but the panel is still shown, keeping its
                // previous text.
                Debug.LogError("ERROR SETEANDO LAS INSTRUCCIONES");
                break;
        }
        MostrarInstruccion();
    }

    private void MostrarInstruccion()
    {
        panelInstrucciones.SetActive(true);
        animImagenInstruccion.SetTrigger("mostrar");
    }

    /// <summary>
    /// Triggers the hide animation and turns the panel object off 0.5 s later (ApagarPanel).
    /// </summary>
    public void EsconderInstruccion()
    {
        animImagenInstruccion.SetTrigger("esconder");
        StartCoroutine(ApagarPanel());
    }

    private void ApagarPanelGameObject()
    {
        panelInstrucciones.SetActive(false);
    }

    IEnumerator ApagarPanel()
    {
        yield return new WaitForSeconds(0.5f);
        panelInstrucciones.SetActive(false);
    }

    public void ApagarCanvasCarga(float time)
    {
        StartCoroutine(ApagarCanvasCargaCorrutina(time));
    }

    IEnumerator ApagarCanvasCargaCorrutina(float time)
    {
        canvasCarga.SetActive(true);
        yield return new WaitForSeconds(time);
        canvasCarga.SetActive(false);
    }
}
