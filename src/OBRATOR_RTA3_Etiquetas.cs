/*
 * Makes a label draggable with the mouse and droppable into answer slots, writing its I_respuesta
 * into the level manager's I_OrdenRespuestas at the index given by the slot object's name. While
 * held, Update moves it to the cursor, and trigger contacts with slot-tagged colliders decide
 * which slot it would land in. Released over a slot it takes that slot, sending any label already
 * there back to its origin, and disables the graduation buttons; released elsewhere it returns
 * home. Each slot's G_EtiquetaAct and the manager's list are shared with every other label.
 */
using UnityEngine;

public class OBRATOR_RTA3_Etiquetas : MonoBehaviour
{

    OBRATOR_RTA3_GMLevel LGM;

    [Header("Integers")]
    public int I_respuesta;

    [Header("bool")]
    public bool B_IsClicked;
    public bool B_IsOnRespuesta;
    public bool B_CambioEtiqueta;
    public bool B_ContinueBlock;

    [Header("EspacioEtiquetas")]
    public GameObject G_EspacioEtiquetas;
    public GameObject G_LastSpace;
    public GameObject G_OriginalParent;

    public Camera MAS_Camera;

    /// <summary>
    /// Awake caches the parent before any drop reparents the label, so BackToOrigin returns it to
    /// the container it starts in.
    /// </summary>
    void Awake() => G_OriginalParent = transform.parent.gameObject;
    void Start()
    {
        // Needs an object tagged Game/GM/Level carrying OBRATOR_RTA3_GMLevel, or this line throws.
        LGM = GameObject.FindGameObjectWithTag("Game/GM/Level").GetComponent<OBRATOR_RTA3_GMLevel>();
        BackToOrigin();
    }

