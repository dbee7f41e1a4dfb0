using UnityEngine;

/// <summary>
/// Draggable answer label. It follows the mouse while held, snaps into an answer slot on release,
/// and writes its answer value into the level answer array at the index given by the slot name.
/// </summary>
public class EVRARIA_MAS2_Etiquetas : MonoBehaviour
{
    private EVRARIA_MAS2_LevelGM LGM; //Variable para colocar el GM del nivel dentro de la etiqueta

    //INTEGERS//

    [Header("Integers")]
    public int I_respuesta; //Nose porque la puse aqui, 0=nada, 1=afecta, 2=previene, 3=controla

    //BOOLS//
    [Header("bool")]
    public bool B_IsClicked;
    public bool B_IsOnRespuesta;
    public bool B_CambioEtiqueta;

    //GAME OBJECTS//
    [Header("EspacioEtiquetas")]
    public GameObject G_EspacioEtiquetas;

    public GameObject G_OriginalParent;

    public GameObject MASCamera; //Vaina que complica todo en el mundo//
    public bool sePuedeMoverEtiqueta = true;

    //Comportamiento EN UPDATE//

    private void Start()
    {
        G_OriginalParent = transform.parent.gameObject;
        LGM = GameObject.FindGameObjectWithTag("Level/GameManager").GetComponent<EVRARIA_MAS2_LevelGM>();
    }

    void Update()
    {
        //If por si le da click:
        if (B_IsClicked)
        {
            Vector3 mousePos = Input.mousePosition;
            // ScreenToWorldPoint needs a depth; the label is placed 30 units in front of the
            // camera.
            mousePos.z = 30; //El None a posicion 30 en unidades de escenas (unidades de unity)
            transform.position = MASCamera.GetComponent<Camera>().ScreenToWorldPoint(mousePos);
        }

        // While the level is resetting, every label goes back to its starting parent on every
        // frame.
        if(LGM.B_Resetando)
        {
            transform.parent = G_OriginalParent.transform;
        }
    }

    /*VOIDS DE MOUSE*/

    private void OnMouseDrag() // Si se le da drag
    {
        if (!LGM.B_IsLevelDone && sePuedeMoverEtiqueta)
        {
            B_IsClicked = true;

            // The slot name is used as an array index, so it must be a whole number. Lifting a
            // label out of a slot clears that entry to 0.
            if (B_IsOnRespuesta && int.TryParse(this.transform.parent.name, out int n))
            {
                LGM.I_OrdenRespuestasLevel3[int.Parse(this.transform.parent.name)] = 0;

            }
            transform.parent = GameObject.FindGameObjectWithTag("Level/Canvas").transform;
        }
    }

    private void OnMouseDown()
    {
        if (!LGM.B_IsLevelDone && sePuedeMoverEtiqueta)
        {
            if(B_IsOnRespuesta)
            {
                EVRARIA_MAS2_EspacioRes EspacioRes = G_EspacioEtiquetas.GetComponent<EVRARIA_MAS2_EspacioRes>();
                if(EspacioRes.G_EtiquetaAct != null && EspacioRes.OtroEsp.G_EtiquetaAct == null)
                {
                    EspacioRes.G_EtiquetaAct = null;

                }
                else if(EspacioRes.G_EtiquetaAct != null && EspacioRes.OtroEsp.G_EtiquetaAct != null)
                {
                    EspacioRes.G_EtiquetaAct = null;

                }

            }
        }
    }

    private void OnMouseUp() //Si sueltas el click
    {
        if (!LGM.B_IsLevelDone)
        {
            B_IsClicked = false;
       
            if (B_IsOnRespuesta)
            {
                // Waits briefly before snapping so that the slot references written by other
                // labels during this click are settled first.
                StartCoroutine(EsperandoAQueSeMuevaUnaEtiqueta());

            }

            else
            {
                transform.parent = G_OriginalParent.transform; //Regreso al padre original
                NullThing();
            }
        }
    }

    /*RUTINAS*/
   
    private System.Collections.IEnumerator DelayBool(bool B, bool State, float T)
    {
        yield return new WaitForSeconds(T);
        // Only the local copy changes; a bool parameter passed by value cannot update the caller's
        // field.
        B = State;
    }


    //Comportamoento en collider2d//
    private void OnTriggerStay2D(Collider2D col) //Mientras estemos en el collider2d
    {
        if (col.CompareTag("Level/RespuestasN3"))
        {
            B_IsOnRespuesta = true;
            // Remembers the last answer slot touched; placement on release uses this one.
            G_EspacioEtiquetas = col.transform.gameObject;

        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("Level/RespuestasN3"))
        {
            B_IsOnRespuesta = false;
            // Dragging a label out of a slot detaches it to the canvas, but the slot still keeps
            // its reference until NullThing or a later placement clears it. A label pushed across
            // to the other slot stays that slot's child.
            if (B_IsClicked)
            {
                transform.parent = GameObject.FindGameObjectWithTag("Level/Canvas").transform;
            }

        }
    }

