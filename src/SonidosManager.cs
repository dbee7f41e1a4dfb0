/*
 * Plays two sounds in a repeating 15-second cycle by switching their objects off and on, which
 * restarts them. The countdown plays one sound once it falls below 10 seconds and the other below
 * 3; at zero, ReseteoSonido randomly picks which goes first and restarts the countdown.
 */
using UnityEngine;

public class SonidosManager : MonoBehaviour
{
    [SerializeField]
    private GameObject sonidoMonoEcho;
    [SerializeField]
    private GameObject sonidoMonoEcho2;
    /// <summary>
    /// The constant may be declared after this field because constants are resolved at compile
    /// time.
    /// </summary>
    private float timerSonidosMonos = timerSonidoMonosConst;
    private const float timerSonidoMonosConst = 15.0f;
    /// <summary>
    /// False until the first reset, so the first cycle plays sonidoMonoEcho2 first.
    /// </summary>
    private bool primeroElEcho;
    /// <summary>
    /// Ensures each of the two sounds plays once per cycle: set by the first sound, cleared by the
    /// second.
    /// </summary>
    private bool yaSeHizoPlayAAlgo = false;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        CheckPlaySonido();
    }

    void CheckPlaySonido()
    {
        timerSonidosMonos -= Time.deltaTime;

        // hacer sonido1 entre la decima y segunda
        if (timerSonidosMonos < 10.0f && timerSonidosMonos >= 3.0f && !yaSeHizoPlayAAlgo)
        {
            yaSeHizoPlayAAlgo = true;


            if (primeroElEcho)
            {
                // el reset esta en el objeto, aca estamos llamando sin reset
                sonidoMonoEcho.SetActive(false);
                sonidoMonoEcho.SetActive(true);
            }
            else
            {
                sonidoMonoEcho2.SetActive(false);
                sonidoMonoEcho2.SetActive(true);
            }
        }
        // hacer sonido 2 entre el tercero y el final
        if (timerSonidosMonos < 3.0f && yaSeHizoPlayAAlgo)
        {
            yaSeHizoPlayAAlgo = false;

            if (!primeroElEcho)
            {
                sonidoMonoEcho.SetActive(false);
                sonidoMonoEcho.SetActive(true);
            }
            else
            {
                sonidoMonoEcho2.SetActive(false);
                sonidoMonoEcho2.SetActive(true);
            }
        }

        if (timerSonidosMonos <= 0.0f)
        {
            ReseteoSonido();
        }
    }

    void ReseteoSonido()
    {
        ElegirPrimerSonido();
        yaSeHizoPlayAAlgo = false;
        timerSonidosMonos = timerSonidoMonosConst;
    }

    void ElegirPrimerSonido()
    {
        // Integer Random.Range excludes the upper bound, so this yields 0 or 1, about evenly.
        int numeroRandomPrimerSonido = Random.Range(0, 2);

        if(numeroRandomPrimerSonido == 0)
        {
            primeroElEcho = true; 
        }
        else
        {
            primeroElEcho = false;
        }
    }

}
