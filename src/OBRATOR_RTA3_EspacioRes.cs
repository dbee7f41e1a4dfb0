/*
 * Answer slot recording the label placed in it; NullEtiqueta clears that record.
 */
using UnityEngine;

public class OBRATOR_RTA3_EspacioRes : MonoBehaviour{

    public GameObject G_EtiquetaAct;

    public OBRATOR_RTA3_EspacioRes OtroEsp;

    public void NullEtiqueta()
    {
        G_EtiquetaAct = null;
    }
}
