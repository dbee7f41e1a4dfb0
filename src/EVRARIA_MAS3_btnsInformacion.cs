/*
 * Shows a text panel: sets its text, plays an open or close animation, and switches whether its
 * Image catches clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_MAS3_btnsInformacion : MonoBehaviour
{

    public Text txtInformacion;
    private Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }
    public void CambiarTexto (string textoQueEntrego)
    {
        txtInformacion.text = textoQueEntrego;
        AbrirInformacion();
        gameObject.GetComponent<Image>().raycastTarget = true;
    }
    public void AbrirInformacion ()
    {
        anim.Play("animAbrirInformacion");
    }
    public void CerrarInformacion()
    {
        anim.Play("AnimCerrarInformacion");
        // Clearing raycastTarget lets clicks pass through the closed panel to the UI behind it.
        gameObject.GetComponent<Image>().raycastTarget = false;
    }

}
