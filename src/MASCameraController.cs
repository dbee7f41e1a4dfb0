/*
 * Sets the activity camera's viewport to either a full rect or a reduced one derived from the main
 * camera, and switches the OS window between fullscreen and windowed to match. Awake builds both
 * rects. Start restores the saved mode from the VerificadorNivel object and calls checkScreen. The
 * toggle methods write the mode back to that object.
 */
using UnityEngine;

public class MASCameraController : MonoBehaviour
{
  public Rect EscalaReducida = new Rect(0.165f, 0.14f, 0.8f, 0.8f);
  public Rect EscalaCompleta = new Rect(0f, 0f, 1f, 1f);
  public bool Fullscreen, windowed, previo;
  public string CameraName;
  public Camera localCamera;
  public GameObject externalCamera;

  public GameObject verifinivel;
  // Awake is called when the script instance is being loaded.
  public void Awake()
  {
    EscalaReducida=new Rect(0.165f, 0.14f, 0.8f, 0.8f);
    this.externalCamera = GameObject.Find("Main Camera");
    if(this.externalCamera){
        //Copiar Escala
        var copyRect = externalCamera.GetComponent<Camera>().rect;
        var calcOffset=1;
        // The reduced rect is offset by 0.165 and 0.14 and scaled to 0.8 of the main camera's
        // rect, so a main rect of 0, 0, 1, 1 gives 0.165, 0.14, 0.8, 0.8.
        Rect newMasEscala = new Rect(copyRect.x+(calcOffset*EscalaReducida.x), copyRect.y+(calcOffset*EscalaReducida.y), copyRect.width * EscalaReducida.width, copyRect.height * EscalaReducida.height);
        Debug.Log("Mas camera viewrect ");
        Debug.Log(newMasEscala);
        EscalaCompleta=copyRect;
        EscalaReducida=newMasEscala;
    }    
  }

  // Start is called before the first frame update
  public void Start()
  {
    if(Screen.fullScreen){
      previo=true;
    }
    verifinivel=GameObject.Find("VerificadorNivel");
    if(verifinivel){
      Fullscreen = verifinivel.GetComponent<VerificarNivel>().EstadoScreenSaved;
    }
    if (this.localCamera == null)
    {
      this.localCamera = this.gameObject.GetComponent<Camera>();
    }
    if (this.externalCamera){
      Debug.Log(this.externalCamera);
      Debug.Log("Ajustar...");
      if(this.externalCamera){
         this.externalCamera.GetComponent<GestorCameraMASController>().SetCamera();
      }
    }else{
      Debug.Log("No se encontro camara externa");
      // Without a main camera the activity always starts in the full rect.
      Fullscreen=true;
    }
        
    checkScreen();
  }

  public void changueScreen(){
    if(Fullscreen){
      Fullscreen=false;
    }else{
      Fullscreen=true;
      //Mantener Sistema operativo
      if(Screen.fullScreen){
        previo=true;
      }else{
        previo=false;
      }
    }
    // changueScreen and setScreen both need verifinivel to have been found in Start.
    verifinivel.GetComponent<VerificarNivel>().EstadoScreenSaved=Fullscreen;
    checkScreen();
  }
  public void setScreen(bool value){
    Fullscreen=value;
    verifinivel.GetComponent<VerificarNivel>().EstadoScreenSaved=Fullscreen; //Actualizar a todos los recursos de escena
    checkScreen();
  }
  public void checkScreen(){
    if (Fullscreen)
    {
      this.localCamera.rect = this.EscalaCompleta;
      Screen.fullScreen=true;
    }
    else
    {      
      this.localCamera.rect = this.EscalaReducida;
      // previo records whether the OS window was already fullscreen, so leaving the full rect only
      // exits OS fullscreen when it was not on before.
      if(!previo){
        Screen.fullScreen=false;
      }
    }
  }

  // Update is called once per frame
  void Update()
  {

  }
}
