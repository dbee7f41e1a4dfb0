/*
 * Sets the instructions text and plays the Animator states that show or hide the instructions,
 * selected by state name.
 */
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS1_BtnsInstrucciones : MonoBehaviour
{
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private Text txtInstrucciones;

    public void CambiarTexto(string texto)
    {
        txtInstrucciones.text = texto;
    }

    public void MostrarInformacion()
    {
        anim.Play("Anim_MostrarInstrucciones");
    }

    public void EsconderInformacion()
    {
        anim.Play("Anim_EsconderInstrucciones");
    }
}
