/*
 * Answer slot that holds its current label; NullEtiqueta empties it, and OtroEsp links to another
 * slot.
 */
using UnityEngine;

public class OBRATOR_RTA2_EspacioRes : MonoBehaviour
{
    public GameObject G_EtiquetaAct;

    public OBRATOR_RTA2_EspacioRes OtroEsp;

    public void NullEtiqueta()
    {
        G_EtiquetaAct = null;
    }

    
}
