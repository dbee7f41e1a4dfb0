/*
 * Delete button on a card: opens the shared message with a confirmation text and passes its
 * deployer, index and code with action deleteFromLocal, so deletion waits for the user's answer.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecursosBtnDelete : MonoBehaviour
{
  public GameObject Desplegador;
  public GameObject Message;
  public int indice;
  public string codigo;
  public void delete(){
    Message.SetActive(true);
    Message.GetComponent<GestorMessageController>().textoMessage.text="¿Esta seguro que desea eliminar este recurso? (Necesita internet para volver a descargarlo mas adelante)";
    Message.GetComponent<GestorMessageController>().Desplegador=Desplegador;
    Message.GetComponent<GestorMessageController>().id=indice;
    Message.GetComponent<GestorMessageController>().codigo=codigo;
    Message.GetComponent<GestorMessageController>().action="deleteFromLocal";
  }
}
