/*
 * Shows a reminder to connect to the internet only on the first Start while the manager's Inicio
 * flag is set, and only when the manager reports no internet.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;


public class PreguntarSiActualice : MonoBehaviour
{
    
    // Start is called before the first frame update
    public GameObject Manager;
    public GameObject Message;

    void Start()
    {
        Manager=GameObject.Find("ManagerGestor");
        // Inicio is cleared before the internet check, so the reminder is not shown again when
        // this scene loads later, whether connected or not.
        if(Manager.GetComponent<GestorManagerController>().Inicio){
          Manager.GetComponent<GestorManagerController>().Inicio=false;
          if(!Manager.GetComponent<GestorManagerController>().internet){
            Debug.Log("Preguntar");
            preguntarSiActualice();
          }else{
              Debug.Log("No es necesario, esta conectado");
          }
        }
    }

    public void preguntarSiActualice(){
      Message.SetActive(true);
      Message.GetComponent<GestorMessageController>().textoMessage.text="Recuerda utilizar periódicamente este software conectado a internet, para estar al tanto de las últimas actualizaciones de sus recursos.";
      Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(true);
      Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(true);
      // Only confirm can be pressed, because cancel is shown but not interactable.
      Message.GetComponent<GestorMessageController>().ButtonConf.GetComponent<Button>().interactable=true;
      Message.GetComponent<GestorMessageController>().ButtonCancel.GetComponent<Button>().interactable=false;
      Message.GetComponent<GestorMessageController>().action="doNothing";

    }
}
