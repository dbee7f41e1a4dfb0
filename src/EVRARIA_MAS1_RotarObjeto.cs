using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Rotates the figure by mouse drag or eases it to one of seven preset views through a short queue
/// of button presses.
/// </summary>
public class EVRARIA_MAS1_RotarObjeto : MonoBehaviour
{
    /// <summary>
    /// Degrees of rotation per unit of mouse axis movement on each frame of a drag.
    /// </summary>
    private float rotSpeed = 10;
    // variables de mouse

    [SerializeField] private bool mousePressed;
    [SerializeField] private float posXInicialMouse;
    [SerializeField] private float posYInicialMouse;
    [SerializeField] private float rotXInicial;
    [SerializeField] private float rotYInicial;

    // Botones de vista
    [SerializeField] private Button[] botonesVistas = new Button[4];

    //transforms de orientaciones


    [SerializeField] private Transform from;
    [SerializeField] private Transform vista1Original;
    [SerializeField] private Transform vista2Lateral1;
    [SerializeField] private Transform vista3Lateral2;
    [SerializeField] private Transform vista4Lateral3;
    [SerializeField] private Transform vista5Lateral4;
    [SerializeField] private Transform vista6Arriba;
    [SerializeField] private Transform vista7Abajo;
    private bool moviendo;

    /// <summary>
    /// método para activar los botones
    /// </summary>
    private void ActivarBotones()
    {
        foreach (var botones in botonesVistas)
        {
            botones.enabled = true;
        }
    }

    /// <summary>
    /// método para desactivar los botones
    /// </summary>
    private void DesactivarBotones()
    {
        foreach (var botones in botonesVistas)
        {
            botones.enabled = false;
        }
    }

    /// <summary>
    /// método para resetear los botones de vista antes de mover el objeto
    /// </summary>
    private void ResetBotonesVistas()
    {
        foreach (var botones in botonesVistas)
        {
            // Makes every view button clickable again once the user drags the figure by hand.
            if (botones.interactable == false)
            {
                botones.interactable = true;
            }
        }
    }

    /// <summary>
    /// Pending view indices; the head entry is the view currently being animated.
    /// </summary>
    private List<int> queueDeVistas = new List<int>();

    private void Awake()
    {
      
    }
    private void Start()
    {
      
    }

    private void OnMouseDown()
    {
        Debug.Log("AAHHHH ME PRESIONARON SIII");
    }

    private void OnMouseDrag()
    {
        // Dragging is ignored while a preset view animation is running, so the two never fight
        // over the rotation.
        if (moviendo == false)
        {
            ResetBotonesVistas();

            // A horizontal mouse move turns the figure about the world vertical axis, and a
            // vertical move turns it about the world X axis.
            float rotX = rotSpeed * Input.GetAxis("Mouse X");
            float rotY = rotSpeed * Input.GetAxis("Mouse Y");

            transform.Rotate(Vector3.down, rotX, Space.World);
            transform.Rotate(Vector3.right, rotY, Space.World);
        }
    }


    // Update is called once per frame
    void Update()
    {
        Input.GetMouseButton(0);
    }

    /// <summary>
    /// Método para rotar el objeto dependiendo de la pos del mouse con collider
    /// </summary>
    /// <param name="posXActualMouse"></param>
    /// <param name="posYActualMouse"></param>
    private void DetectarCambioPosMouse(float posXActualMouse, float posYActualMouse,float rotXInicial , float rotYInicial)
    {
        // Screen pixels per degree; a 50 px mouse move gives a 10 degree rotation.
        int magicNumber = 5;
        float yRotation = (posXActualMouse - Input.mousePosition.x) / magicNumber;
        float xRotation = (posYActualMouse - Input.mousePosition.y) / magicNumber;

        Debug.Log("yRotation " + yRotation);

        if (Input.mousePosition.x != posXActualMouse || Input.mousePosition.y != posYActualMouse)
        {
            // Sets absolute angles from the rotation at press time, so errors do not pile up
            // across frames. Z is forced to 0.
            transform.eulerAngles = new Vector3(rotXInicial - xRotation, rotYInicial + yRotation, 0);

        }
    }

