/*
 * Steps a sequence of text panels forward and back with two buttons, switching the panel for the
 * current section on and the previous one off. Stepping forward off the end loads the main menu
 * scene through the ChangeScene component on managerEscenas. BtnSiguiente jumps straight to the
 * last panel with both step buttons hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MEDIA_MAS5_AnimacionConcluyamos : MonoBehaviour
{
    [SerializeField]
    private GameObject managerEscenas;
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

    /// <summary>
    /// Index of the visible panel in textosObjetos; the code here only moves it between 0 and
    /// ultimaSeccionAnimacion.
    /// </summary>
    public int seccionActualAnimacion;
    const int ultimaSeccionAnimacion = 5;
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

                // Reaching 5 ends the sequence: from section 4 the index becomes 5, and the scene
                // changes and returns before textosObjetos[5], past the five-element array, would
                // be read.
                if (seccionActualAnimacion >= ultimaSeccionAnimacion)
                {
                    managerEscenas.GetComponent<ChangeScene>().changeSceneString("MEDIA_MAS5_MainMenu");
                   return;
                }
                textosObjetos[seccionActualAnimacion].SetActive(true);
                textosObjetos[seccionActualAnimacion - 1].SetActive(false);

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

                // Back at the first panel there is nothing earlier to show, so the back button is
                // disabled.
                if (seccionActualAnimacion <= 0)
                {
                    btnRetroceder.interactable = false;
                }
            }
        }
    }

    public void BtnSiguiente()
    {
        canvasAnimacion.SetActive(true);
        btnAdelantar.gameObject.SetActive(false);
        btnRetroceder.gameObject.SetActive(false);

        foreach (GameObject obj in textosObjetos)
        {
            if (obj.activeInHierarchy)
            {
                obj.SetActive(false);
            }
        }
        textosObjetos[4].SetActive(true);
    }

}
