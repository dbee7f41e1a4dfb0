/*
 * A slot whose G_EtiquetaAct holds the label placed in it, with OtroEsp linking its paired slot.
 * PrenderApagarCollider switches the slot's own 2D collider and needs Start to have run first.
 */
using UnityEngine;

public class EVRARIA_MAS2_EspacioRes : MonoBehaviour
{
    public GameObject G_EtiquetaAct; //Objeto de arrastre actual en el collider

    public EVRARIA_MAS2_EspacioRes OtroEsp;

    Collider2D colliderPropio;

    //Comportamiento
    void Start()
    {
        colliderPropio = GetComponent<Collider2D>();
    }



/*RUTINAS*/
    public void PrenderApagarCollider(bool prender)
    {
        Debug.LogError("AHHH");
        if (prender)
        {
            colliderPropio.enabled = true;

        }
        else { colliderPropio.enabled = false; }
    }



    /*FUNCIONES*/
    public void NullEtiqueta()
    {
        G_EtiquetaAct = null;
    }




}
