using System.Collections;
using UnityEngine;

/// <summary>
/// Draws a route on the map with its LineRenderer, one move at a time from the start point.
/// The moves are 0 = S, 1 = E, 2 = N and 3 = O; one step is 2.16 in x and 1.9 in y.
/// </summary>
public class EVRARIA_MAS3_RenderearLinea : MonoBehaviour
{
    public LineRenderer line;
    /// <summary>
    /// True while the route is being drawn; the level managers and the map wait on it.
    /// </summary>
    public bool rendereandoLinea;

    const float pasoX = 2.16f;
    const float pasoY = 1.9f;
    const float tiempoEntrePasos = 0.5f;

    void Awake()
    {
        line = GetComponent<LineRenderer>();
    }

    public IEnumerator AsignarPuntosALineRender(int[] comandos, int cantidad, Vector3 posInicial)
    {
        rendereandoLinea = true;
        Vector3 punto = posInicial;
        line.positionCount = 1;
        line.SetPosition(0, punto);
        for (int i = 0; i < cantidad; i++)
        {
            yield return new WaitForSeconds(tiempoEntrePasos);
            switch (comandos[i])
            {
                case 0:
                    punto.y -= pasoY;
                    break;
                case 1:
                    punto.x += pasoX;
                    break;
                case 2:
                    punto.y += pasoY;
                    break;
                case 3:
                    punto.x -= pasoX;
                    break;
            }
            line.positionCount = i + 2;
            line.SetPosition(i + 1, punto);
        }
        rendereandoLinea = false;
    }
}