    public void BackToOrigin()
    {
        G_EspacioEtiquetas = null;
        G_LastSpace = null;
        B_IsOnRespuesta = false;
        transform.SetParent(G_OriginalParent.transform);
        if (G_EspacioEtiquetas != null)
        {
            G_EspacioEtiquetas.GetComponent<OBRATOR_RTA3_EspacioRes>().G_EtiquetaAct = null;
        }
    }
    void Update()
    {
        if (B_IsClicked == true)
        {
            Vector3 Mouse = Input.mousePosition;

            // ScreenToWorldPoint needs a depth; 10 puts the label ten units in front of
            // MAS_Camera.
            Mouse.z = 10;

            transform.position = MAS_Camera.ScreenToWorldPoint(Mouse);
        }

        //Cambio Level
        if (LGM.B_Resetando == true)
        {
            // Checked every frame, so while the manager resets, the label is held under its
            // original parent.
            transform.SetParent(G_OriginalParent.transform);
        }
    }
    void OnMouseDrag()
    {
        // Once a Level/ContinueBlock collider has been touched this stays true, and the label can
        // no longer be picked up.
        if (B_ContinueBlock == false)
        {
            B_IsClicked = true;
            transform.SetParent(GameObject.FindGameObjectWithTag("Game/Canvas").transform);
        }
    }
    void OnMouseDown()
    {
        // Picking the label up from a slot frees the slot and zeroes its entry; a label in slot
        // "2" sets index 2 to 0. Slot names must be integer strings that are valid indices of
        // I_OrdenRespuestas.
        if (B_IsOnRespuesta == true)
        {
            OBRATOR_RTA3_EspacioRes LocalEspacio = G_EspacioEtiquetas.GetComponent<OBRATOR_RTA3_EspacioRes>();

            G_LastSpace = G_EspacioEtiquetas;

            LocalEspacio.G_EtiquetaAct = null;
            if(G_LastSpace != null)
            {
                LGM.I_OrdenRespuestas[int.Parse(G_LastSpace.transform.name)] = 0;
            }
        }
    }
    void OnMouseUp()
    {
        B_IsClicked = false;
        if (B_IsOnRespuesta == true)
        {
            OBRATOR_RTA3_EspacioRes LocalEspacio = G_EspacioEtiquetas.GetComponent<OBRATOR_RTA3_EspacioRes>();
            if (LocalEspacio.G_EtiquetaAct == null)
            {
                Debug.Log("Next Etiq null");
                transform.SetParent(G_EspacioEtiquetas.transform);
                LocalEspacio.G_EtiquetaAct = gameObject;

                // The Count check skips the write when the slot index is past the list, e.g. slot
                // "5" with four entries, yet the label is still placed.
                if (LGM.I_OrdenRespuestas.Count > int.Parse(transform.parent.name))
                {
                    LGM.I_OrdenRespuestas[int.Parse(transform.parent.name)] = I_respuesta;
                }

            }
            else if (LocalEspacio.G_EtiquetaAct != null)
            {
                // Occupied slot: the occupant is sent home and this label takes its place; both
                // branches act alike whether or not the label came from another slot.
                if(G_LastSpace != null)
                {
                    LocalEspacio.G_EtiquetaAct.GetComponent<OBRATOR_RTA3_Etiquetas>().BackToOrigin();
                    transform.SetParent(G_EspacioEtiquetas.transform);
                    LocalEspacio.G_EtiquetaAct = gameObject;

                    if (LGM.I_OrdenRespuestas.Count > int.Parse(transform.parent.name))
                    {
                        LGM.I_OrdenRespuestas[int.Parse(transform.parent.name)] = I_respuesta;
                    }

                    Debug.Log("AllCorrect");
                }
                else if (G_LastSpace == null)
                {
                    LocalEspacio.G_EtiquetaAct.GetComponent<OBRATOR_RTA3_Etiquetas>().BackToOrigin();
                    transform.SetParent(G_EspacioEtiquetas.transform);
                    LocalEspacio.G_EtiquetaAct = gameObject;

                    if (LGM.I_OrdenRespuestas.Count > int.Parse(transform.parent.name))
                    {
                        LGM.I_OrdenRespuestas[int.Parse(transform.parent.name)] = I_respuesta;
                    }

                    Debug.Log("AllCorrect");
                }

            }
            // Any drop onto a slot disables every graduation button; each object in G_Graduaciones
            // must carry a Button.
            foreach (GameObject G_Grad in LGM.G_Graduaciones)
            {
                G_Grad.GetComponent<UnityEngine.UI.Button>().interactable = false;
            }
        }
       else
        {
            // Dropped away from any slot: return home and release the slot it last hovered if it
            // held this label.
            transform.SetParent(G_OriginalParent.transform);
            NullThing();
        }
    }


    /// <summary>
    /// Stay rather than Enter re-asserts the hovered slot every physics step, so the most recently
    /// reported slot becomes the drop target.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {

        if (col.CompareTag("Game/EspacioF1"))
        {
            B_IsOnRespuesta = true;
            G_EspacioEtiquetas = col.transform.gameObject;            
        }


        if (col.CompareTag("Level/ContinueBlock"))
        {
            B_ContinueBlock = true;
            B_IsClicked = false;
        }
    }
    void OnTriggerExit2D (Collider2D col)
    {
        // The hover flag clears only while Fase1 is active, and G_EspacioEtiquetas keeps the last
        // slot either way.
        if (LGM.Fase1.activeInHierarchy == true)
        {
            if (col.CompareTag("Game/EspacioF1"))
            {
                B_IsOnRespuesta = false;
            }
        }
        
    }

    void NullThing()
    {
        if (G_EspacioEtiquetas != null)
        {
            // The slot last hovered may hold another label; only this label's own place is freed.
            if (G_EspacioEtiquetas.GetComponent<OBRATOR_RTA3_EspacioRes>().G_EtiquetaAct == gameObject)
                G_EspacioEtiquetas.GetComponent<OBRATOR_RTA3_EspacioRes>().G_EtiquetaAct = null;
            G_EspacioEtiquetas = null;
            Debug.Log("Exit");
        } 
    }
}
