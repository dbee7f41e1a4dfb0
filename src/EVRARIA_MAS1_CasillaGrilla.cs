/*
 * Tracks one square of the grid: which cube sits on it and the color that cube gives it. When a
 * collider tagged CuboColor enters, a coroutine waits until that cube is no longer being dragged.
 * It then claims the square for the cube, replaces the cube already there, or sends the new cube
 * back. A cube leaving the trigger clears the color only if it is the recorded occupant.
 */
using System.Collections;
using UnityEngine;

public class EVRARIA_MAS1_CasillaGrilla : MonoBehaviour
{
    #region Variables

    /// <summary>
    /// sinColor takes index 0, so each color here sits one above the matching value in the cube's
    /// ColorCubo enum, which is why callers add 1.
    /// </summary>
    public enum ColorCasilla { sinColor, rojo, azul, amarillo, verde, rosado, naranjo }
    public ColorCasilla colorCasilla;
    private bool pintado;
    public GameObject casillaOcupadaPor = null;

    private MeshRenderer render;
    #endregion

    #region Start | Update

    void Awake()
    {
        // The drag controller snaps only onto triggers with this tag, so this makes every square a
        // snap target.
        gameObject.tag = "GridSquare";
        render = GetComponent<MeshRenderer>();
        colorCasilla = ColorCasilla.sinColor;
    }
    void Start()
    {

    }

    void Update()
    {
        
    }
    #endregion

    #region Metodos Color
    public void CambiarColorA(int indexColor)
    {
        switch (indexColor)
        {
            case 1:
                colorCasilla = ColorCasilla.rojo;
                break;
            case 2:
                colorCasilla = ColorCasilla.azul;
                break;
            case 3:
                colorCasilla = ColorCasilla.amarillo;
                break;
            case 4:
                colorCasilla = ColorCasilla.verde;
                break;
            case 5:
                colorCasilla = ColorCasilla.rosado;
                break;
            case 6:
                colorCasilla = ColorCasilla.naranjo;
                break;
            // Any other index logs an error and leaves the color unchanged, but the square is
            // still marked painted below.
            default:
                Debug.LogError("ERROR AL PINTAR");
                Debug.Log(indexColor);
                break;
        }
        pintado = true;
    }

    public void EliminarColor()
    {
        // With no occupant recorded, the call changes nothing.
        if (casillaOcupadaPor != null)
        {
            colorCasilla = ColorCasilla.sinColor;
            pintado = false;
        }
    }

    void TestearPintado()
    {
        if (pintado)
        {
            render.enabled = false;
        }
        else
        {
            render.enabled = true;
        }
    }

    #endregion
    #region Metodos Cubos
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "CuboColor")
        {
            EVRARIA_MAS1_ControllerObjetoDrag objeto = other.GetComponent<EVRARIA_MAS1_ControllerObjetoDrag>();
            StartCoroutine(WaitingForObjectToBeReleased(objeto));
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject == casillaOcupadaPor)
        {
            EliminarColor();
            casillaOcupadaPor = null;
        }
        
        EVRARIA_MAS1_ControllerObjetoDrag objeto = other.GetComponent<EVRARIA_MAS1_ControllerObjetoDrag>();
        StopCoroutine(WaitingForObjectToBeReleased(objeto));
        // This ends every pending release wait on this square, whichever collider left.
        StopAllCoroutines();
    }

    IEnumerator WaitingForObjectToBeReleased(EVRARIA_MAS1_ControllerObjetoDrag obj)
    {
        // The square is decided only after the drag ends, so a cube passing over it mid-drag does
        // not claim it.
        while (obj.isDragging)
        {
            yield return new WaitForEndOfFrame();
        }

        if(casillaOcupadaPor == null)
        {
            // Empty square: the cube's color is shifted by one, for example azul is 1 in
            // ColorCubo, and 1 + 1 = 2 selects ColorCasilla.azul.
            int temp = (int)obj.colorDelCubo;
            CambiarColorA(temp + 1);
            casillaOcupadaPor = obj.gameObject;
        }
        else if(obj.activo && casillaOcupadaPor.GetComponent<EVRARIA_MAS1_ControllerObjetoDrag>().activo)
        {
            // Both cubes are active, so the old occupant is destroyed and the dropped cube takes
            // its place and color.
            DestruirCuboQueOcupaLaCasillaActualmente();
            
            int temp = (int)obj.colorDelCubo;
            CambiarColorA(temp + 1);
            casillaOcupadaPor = obj.gameObject;
        }
        else if (obj.activo && !casillaOcupadaPor.GetComponent<EVRARIA_MAS1_ControllerObjetoDrag>().activo)
        {
            // The occupant is inactive, so it stays and the dropped cube is sent back to its start
            // position.
            obj.ResetearCubo();
        }
        Debug.Log("ObjetoSoltado");
    }
    #endregion

    IEnumerator CheckCuboDelay()
    {
        BoxCollider col = GetComponent<BoxCollider>();
        col.enabled = false;
        yield return new WaitForEndOfFrame();
        col.enabled = true;
    }



    void DestruirCuboQueOcupaLaCasillaActualmente()
    {
        if (casillaOcupadaPor != null)
        {
            Destroy(casillaOcupadaPor.gameObject);
        }
    }

}
