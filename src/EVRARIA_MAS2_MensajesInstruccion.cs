/*
 * Shows an instruction message panel: CambiarMensajeInfo writes the text into the TextMeshPro
 * label and then plays the opening animation, while CerrarMensajeInfo plays the closing one, with
 * both animator states chosen by name.
 */
using TMPro;
using UnityEngine;

public class EVRARIA_MAS2_MensajesInstruccion : MonoBehaviour
{
    #region------------------------ Variables privadas
    [SerializeField]
    private Animator anim;

    [SerializeField]
    private TextMeshProUGUI txtMensajeInfo;
    #endregion

    #region------------------------ Funciones públicas para los botones
    public void CambiarMensajeInfo(string mensaje)
    {
        txtMensajeInfo.text = mensaje;
        AbrirMensajeInfo();
    }
    public void AbrirMensajeInfo()
    {
        anim.Play("animMensajeInfo_abrir");
    }

    public void CerrarMensajeInfo()
    {
        anim.Play("animMensajeInfo_cerrar");
    }

    #endregion
}
