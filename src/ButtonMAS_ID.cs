using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On a catalog card's install, update and delete buttons. JsonWebReader sets id (the activity's
/// place in the catalog) and, on the delete button, codigo and Message; delete asks first.
/// </summary>
public class ButtonMAS_ID : MonoBehaviour
{
    public GameObject JsonWebReader;
    public GameObject Message;
    public int id;
    public string codigo;

    public void instalar()
    {
        JsonWebReader.GetComponent<JsonWebReader>().add(id);
    }

    public void actualizar()
    {
        JsonWebReader.GetComponent<JsonWebReader>().update(id);
    }

    public void borrar()
    {
        Message.SetActive(true);
        Message.GetComponent<GestorMessageController>().textoMessage.text = "¿Esta seguro que desea eliminar este recurso? (Necesita internet para volver a descargarlo mas adelante)";
        Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(true);
        Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(true);
        Message.GetComponent<GestorMessageController>().ButtonConf.GetComponent<Button>().interactable = true;
        Message.GetComponent<GestorMessageController>().ButtonCancel.GetComponent<Button>().interactable = true;
        Message.GetComponent<GestorMessageController>().Desplegador = JsonWebReader;
        Message.GetComponent<GestorMessageController>().id = id;
        Message.GetComponent<GestorMessageController>().codigo = codigo;
        Message.GetComponent<GestorMessageController>().action = "deleteFromLocal";
    }
}