    /// <summary>
    /// Método para detectar la posición inicial del mouse
    /// </summary>
    private void SetearPosInicialMouse()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("Mouse presionado");
            mousePressed = true;
            posXInicialMouse = Input.mousePosition.x;
            posYInicialMouse = Input.mousePosition.y;
        }
    }

    /// <summary>
    /// Método para detectar la rotación inicial del objeto
    /// </summary>
    private void SetearRotationInicialObjeto()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rotXInicial = transform.rotation.eulerAngles.x;
            rotYInicial = transform.rotation.eulerAngles.y;
            Debug.Log("     rot y inicial" + rotYInicial);
        }
    }

    //Metodo para resetear la posición del mouse

    private void ResetearMouse()
    {
        if (Input.GetMouseButtonUp(0))
        {
            Debug.Log("Mouse dejo de ser presionado");
            StartCoroutine(ResetTimerMouse());
        }
    }

    /// <summary>
    /// Clears the pressed flag only if the button is still up after about 0.01 s.
    /// </summary>
    IEnumerator ResetTimerMouse()
    {
        yield return new WaitForSeconds(0.01f);
        if (!Input.GetMouseButton(0))
        {
            mousePressed = false;
            Debug.Log("Pos Mouse Reseteada");
        }
    }

    /// <summary>
    /// Método para cambiar la vista del modelo SegúnCada uno de los botones creados fijandose en los angulos 
    /// de los transform "vista"
    /// </summary>

    public void CambiarVista(int indexVista)
    {
        // Holds at most two distinct views; a repeated view or a third request is dropped, but
        // each call still tries to process the queue.
        if (!queueDeVistas.Contains(indexVista) && queueDeVistas.Count < 2)
        {
            queueDeVistas.Add(indexVista);
        }
        VerificarSiSeDebeProcesarVistaSegunQueue();
    }

    private void VerificarSiSeDebeProcesarVistaSegunQueue()
    {
        // Only one animation runs at a time; the next one starts when the current animation calls
        // this again on finishing.
        if (moviendo == false && queueDeVistas.Count > 0)
        {
            StartCoroutine(LerpRotarObjetoSegunAngulos(queueDeVistas[0]));
        }
    }

    /// <summary>
    /// Eases toward the chosen view until each quaternion component matches within 0.0005, or for
    /// at most 120 frames.
    /// </summary>
    IEnumerator LerpRotarObjetoSegunAngulos(int indexVista)
    {
        moviendo = true;
        Transform angulos = null;
        // Indices 0 to 6 map to the seven view transforms; any other index leaves this null and
        // the Lerp below throws.
        switch (indexVista)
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
        print("Inicio Corrutina");
        // Each step moves deltaTime × 8 of the way; at 60 fps that is about 13 % of the remaining
        // gap.
        transform.rotation = Quaternion.Lerp(transform.rotation, angulos.rotation, Time.deltaTime * 8);
        // q and -q give the same rotation, so the view is compared with the sign of the one the
        // Lerp turns toward; a mirrored rotation no longer counts as the view.
        float signo = Quaternion.Dot(transform.rotation, angulos.rotation) < 0f ? -1f : 1f;
        while (contador < 120 && (Mathf.Abs(transform.rotation.x - signo * angulos.rotation.x) > 0.0005f ||
                      Mathf.Abs(transform.rotation.y - signo * angulos.rotation.y) > 0.0005f ||
                      Mathf.Abs(transform.rotation.z - signo * angulos.rotation.z) > 0.0005f ||
                      Mathf.Abs(transform.rotation.w - signo * angulos.rotation.w) > 0.0005f))

        {
            transform.rotation = Quaternion.Lerp(transform.rotation, angulos.rotation, Time.deltaTime * 8);
            yield return new WaitForEndOfFrame();
            print("Lerp Angulos");
            contador++;
        }
        print("Fin Corrutina");


        Debug.Log("NUMERO DE ITERACIONES: " + contador);


        moviendo = false;
        // The finished view is removed before the next one is checked, so the queue moves forward
        // by one entry; the buttons come back before the next animation disables them again.
        queueDeVistas.RemoveAt(0);
        ActivarBotones();
        VerificarSiSeDebeProcesarVistaSegunQueue();
    }

    



}
