/*
 * Draggable answer label for phase 1. While it is dragged it follows the mouse under the
 * "Level/Canvas" object, and trigger callbacks record which answer slot it is over. On release it
 * either lands in that slot or swaps places with the label already there, or else it returns to
 * its original parent. Each placement writes its I_respuesta into the level manager's
 * I_OrdenRespuestasFase1, using the slot object's name as the index, and each removal writes 0
 * there. Slot names must therefore parse as integers within the array.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.U2D;

public class OBRATOR_RTA2_Etiquetas : MonoBehaviour
{
    private OBRATOR_RTA2_LevelGameManager LGM;

    [Header("Integers")]
    public int I_respuesta;

    [Header("bool")]
    public bool B_IsClicked;
    public bool B_IsOnRespuesta;
    public bool B_CambioEtiqueta;
    public bool B_EnroqueEtiqueta;
    public bool B_ContinueBlock;


    [Header("EspacioEtiquetas")]
    public GameObject G_EspacioEtiquetas;
    public GameObject G_LastSpace;

    public GameObject G_OriginalParent;

    public Camera MAS_Camera;


    private void Awake()
    {
        // The parent at load time is the home position that every return uses.
        G_OriginalParent = transform.parent.gameObject;
        LGM = GameObject.FindGameObjectWithTag("Game/GM/Level").GetComponent<OBRATOR_RTA2_LevelGameManager>(); 




    }

    private void Start()
    {
        BackToOrigin();
    }

    public void BackToOrigin() 
    {
        transform.SetParent(G_OriginalParent.transform);

        if (G_EspacioEtiquetas != null)
        {
            G_EspacioEtiquetas.GetComponent<OBRATOR_RTA2_EspacioRes>().G_EtiquetaAct = null;
        }
    }

    
    void Update()
    {
        if (B_IsClicked == true)
        {
            Vector3 mouse = Input.mousePosition;
            // z = 10 sets how far in front of the camera the screen point is placed when it is
            // converted to world space.
            mouse.z = 10;

            transform.position = MAS_Camera.ScreenToWorldPoint(mouse);
        }

        // While the manager's reset flag is on, the label is sent home on every frame, dragged or
        // not.
        if (LGM.B_Resetando == true)
        {
            transform.SetParent(G_OriginalParent.transform);
        }
    }

    private void OnMouseDrag()
    {
        // Touching a ContinueBlock collider sets this flag, so dragging stops and cannot restart
        // until the label leaves that collider.
        if (B_ContinueBlock == false)
        {
            B_IsClicked = true;
            transform.SetParent(GameObject.FindGameObjectWithTag("Level/Canvas").transform);
        }

        if (B_IsOnRespuesta == true)
        {
            // TryParse skips the update when the current parent has a name that is not a number.
            if (int.TryParse(transform.parent.name, out int Result))
            {
                LGM.I_OrdenRespuestasFase1[int.Parse(transform.parent.name)] = 0;
            }
        }
    }

    private void OnMouseDown()
    {
        if(B_IsOnRespuesta==true)
        {
            OBRATOR_RTA2_EspacioRes spaceRes = G_EspacioEtiquetas.GetComponent<OBRATOR_RTA2_EspacioRes>();
            // Remembers the slot the drag started from, so OnMouseUp can move a displaced label
            // back into it.
            G_LastSpace = G_EspacioEtiquetas;

            spaceRes.G_EtiquetaAct = null;

            if (G_LastSpace != null)
            {
                LGM.I_OrdenRespuestasFase1[int.Parse(G_LastSpace.transform.name)] = 0;
            }
        }
    }

    private void OnMouseUp()
    {
        B_IsClicked = false;

        // A drop counts only over a slot with a graduation selected (non-zero); any other release
        // goes to the else branch.
        if (B_IsOnRespuesta == true && LGM.I_GraduaciónActual != 0)
        {
            OBRATOR_RTA2_EspacioRes spaceRes = G_EspacioEtiquetas.GetComponent<OBRATOR_RTA2_EspacioRes>();

            if(spaceRes.G_EtiquetaAct == null)
            {
                Debug.Log("Next Etiq null");

                transform.SetParent(G_EspacioEtiquetas.transform);

                spaceRes.G_EtiquetaAct = this.gameObject;

                LGM.I_OrdenRespuestasFase1[int.Parse(transform.parent.name)] = I_respuesta;
            }
            else if(spaceRes.G_EtiquetaAct != null)
            {
                // The swap flag stops OnTriggerExit2D from sending the label home while it is
                // moved between slots; DelayBool clears it after 1 s.
                B_EnroqueEtiqueta = true;

                if (G_LastSpace != null)
                {
                    // Swap: with this label taken from slot 0 and dropped on slot 2 that holds B,
                    // B moves to slot 0 and entry 0 becomes B's answer, then this label takes slot
                    // 2 and entry 2 becomes its answer.
                    OBRATOR_RTA2_Etiquetas OtraEtiqueta = spaceRes.G_EtiquetaAct.GetComponent<OBRATOR_RTA2_Etiquetas>();
                    OtraEtiqueta.B_EnroqueEtiqueta = true;

                    spaceRes.OtroEsp = G_LastSpace.GetComponent<OBRATOR_RTA2_EspacioRes>();

                    spaceRes.G_EtiquetaAct.transform.SetParent(spaceRes.OtroEsp.gameObject.transform);

                    LGM.I_OrdenRespuestasFase1[int.Parse(spaceRes.G_EtiquetaAct.transform.parent.name)] = OtraEtiqueta.I_respuesta;

                    spaceRes.OtroEsp.G_EtiquetaAct = spaceRes.G_EtiquetaAct;

                    transform.SetParent(G_EspacioEtiquetas.transform);

                    spaceRes.G_EtiquetaAct = this.gameObject;

                    LGM.I_OrdenRespuestasFase1[int.Parse((transform.parent.name))] = I_respuesta;

                    StartCoroutine(DelayBool(OtraEtiqueta, false, 1f));
                }

                else if(G_LastSpace == null)
                {
                    // When the label did not come from a slot, the label already there goes back
                    // to its home instead of swapping.
                    spaceRes.G_EtiquetaAct.GetComponent<OBRATOR_RTA2_Etiquetas>().BackToOrigin();

                    transform.SetParent(G_EspacioEtiquetas.transform);

                    spaceRes.G_EtiquetaAct = this.gameObject;

                    LGM.I_OrdenRespuestasFase1[int.Parse((transform.parent.name))] = I_respuesta;
                }

                Debug.Log("AllCorrect");
                StartCoroutine(DelayBool(this, false, 1f));
            }
        }
        else
        {
            transform.SetParent(G_OriginalParent.transform);

            // Frees the slot only if this label holds it, then forgets the slot.
            NullThing();

            // Over a slot but with graduation 0, the label still returns home and the manager's
            // SelectGrad runs.
            if(B_IsOnRespuesta==true)
                LGM.SelectGrad();
        }

    }

    /// <summary>
    /// Sets the swap flag of label E to State after T seconds.
    /// </summary>
    IEnumerator DelayBool(OBRATOR_RTA2_Etiquetas E, bool State, float T)
    {
        yield return new WaitForSeconds(T);

        E.B_EnroqueEtiqueta = State;
    }

    void OnTriggerStay2D(Collider2D col)
    {
        // Keeps the last slot touched, so with overlapping slots the one reported last this
        // physics step wins.
        if (col.CompareTag("Level/EspacioF1"))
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
    
    void OnTriggerExit2D(Collider2D col)
    {
        // Leaving a slot sends the label home only while phase 1 is active and no swap is running.
        if (LGM.Fase1.activeInHierarchy == true)
        {
            if (col.CompareTag("Level/EspacioF1"))
            {
                if (B_EnroqueEtiqueta == false)
                {
                    B_IsOnRespuesta = false;
                    transform.SetParent(G_OriginalParent.transform);
                }
            }
        }

        if (col.CompareTag("Level/ContinueBlock"))
        {
            B_ContinueBlock = false;
        }

    }


    private void NullThing()
    {
        if (G_EspacioEtiquetas != null)
        {
            // The slot last hovered may hold another label; only this label's own place is freed.
            if (G_EspacioEtiquetas.GetComponent<OBRATOR_RTA2_EspacioRes>().G_EtiquetaAct == gameObject)
                G_EspacioEtiquetas.GetComponent<OBRATOR_RTA2_EspacioRes>().G_EtiquetaAct = null;
            G_EspacioEtiquetas = null;
            Debug.Log("Exit");

        }
    }


}