    /*FUNCIONES*/
    public void NullThing()
    {
        // Only the slot that holds this label lets it go; a slot merely crossed keeps its own.
        if (G_EspacioEtiquetas != null && G_EspacioEtiquetas.GetComponent<EVRARIA_MAS2_EspacioRes>().G_EtiquetaAct == gameObject)
        {
            G_EspacioEtiquetas.GetComponent<EVRARIA_MAS2_EspacioRes>().G_EtiquetaAct = null;
        }
        G_EspacioEtiquetas = null;
        Debug.Log("Exit");
    }


    private System.Collections.IEnumerator EsperandoAQueSeMuevaUnaEtiqueta()
    {
        yield return new WaitForSeconds(0.01f);

        // Throws if the label is no longer over any slot when this runs.
        EVRARIA_MAS2_EspacioRes EspacioRes = G_EspacioEtiquetas.GetComponent<EVRARIA_MAS2_EspacioRes>();

        if (EspacioRes.G_EtiquetaAct == null)
        {
            Debug.Log("Next Etiq null");
            this.transform.parent = G_EspacioEtiquetas.transform; //LA PARENTEA AL COLLIDER2D

            EspacioRes.G_EtiquetaAct = this.gameObject;

            LGM.I_OrdenRespuestasLevel3[int.Parse(this.transform.parent.name)] = I_respuesta;//En vez de tener un int por numero de respuesta esto simplifica pocas veces el codigo, buscando aqui
                                                                                            //si la respuesta esta en su lugar correcto
                                                                                            //La convierte en un int en base al nombre de el parent
                                                                                            //Luego tiene en cuenta el numero de la respuesta, por si la mueven de un lugar a otro incluso
        }
        else if (EspacioRes.G_EtiquetaAct != null) // Si hay una etiqueta en el otro espacio
        {
            // If the slot is full, the old label moves to the partner slot and its answer is
            // recorded under that slot's name, then this label takes the slot.
            EVRARIA_MAS2_Etiquetas otraEtiqueta = EspacioRes.G_EtiquetaAct.GetComponent<EVRARIA_MAS2_Etiquetas>();

            Debug.Log("Next Etiq !null");
            EspacioRes.G_EtiquetaAct.transform.parent = EspacioRes.OtroEsp.gameObject.transform; //La lleva al otro espacio
            LGM.I_OrdenRespuestasLevel3[int.Parse(EspacioRes.G_EtiquetaAct.transform.parent.name)] = otraEtiqueta.I_respuesta; //Gracias a que acabo de empezar a buscar el I_Respuesta de la otra etiqueta, puedo reutilizar este codigo
            EspacioRes.OtroEsp.G_EtiquetaAct = EspacioRes.G_EtiquetaAct; //Envia la etiqqueta a donde no esta


            this.transform.parent = G_EspacioEtiquetas.transform; //LA PARENTEA AL COLLIDER2D
            EspacioRes.G_EtiquetaAct = this.gameObject; // Pone la etiqueta seleccionada otra vez en el 

            LGM.I_OrdenRespuestasLevel3[int.Parse(this.transform.parent.name)] = I_respuesta; //Termino de hacer lo mismo solo que para esta etiqueta
            Debug.Log("AllCorrect");
        }
    }

    private System.Collections.IEnumerator RutinaApagarColldierEtiqueta(GameObject G_EspacioEtiquetas)
    {

        yield return new WaitForSeconds(0.15f);
        G_EspacioEtiquetas.GetComponent<Collider2D>().enabled = false;
    }

    private System.Collections.IEnumerator RutinaPrenderColliderEtiqueta(GameObject G_EspacioEtiquetas)
    {
        yield return new WaitForSeconds(0.15f);
        G_EspacioEtiquetas.GetComponent<Collider2D>().enabled = true;
    }


    void PrenderColliderEtiqueta(GameObject G_EspacioEtiquetas)
    {
        if (G_EspacioEtiquetas != null)
        {
            G_EspacioEtiquetas.GetComponent<Collider2D>().enabled = true;
        }
    }

    void ApagarColldierEtiqueta(GameObject G_EspacioEtiquetas)
    {
        G_EspacioEtiquetas.GetComponent<Collider2D>().enabled = false;
    }

    public void CambiarValorBoxCollider2d(bool prender)
    {
        BoxCollider2D collider = GetComponent<BoxCollider2D>();
        if (prender)
        {
            collider.enabled = true;

        }
        else
        {
            collider.enabled = false;
        }
    }

}
