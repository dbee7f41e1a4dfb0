using System.Collections.Generic;
using UnityEngine;
using System;

//esta struct provee la informacion del lugar en que debe ser spawneado cada nodo
public struct posProfundidad
{
    public float posX;
    public float posY;

    public posProfundidad(float pX, float pY) { posX = pX; posY = pY; }
}
public class posicionesProfundidades
{
    /// <summary>
    /// Indexed by depth 0 to 4. Each profundidadN below repeats the entry for its depth with y 0.
    /// </summary>
    public static float[] posicionesX = new float[] { 0.373f , 2.093f , 3.374f , 5.579f , 7.935f };

    public static posProfundidad profundidad0 = new posProfundidad(0.373f, 0);

    public static posProfundidad profundidad1 = new posProfundidad(2.093f, 0);

    public static posProfundidad profundidad2 = new posProfundidad(3.374f, 0);

    public static posProfundidad profundidad3 = new posProfundidad(5.579f , 0);

    public static posProfundidad profundidad4 = new posProfundidad(7.935f, 0);
}

public class MEDIA_MAS4_Nodo : MonoBehaviour
{
    /// <summary>
    /// These statics are shared by every node, so only one node can be selected at a time across
    /// the whole tree.
    /// </summary>
    public static bool eligiendoEtiqueta = false;
    public static int nodosColocados = 0;
    public static int nodoSeleccionado = -1;

    public static int nodoDesdeDondeSpawnear = 0;
    public int profundidad = -1;
    public int etiquetaLugarNodo = -1;
    public bool sePuedeCambiarSuEtiqueta = true;

    public int maximoDeRamas = 2;

    public List<MEDIA_MAS4_Nodo> nodosDelNodo = new List<MEDIA_MAS4_Nodo> { };

    public Transform parentObjetos;
    public GameObject ramaDelNodo;

    public int numeroDeRamas;

