/*
 * Opens the selected activity's scene on top of the current one. Start reads the scene name from
 * the manager, destroys any level checker object, and starts IniciarRecurso when startMAS is set.
 * IniciarRecurso waits, loads the scene additively, then has the main camera's controller adjust
 * the view. When a Message object is assigned and the selected activity has animacion set, a
 * notice is shown where only its confirm button can be pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;


public class LoadMASScene : MonoBehaviour
{
  public string scene="";
  public string name;
  public bool startMAS = true;
  public GameObject Manager;
  public GameObject MainCamera;
  public GameObject Message;
  // Start is called before the first frame update
  void Start()
  {
    Manager = GameObject.Find("ManagerGestor");
    MainCamera = GameObject.Find("Main Camera");
    scene = Manager.GetComponent<GestorManagerController>().MASScene;
    
    //Validar que se limpie el verificador de nivel
    GameObject[] list=FindObjectsOfType<GameObject>();
    // Any object whose name contains VerificadorNivel is destroyed, including clones whose names
    // carry a suffix.
    foreach (GameObject i in list){
      if(i.name.Contains("VerificadorNivel")){
        Destroy(i);
      }
    }
    if(startMAS){
      StartCoroutine(IniciarRecurso());     
    }
    if(Message&& Manager.GetComponent<GestorManagerController>().MAS_Select.animacion){
        AvisoVideo();
    }
  }
  public IEnumerator IniciarRecurso()
  {
    Debug.Log("Iniciar "+scene);
    yield return new WaitForSeconds(1.32f);
    SceneManager.LoadScene(scene, LoadSceneMode.Additive);
    
    // LoadScene finishes on the next frame, so this short wait lets the new scene exist before the
    // camera is set.
    yield return new WaitForSeconds(0.01f);
    MainCamera.GetComponent<GestorCameraMASController>().SetCamera();
  }

  // Update is called once per frame
  void Update()
  {    
  }

  public void AvisoVideo(){
    Message.SetActive(true);
    Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(true);
    Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(true);
    Message.GetComponent<GestorMessageController>().ButtonConf.GetComponent<Button>().interactable=true;
    Message.GetComponent<GestorMessageController>().ButtonCancel.GetComponent<Button>().interactable=false;

    Message.GetComponent<GestorMessageController>().action="doNothing";

  }
}
