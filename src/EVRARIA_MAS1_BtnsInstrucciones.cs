/*
 * Drives an instruction panel: sets its text on request and plays Animator states that show or
 * hide it.
 */
using UnityEngine;
using UnityEngine.UI;


public class EVRARIA_MAS1_BtnsInstrucciones : MonoBehaviour
{
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private Text txtInstrucciones;

    public void CambiarTexto(string texto) {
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
