using UnityEngine;

/// <summary>
/// The level 3 grid, on the object tagged "Grilla": the colours of its squares, the situation being
/// played (shown by its object, the others hidden) and the comparison of the two. It sets the first
/// situation itself.
/// </summary>
public class EVRARIA_MAS1_GridManager : MonoBehaviour
{
    [SerializeField]
    private EVRARIA_MAS1_CasillaGrilla[] casillas;
    [SerializeField]
    private EVRARIA_MAS1_SituacionesNivel3[] situaciones;
    private int indexSituacion;

    public EVRARIA_MAS1_SituacionesNivel3 situacionActualNivel3;

    public EVRARIA_MAS1_CasillaGrilla.ColorCasilla[] valoresGrilla
    {
        get
        {
            EVRARIA_MAS1_CasillaGrilla.ColorCasilla[] valores = new EVRARIA_MAS1_CasillaGrilla.ColorCasilla[casillas.Length];
            for (int i = 0; i < casillas.Length; i++)
            {
                valores[i] = casillas[i].colorCasilla;
            }
            return valores;
        }
    }

    void Start()
    {
        MostrarSituacion(0);
    }

    public bool CompararRespuesta(EVRARIA_MAS1_CasillaGrilla.ColorCasilla[] valores, EVRARIA_MAS1_CasillaGrilla.ColorCasilla[] respuesta)
    {
        for (int i = 0; i < valores.Length; i++)
        {
            if (valores[i] != respuesta[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Removes the cubes placed on the grid and moves on to the next situation.
    /// </summary>
    public void SetearSituacion()
    {
        foreach (EVRARIA_MAS1_CasillaGrilla casilla in casillas)
        {
            if (casilla.casillaOcupadaPor != null)
            {
                casilla.EliminarColor();
                Destroy(casilla.casillaOcupadaPor);
                casilla.casillaOcupadaPor = null;
            }
        }
        MostrarSituacion(indexSituacion + 1);
    }

    private void MostrarSituacion(int index)
    {
        indexSituacion = index;
        situacionActualNivel3 = situaciones[index];
        for (int i = 0; i < situaciones.Length; i++)
        {
            situaciones[i].gameObject.SetActive(i == index);
        }
    }
}
