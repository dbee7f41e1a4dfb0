/*
 * Toggles one GameObject on and off from a button and switches the label of the button's first
 * child. Showing the object sets the label to texto2, and hiding it sets texto1. Every object in
 * objetosAEsconder is deactivated on each call, whatever the toggle direction.
 */
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_RTA2_MostrarEsconder : MonoBehaviour
{
    private bool objetoSiendoMostrado;

    [SerializeField]
    private GameObject objeto;

    [SerializeField]
    private GameObject[] objetosAEsconder;

    [SerializeField]
    private string texto1;
    [SerializeField]
    private string texto2;


    public void MostarEsconderGameObject()
    {
        // Requires the first child of this object to carry a legacy UI Text.
        Text texto = this.gameObject.transform.GetChild(0).GetComponent<Text>();
        // activeInHierarchy is false for an object that is active itself but has an inactive
        // parent, so in that case the call activates it again instead of hiding it.
        if (objeto.activeInHierarchy == false) // si objeto esta false
        {
            objetoSiendoMostrado = true;
            objeto.SetActive(true);
            CambiarTexto(false, texto);
        }
        else
        {
            objetoSiendoMostrado = false;
            objeto.SetActive(false);
            CambiarTexto(true, texto);
        }

        // Runs on both branches, so these objects stay hidden after any press.
        foreach (GameObject o in objetosAEsconder)
        {
            o.SetActive(false);
        }
    }

    private void CambiarTexto(bool textoUno, Text texto)
    {
        if (textoUno)
        {
            texto.text = texto1;
        }
        else
        {
            texto.text = texto2;
        }
    }
}
