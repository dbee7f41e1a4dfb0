using UnityEngine;
using TMPro;

/// <summary>
/// The launcher's message box, on Message. Whoever opens it sets the text, which buttons can be
/// clicked and the action; confirmar runs that action (deleteFromLocal asks Desplegador to delete
/// codigo) and both buttons close it.
/// </summary>
public class GestorMessageController : MonoBehaviour
{
    public TextMeshProUGUI textoMessage;
    public GameObject ButtonConf;
    public GameObject ButtonCancel;
    public string action;
    public GameObject Desplegador;
    public int id;
    public string codigo;

    public void confirmar()
    {
        if (action == "deleteFromLocal")
        {
            Desplegador.SendMessage("deleteMAS", codigo);
        }
        cancelar();
    }

    public void cancelar()
    {
        gameObject.SetActive(false);
    }
}
