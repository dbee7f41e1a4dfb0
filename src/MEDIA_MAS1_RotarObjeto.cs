/*
 * Rotates the object this sits on in two ways. A mouse drag turns it freely around the world axes.
 * CambiarVista queues up to two preset view indices, and a coroutine eases the rotation toward the
 * matching view Transform, turns the view buttons off while it runs, and then starts the next
 * queued view. The moviendo flag is shared: it blocks dragging and stops a second ease from
 * starting. The front of queueDeVistas is the view being animated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS1_RotarObjeto : MonoBehaviour
{
  [SerializeField]
  private UnityEngine.UI.Button[] botonesVistas = new UnityEngine.UI.Button[4];

  [SerializeField]
  private bool mousePressed;
  [SerializeField]
  private float posXInicialMouse, posYInicialMouse;
  [SerializeField]
  private float rotXInicial, rotYInicial;
  [SerializeField]
  private Transform from;

  [SerializeField]
  private Transform vista1Original;
  [SerializeField]
  private Transform vista2Lateral1;
  [SerializeField]
  private Transform vista3Lateral2;
  [SerializeField]
  private Transform vista4Lateral3;
  [SerializeField]
  private Transform vista5Lateral4;
  [SerializeField]
  private Transform vista6Arriba;
  [SerializeField]
  private Transform vista7Abajo;

  /// <summary>
  /// Multiplies the mouse axis delta into degrees, so a Mouse X of 0.5 turns the object 5 degrees.
  /// </summary>
  private float rotSpeed = 10;

  /// <summary>
  /// True for the whole ease coroutine; while it is set, drags are ignored and no new ease starts.
  /// </summary>
  private bool moviendo;
  

  /// <summary>
  /// Holds at most two distinct view indices; entry 0 is the one being animated.
  /// </summary>
  private List<int> queueDeVistas = new List<int>();

//-------------
    private void ActivarBotones()
    {
        // Changes the Button component's enabled flag, which is separate from the interactable
        // flag that ResetBotonesVistas restores.
        foreach (var item in botonesVistas)
        {
          item.enabled = true;
        }
    }

    
    private void DesactivarBotones()
    {
       foreach (var item in botonesVistas)
        {
          item.enabled = false;
        }
    }

  /// <summary>
  /// Runs on every drag frame and makes any button that was non-interactable clickable again.
  /// </summary>
  private void ResetBotonesVistas()
  {
     foreach (var item in botonesVistas)
        {
          if(item.interactable == false)
          {
            item.interactable = true;
          }
        }
  }
    private void Awake() {
  }
  
  void Start()
  {

  }

  void OnMouseDown() {
    Debug.Log("AAHHHH ME PRESIONARON SIII");   
     
    
    
  }
  /// <summary>
  /// Unity calls this each frame while the mouse drags over the object's collider. Horizontal
  /// movement turns it around the world's down axis, and vertical movement turns it around the
  /// world's right axis.
  /// </summary>
  void OnMouseDrag() {
    if(!moviendo)
    {
      ResetBotonesVistas();
    float xAxis=rotSpeed * Input.GetAxis("Mouse X");
      float yAxis=rotSpeed * Input.GetAxis("Mouse Y");
      
      transform.Rotate(Vector3.down, xAxis,Space.World);
      transform.Rotate(Vector3.right, yAxis,Space.World);
      
    }
  }

  void Update() {
        Input.GetMouseButton(0);
  }

  //Comprobar si la posición inicial del mouse es distinta a la pos actual del mouse
  
  private void DetectarCambioPosMouse(float posXActualMouse, float posYActualMouse, float rotXIni, float rotYIni)
  {
    // Pixel distance is divided by 5. With the stored point 100 px right of the cursor, yRotation
    // is 20, so the y angle becomes rotYInicial + 20.
    float speedRotAngles = 5;

    // Obtener rotación inversa del angulo calculado mediante la resta entre la actual posición del mouse y la posición del mouse cuando el evento Mouse (click) se disparo
    float yRotation = (posXActualMouse - Input.mousePosition.x) / speedRotAngles;
    float xRotation = (posYActualMouse - Input.mousePosition.y) / speedRotAngles;

    Debug.Log("yRotation " + yRotation);

    //Compara con la posición actual del mouse que se guardo cuando el evento del la función (GetMouse0 = Mouse0 presionado)
    if(Input.mousePosition.x != posXActualMouse || Input.mousePosition.y != posYActualMouse)
    {
        //Cambio en la rotación del objeto con el mouse, basado en la diferencia calculada entre la posición actual del mouse y su posición iniicial

        //utilizando las coordenadas del mouse
        transform.localEulerAngles = new Vector3(rotXInicial - xRotation, rotYInicial + yRotation, 0);
    }
  }

  

  private void SetearPosInicialMouse()
  {
      // Runs only on the frame the left button goes down.
      if (Input.GetMouseButtonDown(0))
      {
          Debug.Log("Mouse presionado");

          mousePressed = true;

          posXInicialMouse = Input.mousePosition.x;
          posYInicialMouse = Input.mousePosition.y;
      }
  }

  private void SetearRotationInicialObjeto()
  {
      if(Input.GetMouseButtonDown(0))
      {
          // Euler angles read from a rotation fall in the range 0–360.
          rotXInicial = transform.rotation.eulerAngles.x;
          rotYInicial = transform.rotation.eulerAngles.y;

          Debug.Log("     rot y inicial" + rotYInicial);
      }
  }

  private void ResetearMouse()
  {
     if(Input.GetMouseButtonUp(0))
     {
            Debug.Log("Mouse dejo de ser presionado");
            StartCoroutine(ResetTimerMouse());
     }
  }

  /// <summary>
  /// Waits 0.01 s and clears mousePressed only if the button is still up, so a quick re-press keeps
  /// the flag set.
  /// </summary>
  IEnumerator ResetTimerMouse()
  {
    yield return new WaitForSeconds(.01f);

    if(Input.GetMouseButton(0) == false)
    {
      mousePressed = false;
      Debug.Log("Pos Mouse Reseteada");
    }
  }

  //Funciones cambio de vista
    public void CambiarVista(int indexVista)
    {
      // A repeated index, or a third request while two are queued, is dropped; the queue check
      // still runs.
      if(!queueDeVistas.Contains(indexVista) && queueDeVistas.Count < 2)
      {
        queueDeVistas.Add(indexVista);
      }
      VerificarSiSeDebeProcesarVistaSegunQueue();
    }

    private void VerificarSiSeDebeProcesarVistaSegunQueue()
    {
      // A request made during an ease stays in the queue and is started when that ease finishes.
      if(!moviendo && queueDeVistas.Count > 0)
      {
        StartCoroutine (LerpRotarObjetoSegunAngulos(queueDeVistas[0]));
      }
    }

    IEnumerator LerpRotarObjetoSegunAngulos(int indexVista)
    {
      // Set before the first yield so that a call made in the same frame cannot start a second
      // ease.
      moviendo = true;
      Transform angulos = null;


      // Indices 0–6 map, in order, to the seven view Transforms.
      switch(indexVista)
      {
        case 0:
          angulos = vista1Original;
          break;

        case 1:
          angulos = vista2Lateral1;
          break;

        case 2:
          angulos = vista3Lateral2;
          break;

        case 3:
          angulos = vista4Lateral3;
          break;

        case 4:
          angulos = vista5Lateral4;
          break;

        case 5:
          angulos = vista6Arriba;
          break;

        case 6:
          angulos = vista7Abajo;
          break;
        
        default:
          Debug.LogError("Error al Asignar el Tranform");
          break;
      }
      DesactivarBotones();

      int contador = 0;

      Debug.Log("Inicio Corrutina");
      // Each Lerp step uses t = deltaTime × 8, so at 60 fps it covers about 13% of the remaining
      // angle.
      this.transform.rotation = Quaternion.Lerp(this.transform.rotation, angulos.rotation, Time.deltaTime * 8);

      // Stops after 120 frames, or once the absolute x, y and z quaternion components are each
      // within 0.0005 of the target's. Comparing absolute values lets q and -q, which are the same
      // orientation, count as equal; w is not checked.
      while(contador < 120 && (Mathf.Abs(Mathf.Abs(this.transform.rotation.x) - Mathf.Abs(angulos.rotation.x)) > 0.0005f ||
      (Mathf.Abs(Mathf.Abs(this.transform.rotation.y) - Mathf.Abs(angulos.rotation.y)) > 0.0005f ||
      Mathf.Abs(Mathf.Abs(this.transform.rotation.z) - Mathf.Abs(angulos.rotation.z)) > 0.0005f)))
      {
        this.transform.rotation = Quaternion.Lerp(this.transform.rotation, angulos.rotation, Time.deltaTime * 8);

        yield return new WaitForEndOfFrame();
        Debug.Log("Lerp Angulos");
        contador++;
      }
      Debug.Log("Fin Corrutina");
      Debug.Log("NUMERO DE ITERACIONES: " + contador);
      moviendo = false;
      // The finished view is removed before the queue is checked again, so the next entry moves to
      // the front.
      queueDeVistas.RemoveAt(0);
      // The buttons come back before the next queued view starts, so that view disables them again.
      ActivarBotones();

      // Chains straight into the next queued view, if there is one.
      VerificarSiSeDebeProcesarVistaSegunQueue();
    }
}
