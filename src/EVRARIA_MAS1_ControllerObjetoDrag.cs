/*
 * Lets the player drag a colored cube with the mouse and drop it onto grid squares. While
 * dragging, the cube follows the pointer and snaps to any GridSquare trigger it touches, letting
 * go once the pointer moves far enough away. On release, a snapped cube, or one still inside the
 * grid, settles on a square and asks the GameManager for a fresh cube of its color at its start
 * position. Otherwise it glides back home. A static total and the GameManager's per-color counts
 * go up shortly after Start and down when the cube is destroyed.
 */
using System.Collections;
using UnityEngine;

public class EVRARIA_MAS1_ControllerObjetoDrag : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Shared by all cubes. It is raised in Referencia and lowered in OnDestroy.
    /// </summary>
    public static int contadorCubosTotales;
    
    public enum ColorCubo { rojo, azul, amarillo, verde, rosado, naranjo }
    [SerializeField]
    public ColorCubo colorDelCubo;
    [SerializeField]
    private Vector3 posInicial;
    bool dentroDeGrilla;
    Transform ultimaCasillaTocada;
    /// <summary>
    /// While false, every trigger and mouse handler here does nothing, and grid squares use it to
    /// decide whether a dropped cube may replace an occupant.
    /// </summary>
    public bool activo = true;
    public bool isDragging;
    bool sizeMini = true;
    /// <summary>
    /// Together with snapeedTo, this holds the cube on a square during a drag until the pointer
    /// pulls away.
    /// </summary>
    bool isSnapped = false;
    Transform snapeedTo;
    #endregion

    #region Start | Trigger | OnDestroy
    void OnDestroy()
    {
        contadorCubosTotales--;
        // The per-color count is lowered only when a GameManager-tagged object still exists, but
        // the static total always drops.
        if (GameObject.FindWithTag("GameManager"))
        {
            GameObject.FindWithTag("GameManager").GetComponent<EVRARIA_MAS1_GameManagerNivel3>().cantidadDeCubosPorColor[((int)colorDelCubo)]--;
			Debug.Log("Contador de Cubos Totales: "+contadorCubosTotales);
        }
    }
    void Awake()
    {
    }
    void Start()
    {
        StartCoroutine(Referencia());
    }

    IEnumerator Referencia() {
        // The reset target is read 0.1 s after Start rather than at Start.
        yield return new WaitForSeconds(0.1f);
        posInicial = gameObject.transform.position;
        // The cube joins the static total and its color's count in the GameManager 0.4 s after
        // Start in all.
        yield return new WaitForSeconds(0.3f);	
        contadorCubosTotales++;
		Debug.Log("Contador de Cubos Totales: "+contadorCubosTotales);
        GameObject.FindWithTag("GameManager").GetComponent<EVRARIA_MAS1_GameManagerNivel3>().cantidadDeCubosPorColor[((int)colorDelCubo)]++;
    }
    #endregion

    #region Trigger
    void OnTriggerEnter(Collider other)
    {
        if(activo)
        {
            // Snapping happens only during a drag. The square is also remembered, so a release can
            // still land on it.
            if (other.tag == "GridSquare" && isDragging)
            {
                Debug.Log(other.name);
                transform.position = other.transform.position;
                isSnapped = true;
                snapeedTo = other.transform;
                ultimaCasillaTocada = other.transform;
            }

            if(other.tag == "Grilla")
            {
                dentroDeGrilla = true;
            }
        }
        
    }

    void OnTriggerExit(Collider other)
    {
        if (activo)
        {
            if (other.tag == "Grilla")
            {
                dentroDeGrilla = false;
                // Leaving the grid forgets the last square, so a drop outside it sends the cube
                // home.
                ultimaCasillaTocada = null;
            }
        }
    }
    #endregion

    #region DragMethods
    void OnMouseDrag()
    {
        
        if (activo)
        {
            isDragging = true;
        	
            // This sets sizeMini back to true, so the enlarge block below runs again on every drag
            // frame.
            SnappedSetting(false);
            if (sizeMini)
            {
               
                transform.localScale = new Vector3(1, 1, 1.1f);
                gameObject.GetComponent<BoxCollider>().size = new Vector3(.5f, .5f, 1);
                sizeMini = false;
            }

            if (!isSnapped)
            {
                // The cube's own screen depth is passed back in, so the mouse becomes a world
                // point at the cube's distance from the camera.
                float zCoordenada = GameObject.Find("MAS_camera").GetComponent<Camera>().WorldToScreenPoint(this.gameObject.transform.position).z;
                Vector3 mousePosicion = GameObject.Find("MAS_camera").GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, zCoordenada));
               
                // The result is 70% mouse and 30% current position, with z kept. For example,
                // mouse x 10 and cube x 0 give x 7.
                transform.position = Vector3.Lerp(new Vector3(mousePosicion.x, mousePosicion.y, transform.position.z), transform.position, 0.3f);
            }
            else
            {
                float zCoordenada = GameObject.Find("MAS_camera").GetComponent<Camera>().WorldToScreenPoint(this.gameObject.transform.position).z;
                Vector3 mousePosicion = GameObject.Find("MAS_camera").GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, zCoordenada));

                // The cube stays on the square until the pointer is more than 0.5 units from it,
                // and then follows the mouse again.
                if (Vector3.Distance(mousePosicion, snapeedTo.position) > .5F)
                {
               
                    isSnapped = false;
                    snapeedTo = null;
                }

               
            }
        }
        
    }

    void OnMouseUp()
    {
        if (activo)
        {
            isDragging = false;

            if (!isSnapped)
            {

                // An unsnapped drop inside the grid goes to the last square touched. Any other
                // drop returns the cube home.
                if (dentroDeGrilla && ultimaCasillaTocada != null)
                {
                    transform.position = ultimaCasillaTocada.transform.position;
                    isSnapped = true;
                    snapeedTo = ultimaCasillaTocada.transform;

                    SnappedSetting(true);
                    // Every placement asks the GameManager for a new cube of the same color at
                    // this cube's start position.
                    GameObject.FindWithTag("GameManager").GetComponent<EVRARIA_MAS1_GameManagerNivel3>().SpawnCuboSegunColor((int)colorDelCubo, posInicial);
                }
                else {
                    ResetearCubo();
                }
            }
            else
            {
                SnappedSetting(true);
                GameObject.FindWithTag("GameManager").GetComponent<EVRARIA_MAS1_GameManagerNivel3>().SpawnCuboSegunColor((int)colorDelCubo, posInicial);
            }
        }
    }

    public void ResetearCubo() {
        
        // The move home runs over later frames, while the resting size is restored at once.
        StartCoroutine(MoverCuboAResetPosition());
        ResetCubo();
    }

    void SnappedSetting(bool snappedToGrid)
    {
        // True applies the placed size. False only marks sizeMini, so the next drag frame enlarges
        // the cube.
        if (snappedToGrid)
        {
            
            gameObject.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
           
            transform.localScale = new Vector3(.875f, .875f, 1);
        }
        else if (!snappedToGrid)
        {
            
            sizeMini = true;
        }
    }

    public void ResetCubo() {
        transform.localScale = new Vector3(.9f, .9f, 1);
        gameObject.GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
        sizeMini = true;
    }

    IEnumerator MoverCuboAResetPosition() {
        while (transform.position != posInicial)
        {
            // At 0.5 units per frame, a cube 2 units away arrives in 4 steps. MoveTowards lands
            // exactly on the target, so the loop ends.
            transform.position = Vector3.MoveTowards(transform.position, posInicial, .5f);
            yield return new WaitForEndOfFrame();
        }
    }

    #endregion

    void SpawnNewCube()
    {
       
    }
}