    public int identificadorNodo;
    public GameObject nodoAInstanciar;
    private void Awake()
    {
        identificadorNodo = identificadorNodo; 
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void AgregarNodos(int numeroAAgregar)
    {
        // With the default maximoDeRamas of 2 this only passes while the node has no children yet,
        // and only for depths 0 to 3, so a depth 4 node never branches. Clicks are ignored while
        // eligiendoEtiqueta is set.
        if(nodosDelNodo.Count < maximoDeRamas-1 && profundidad < 4 && !eligiendoEtiqueta)
        {
            parentObjetos = GameObject.Find("parent_objetos").transform;
            nodoAInstanciar = GameObject.Find("Nodo_paraUsarDeInstancia");
            numeroDeRamas = numeroAAgregar;
            GameObject[] ramaAInstanciar = new GameObject[2];
            for (int i = 0; i < numeroAAgregar; i++)
            {
                // The y comes from the node whose identifier is nodoSeleccionado, not from this
                // node, so a node must be selected before calling this.
                var posDondeSpawnearNodo = PosicionDondeSpawnerElNodo(numeroAAgregar, profundidad+1);
                MEDIA_MAS4_Nodo nodoInstanciado;
                if (numeroDeRamas == 1) //si es que se spawnea con 1 rama
                {
                    if(i == 0)
                    {
                        nodoInstanciado = Instantiate(nodoAInstanciar, posDondeSpawnearNodo, Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                        nodoInstanciado.transform.parent = parentObjetos;
                        ramaAInstanciar = MEDIA_MAS4_RamasController.SpawnRamas(1, posDondeSpawnearNodo, profundidad, transform);
                        nodoInstanciado.ramaDelNodo = ramaAInstanciar[0];
                    }
                    else
                    {
                        nodoInstanciado = null;
                        Debug.Log("NO SE PUEDE SPAWNEAR NODO");
                    }

                }
                else //en caso de que se spawn 2 ramas
                {
                    //para spawnear 2 ramas se debe de ver si se estan spawneando en profundidad 2 u otra mayor:
                    if (profundidad < 3)
                    {

                        switch (i)
                        {
                            case 0:
                                // Depth 2 pairs sit closer together. With the parent at y 0,
                                // earlier depths put the children at y 1 and y -1, and depth 2
                                // puts them at y 0.5 and y -0.3.
                                if (profundidad == 2)
                                {
                                    nodoInstanciado = Instantiate(nodoAInstanciar, posDondeSpawnearNodo - new Vector3(0, 0.5f, 0), Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                                    nodoInstanciado.transform.parent = parentObjetos;
                                    // Both branches are created on the first pass and kept in
                                    // ramaAInstanciar. The second pass only takes element 1, so
                                    // case 0 must run before case 1.
                                    ramaAInstanciar = MEDIA_MAS4_RamasController.SpawnRamas(2, posDondeSpawnearNodo - new Vector3(0, 0.5f, 0), profundidad, transform);
                                    nodoInstanciado.ramaDelNodo = ramaAInstanciar[0];
                                    break;
                                }
                                nodoInstanciado = Instantiate(nodoAInstanciar, posDondeSpawnearNodo, Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                                nodoInstanciado.transform.parent = parentObjetos;
                                ramaAInstanciar = MEDIA_MAS4_RamasController.SpawnRamas(2, posDondeSpawnearNodo, profundidad, transform);
                                nodoInstanciado.ramaDelNodo = ramaAInstanciar[0];
                                break;
                            case 1:
                                if (profundidad == 2)
                                {
                                    nodoInstanciado = Instantiate(nodoAInstanciar, posDondeSpawnearNodo + new Vector3(0, -1.3f, 0), Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                                    nodoInstanciado.transform.parent = parentObjetos;
                                    nodoInstanciado.ramaDelNodo = ramaAInstanciar[1];
                                    break;
                                }
                                nodoInstanciado = Instantiate(nodoAInstanciar, posDondeSpawnearNodo + new Vector3(0, -2f, 0), Quaternion.identity).GetComponent<MEDIA_MAS4_Nodo>();
                                nodoInstanciado.transform.parent = parentObjetos;
                                nodoInstanciado.ramaDelNodo = ramaAInstanciar[1];
                                break;
                            default:
                                nodoInstanciado = null;
                                Debug.Log("NO SE PUEDE SPAWNEAR NODO");
                                break;
                        }
                    }
                    else
                    {
                        // Pairs are only spawned from depths 0 to 2. A depth 3 parent returns here
                        // without adding anything.
                        return;
                    }
                }
                MEDIA_MAS4_GameController.nodosTotales.Add(nodoInstanciado);
                // The identifier counts the nodes placed, so it stays unique after deletions shift
                // the indices of nodosTotales.
                nodoInstanciado.identificadorNodo = ++nodosColocados;
                nodosDelNodo.Add(nodoInstanciado);
                nodoInstanciado.profundidad = profundidad + 1;
            }
            return;
        }
        Debug.Log("No se pueden agregar más nodos en nodo " + identificadorNodo);
    }

    public void EliminarNodos()
    {
        //revisa si hay más de 0 nodos
        if(nodoSeleccionado>-1 && !eligiendoEtiqueta)
        {
            // The check on nodoSeleccionado is global, so the recursive calls below pass it too.
            if (nodosDelNodo.Count>0)
            {
                //revisa recursivamente elimina los nodos del nodo
                foreach (MEDIA_MAS4_Nodo nodo in nodosDelNodo)
                {
                    // Children clear their own subtrees first, so by the time this node removes
                    // its children their descendants are already gone.
                    nodo.EliminarNodos();
                }


                // si el nodo tiene 2 nodos, eliminar los dos nodos
                if (nodosDelNodo.Count > 1)
                {
                    // Both indices are found before either RemoveAt. The entry with the larger
                    // identifier is removed first so the other index still points at its entry
                    // while entries stay in increasing identifier order.
                    if (nodosDelNodo[0].identificadorNodo > nodosDelNodo[1].identificadorNodo)
                    {
                        int index1 = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[0].identificadorNodo);
                        int index2 = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[1].identificadorNodo);
                        MEDIA_MAS4_GameController.nodosTotales.RemoveAt(index1);
                        MEDIA_MAS4_GameController.nodosTotales.RemoveAt(index2);
                    }
                    else
                    {
                        int index2 = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[1].identificadorNodo);
                        int index1 = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[0].identificadorNodo);
                        MEDIA_MAS4_GameController.nodosTotales.RemoveAt(index2);
                        MEDIA_MAS4_GameController.nodosTotales.RemoveAt(index1);
                    }
                    //Remueve las ramas de los nodos
                    Destroy(nodosDelNodo[0].ramaDelNodo);
                    Destroy(nodosDelNodo[1].ramaDelNodo);
                    //destruye locamente los nodos
                    Destroy(nodosDelNodo[0].gameObject);
                    Destroy(nodosDelNodo[1].gameObject);
                }
                //en caso de que tenga solo 1 hacer lo mismo que arriba pero con solo 1 nodo
                else if (nodosDelNodo.Count == 1)
                {
                    int index1 = MEDIA_MAS4_GameController.nodosTotales.FindIndex(x => x.identificadorNodo == nodosDelNodo[0].identificadorNodo);
                    MEDIA_MAS4_GameController.nodosTotales.RemoveAt(index1);
                    Destroy(nodosDelNodo[0].ramaDelNodo);
                    Destroy(nodosDelNodo[0].gameObject);
                }

                //actualiza los nodos de su lista
                nodosDelNodo.Clear();

                return;
            }
            else
            {
                Debug.Log("No hay más nodos");
            }
        }

    }

    //spawnea el nodo dependiendo de la profundidad y cantidad de ramas depues de spawnear
    Vector3 PosicionDondeSpawnerElNodo(int numRamas, int profundidadUsada)
    {
        // For a depth outside 1 to 4 the error is logged and x stays 0.
        float posAuxX=0;

        // The y of the selected node is the baseline. One branch keeps it, and two branches start
        // 1 unit above it so the second child can sit 1 below it.
        float posAuxY = MEDIA_MAS4_GameController.nodosTotales.Find(x => x.identificadorNodo == nodoSeleccionado).gameObject.transform.position.y;

        switch (profundidadUsada)
        {
            case 1:
                posAuxX = posicionesProfundidades.posicionesX[1];
                break;
            case 2:
                posAuxX = posicionesProfundidades.posicionesX[2];
                break;
            case 3:
                posAuxX = posicionesProfundidades.posicionesX[3];
                break;
            case 4:
                posAuxX = posicionesProfundidades.posicionesX[4];
                break;
            default:
                Debug.LogError("PROFUNDIDAD INCORRECTA");
                break;
        }
        Vector3 posVector3;
        if (numRamas == 1)
        {
             posVector3 = (new Vector3(posAuxX, posAuxY));
        }
        else
        {
             posVector3 = (new Vector3(posAuxX, posAuxY) + new Vector3(0, 1, 0));
        }

        return posVector3;
    }

    //funcion que realiza lo siguiente al momento de hacer click:
    //te selecciona el nodo, lo pinta de verde y actualiza el color de los otros nodos
    private void OnMouseDown()
    {
        // Selection is blocked while a label is being chosen. The identifier stored here is what
        // PosicionDondeSpawnerElNodo looks the node up by in nodosTotales.
        if (!eligiendoEtiqueta)
        {
            nodoSeleccionado = identificadorNodo;

            Debug.Log("El nodo seleccionado actualmente es: " + nodoSeleccionado);
            gameObject.GetComponent<SpriteRenderer>().color = Color.green;
            MEDIA_MAS4_GameController.CambiarColorNodosABlanco();
        }

    }
}
