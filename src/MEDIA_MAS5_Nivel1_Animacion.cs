/*
 * Steps the level intro through text panels, switching the background from fondosAnimacion[0] to
 * fondosAnimacion[1] after the second panel, and shows iconoGestionDeClase only on section 2.
 * Stepping forward to section 4 hides the whole canvas instead of showing a panel. BtnSiguiente
 * reopens the canvas on the last panel with the second background and the icon showing, and with
 * both step buttons hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MEDIA_MAS5_Nivel1_Animacion : MonoBehaviour
{
    [SerializeField]
    private GameObject canvasAnimacion;
    [SerializeField]
    private Button btnAdelantar;
    [SerializeField]
    private Button btnRetroceder;
    [SerializeField]
    private GameObject[] fondosAnimacion = new GameObject[2];
    [SerializeField]
    private GameObject[] textosObjetos = new GameObject[5];

    [SerializeField]
    private GameObject iconoGestionDeClase;
    public int seccionActualAnimacion;
    /// <summary>
    /// Section 4 is never shown by stepping; textosObjetos[4] is reached only through BtnSiguiente.
    /// </summary>
    const int ultimaSeccionAnimacion = 4;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SiguienteAnteriorImagenAnimacion(bool siguiente)
    {

        if (siguiente)
        {
            if (seccionActualAnimacion < ultimaSeccionAnimacion)
            {

                btnRetroceder.interactable = true;

                seccionActualAnimacion++;

                if (seccionActualAnimacion >= ultimaSeccionAnimacion)
                {
                    canvasAnimacion.SetActive(false);
                    return ;
                }
                textosObjetos[seccionActualAnimacion].SetActive(true);
                textosObjetos[seccionActualAnimacion - 1].SetActive(false);

                // Sections 2 and 3 use the second background; going back to 1 or 0 restores the
                // first.
                if (seccionActualAnimacion > 1)
                {
                    fondosAnimacion[0].SetActive(false);
                    fondosAnimacion[1].SetActive(true);
                }
            }
        }
        else
        {
            if (seccionActualAnimacion > 0)
            {
                btnAdelantar.interactable = true;

                seccionActualAnimacion--;

                textosObjetos[seccionActualAnimacion].SetActive(true);
                textosObjetos[seccionActualAnimacion + 1].SetActive(false);

                if (seccionActualAnimacion <= 0)
                {
                    btnRetroceder.interactable = false;
                }

                if (seccionActualAnimacion <= 1)
                {
                    fondosAnimacion[1].SetActive(false);
                    fondosAnimacion[0].SetActive(true);
                }
            }
        }
        // Runs after either direction, so moving from 1 to 2 turns the icon on and moving away
        // from 2 turns it off; the early return when the canvas closes skips this check.
        if(seccionActualAnimacion == 2)
        {
            iconoGestionDeClase.SetActive(true);
        }
        else
        {
            iconoGestionDeClase.SetActive(false);
        }
    }

    public void BtnSiguiente()
    {
        canvasAnimacion.SetActive(true);
        btnAdelantar.gameObject.SetActive(false);
        btnRetroceder.gameObject.SetActive(false);

        foreach (GameObject obj in fondosAnimacion)
        {
            if (obj.activeInHierarchy)
            {
                obj.SetActive(false);
            }
        }
        fondosAnimacion[1].SetActive(true);
        foreach (GameObject obj in textosObjetos)
        {
            if (obj.activeInHierarchy)
            {
                obj.SetActive(false);
            }
        }
        // Every panel that was active has just been turned off, so panel 4 is the only visible
        // text.
        textosObjetos[4].SetActive(true);
        iconoGestionDeClase.SetActive(true);
    }

}
