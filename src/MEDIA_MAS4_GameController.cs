using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every node of the tree, the root first, and runs the player's buttons on the selected node:
/// add one branch, add two branches, delete its branches.
/// </summary>
public class MEDIA_MAS4_GameController : MonoBehaviour
{
    public static List<MEDIA_MAS4_Nodo> nodosTotales = new List<MEDIA_MAS4_Nodo>();

    [SerializeField]
    private MEDIA_MAS4_Nodo nodoRaiz;

    void Awake()
    {
        nodosTotales = new List<MEDIA_MAS4_Nodo> { nodoRaiz };
    }

    /// <summary>
    /// Every node but the selected one goes back to white.
    /// </summary>
    public static void CambiarColorNodosABlanco()
    {
        foreach (MEDIA_MAS4_Nodo nodo in nodosTotales)
        {
            if (nodo.identificadorNodo != MEDIA_MAS4_Nodo.nodoSeleccionado)
            {
                nodo.GetComponent<SpriteRenderer>().color = Color.white;
            }
        }
    }

    public void AgregarUnaRama()
    {
        NodoSeleccionado()?.AgregarNodos(1);
    }

    public void AgregarDosRamas()
    {
        NodoSeleccionado()?.AgregarNodos(2);
    }

    public void EliminarRamas()
    {
        NodoSeleccionado()?.EliminarNodos();
    }

    private MEDIA_MAS4_Nodo NodoSeleccionado()
    {
        return nodosTotales.Find(x => x.identificadorNodo == MEDIA_MAS4_Nodo.nodoSeleccionado);
    }
}
