using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the cube group between two fixed angles and swaps which view buttons and extra objects are
/// shown for each side.
/// </summary>
public class EVRARIA_MAS1_SistematizacionController : MonoBehaviour
{


    /// <summary>
    /// Tracked angle in degrees, starting at 38. The "half-turn" angle is -134, a total sweep of
    /// 172 degrees.
    /// </summary>
    private float rotActual = 38f;
    private float rotOriginal = 38f;
    private float rot2 = -134f;
    private bool objetoNoEstaRotado = true;

    private float velocidaRot = 2f;

    [SerializeField] private GameObject[] botonesVistas;
    [SerializeField] private GameObject[] otrosObjetos;

    [Space]
    [SerializeField] private GameObject contenedorCubos;

    [SerializeField] private Material colorBlancoBordeNegro;
    [SerializeField] private Material colorAzulBordeNegro;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Metodo para resetear
    /// </summary>
    public void ResetearTodasLasCaras()
    {
        // Assumes the container has at least six cubes, each with a first child holding at least
        // six face renderers.
        for (int j = 0; j < 6; j++) // 6 cubos
        {
            Transform cubo1 = contenedorCubos.transform.GetChild(j);


            for (int i = 0; i < 6; i++) // cada cubo tiene 6 suuupercaras
            {
                cubo1.GetChild(0).GetChild(i).GetComponent<MeshRenderer>().material = colorBlancoBordeNegro;
            }
        }
    }

    /// <summary>
    /// Metodo para resetear todas las cara que no sean la cara + una cara
    /// </summary>
    /// <param name="miCara"></param>
    public void LimpiarCaras(int miCara)
    {
        for (int j = 0; j < 6; j++) // 6 cubos
        {
            Transform cubo1 = contenedorCubos.transform.GetChild(j);


            for (int i = 0; i < 6; i++) // cada cubo tiene 6 suuupercaras
            {
                MeshRenderer mesh = cubo1.GetChild(0).GetChild(i).GetComponent<MeshRenderer>();

                if (mesh.gameObject.name != "cara" + miCara.ToString())
                {
                    mesh.material = colorBlancoBordeNegro;
                }
            }
        }
    }

    public void RotarObjeto()
    {
        // A press during a turn stops it, and the new turn goes back from where the group stands.
        StopAllCoroutines();
        if (objetoNoEstaRotado == true) // rotar pa la mitad
        {
            objetoNoEstaRotado = false;
            StartCoroutine(Rotar(true));
        }
        else // rotar la mitad d regreso
        {
            objetoNoEstaRotado = true;
            StartCoroutine(Rotar(false));
        }
    }


    IEnumerator Rotar(bool rotacion2)
    {
        ResetearTodasLasCaras();
        
        // Clears the sprite of the first child of the second extra object before everything is
        // hidden.
        otrosObjetos[1].transform.GetChild(0).GetComponent<Image>().sprite = null;
        ApagarObjetos();

        if (rotacion2 ==true) //true a la mitad
        {
            // Moving 2 degrees per frame from 38 stops at -134: that is 86 frames. The 1 degree
            // margin stops it from going one step past the target.
            while (rotActual >= rot2 +1f) // en vez d 1 pudo ser la velocidad, pero esto es mas seguro
            {
                // The parent of the container is rotated, so the cube group and its siblings turn
                // together.
                contenedorCubos.transform.parent.transform.Rotate((new Vector3(0, -velocidaRot, 0)), Space.Self);
                rotActual = rotActual - velocidaRot;

                yield return new WaitForEndOfFrame();
            }
        }
        else // false a la rotacion original
        {
            while(rotActual <= rotOriginal - 1f)
            {
                contenedorCubos.transform.parent.transform.Rotate(0, velocidaRot, 0);
                rotActual = rotActual + velocidaRot;

                yield return new WaitForEndOfFrame();
            }
        }
        PrenderObjetosSegunVista(rotacion2);
    }

    private void ApagarObjetos()
    {

        foreach (GameObject obj in otrosObjetos)
        {
            obj.SetActive(false);
        }
        foreach (GameObject obj in botonesVistas)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Needs at least six entries in otrosObjetos and six in botonesVistas. Buttons 3 to 5 belong
    /// to the rotated view and buttons 0 to 2 to the original view.
    /// </summary>
    private void PrenderObjetosSegunVista(bool prenderObjetosFiguraRotada)
    {
        otrosObjetos[0].SetActive(true);
        otrosObjetos[1].SetActive(true);

        if (prenderObjetosFiguraRotada == true) // si es la figura rotada, prender todo eso
        {
            for(int i = 0; i < 3; i++)
            {
                botonesVistas[i+3].SetActive(true);
            }
            otrosObjetos[3].SetActive(true);
            otrosObjetos[5].SetActive(true);
        }
        else // de resto prender este otro conjunto de booleanos.
        {
            for (int i = 0; i < 3; i++)
            {
                botonesVistas[i].SetActive(true);
            }

            otrosObjetos[2].SetActive(true);
            otrosObjetos[4].SetActive(true);
        }

    }
}
