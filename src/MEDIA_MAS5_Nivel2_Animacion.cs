/*
 * Steps a tutorial overlay through text panels with forward and back buttons, switching the
 * background for section 2 and showing a class-management icon on the first section. In its normal
 * mode, sections 0 to 3 are shown one at a time, and moving forward past 3 closes the overlay.
 * BtnSiguiente switches to a second mode: it clears the tokens of MEDIA_MAS5_Nivel2Manager on the
 * same object and reopens the overlay on text 4. From then on the buttons only swap between texts
 * 4 and 5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MEDIA_MAS5_Nivel2_Animacion : MonoBehaviour
{
    [SerializeField] GameObject canvasAnimacion = null;

    [SerializeField] GameObject[] fondosAnimacion = new GameObject[2];
    [SerializeField] GameObject[] textosObjetos = new GameObject[5];
    [SerializeField] Button btnAdelantar = null;
    [SerializeField] Button btnRetroceder = null;
    [SerializeField] GameObject iconoGestionDeClase = null;

    public int seccionActualAnimacion;
    /// <summary>
    /// Reaching this section closes the overlay instead of showing a text.
    /// </summary>
    const int ultimaSeccionAnimacion = 4;

    /// <summary>
    /// Once BtnSiguiente sets it, nothing here clears it, so navigation stays in the two-page mode.
    /// </summary>
    private bool gestionDeClaseDespuesDeRecursoActivado;

    /// <summary>
    /// 0 while text 4 is shown and 1 while text 5 is shown, in the second mode.
    /// </summary>
    private int parteActualPantallaSiguiente;

    // Start is called before the first frame update
    void Start()
    {


        
        

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// siguiente true moves forward one page and false moves back; the buttons are made
    /// non-interactable at the ends of the range.
    /// </summary>
    public void SiguienteAnteriorImagenAnimacion(bool siguiente)
    {
        //true es adelante, false retrocede
        if (siguiente)
        {
            if (!gestionDeClaseDespuesDeRecursoActivado)
            {
                if (seccionActualAnimacion < ultimaSeccionAnimacion)
                {
                    btnRetroceder.interactable = true;
                    seccionActualAnimacion++;

                    // Stepping from 3 to 4 hides the overlay and returns early, so the background
                    // and icon below are not updated.
                    if (seccionActualAnimacion >= ultimaSeccionAnimacion)
                    {
                        canvasAnimacion.SetActive(false);
                        return;
                    }
                    else
                    {
                        textosObjetos[seccionActualAnimacion].SetActive(true);
                        textosObjetos[seccionActualAnimacion - 1].SetActive(false);
                    }
                }
            }
            else
            {
                if (parteActualPantallaSiguiente == 0)
                {
                    textosObjetos[5].SetActive(true);
                    textosObjetos[4].SetActive(false);
                    parteActualPantallaSiguiente++;
                    btnRetroceder.interactable = true;
                    btnAdelantar.interactable = false;
                }

            }
        }
        else
        {
            if (!gestionDeClaseDespuesDeRecursoActivado)
            {
                if (seccionActualAnimacion > 0)
                {
                    btnAdelantar.interactable = true;
                    seccionActualAnimacion--;
                    textosObjetos[seccionActualAnimacion].SetActive(true);


                    // Hiding the following page after showing the current one keeps a single text
                    // visible.
                    textosObjetos[seccionActualAnimacion + 1].SetActive(false);

                    if (seccionActualAnimacion <= 0)
                    {
                        btnRetroceder.interactable = false;

                    }
                }
            }
            else
            {
                if (parteActualPantallaSiguiente == 1)
                {
                    textosObjetos[5].SetActive(false);
                    textosObjetos[4].SetActive(true);
                    parteActualPantallaSiguiente--;
                    btnRetroceder.interactable = false;
                    btnAdelantar.interactable = true;
                }

            }

        }



        //checa la seccion actual y lo que debería de hacer
        switch (seccionActualAnimacion)
        {
            // Only section 2 uses the second background; any other value restores the first.
            case 2:

                fondosAnimacion[0].SetActive(false);
                fondosAnimacion[1].SetActive(true);

                break;

            default:

                fondosAnimacion[1].SetActive(false);
                fondosAnimacion[0].SetActive(true);

                break;
        }

        // The icon shows on the first section and throughout the second mode.
        if(seccionActualAnimacion == 0 || gestionDeClaseDespuesDeRecursoActivado)
        {
            iconoGestionDeClase.SetActive(true);
        }
        else
        {
            iconoGestionDeClase.SetActive(false);
        }

    }

    /// <summary>
    /// Needs MEDIA_MAS5_Nivel2Manager on the same GameObject. It hides all backgrounds and texts
    /// before showing background 0 and text 4, so nothing from the earlier pass remains. Back is
    /// disabled because text 4 is the first page of this mode.
    /// </summary>
    public void BtnSiguiente()
    {
        gestionDeClaseDespuesDeRecursoActivado = true;
        GetComponent<MEDIA_MAS5_Nivel2Manager>().BorrarFichas();
        canvasAnimacion.SetActive(true);


        foreach (GameObject fondos in fondosAnimacion)
        {
            if (fondos.activeInHierarchy)
            {
                fondos.SetActive(false);
            }
        }
        fondosAnimacion[0].SetActive(true);

        foreach (GameObject textos in textosObjetos)
        {
            if (textos.activeInHierarchy)
            {
                textos.SetActive(false);
            }
        }
        textosObjetos[4].SetActive(true);


        btnAdelantar.gameObject.SetActive(true);
        btnRetroceder.gameObject.SetActive(true);
        btnRetroceder.interactable = false;

        iconoGestionDeClase.SetActive(true);
    }
}
