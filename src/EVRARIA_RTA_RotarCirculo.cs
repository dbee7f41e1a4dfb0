/*
 * Sets the z angle of each listed transform to AnguloEnZAlQueRotar, copies that angle into
 * EVRARIA_RTA2_BotonRojo.desfaseSegunRot and raises the static Mostrar event so subscribers can
 * update.
 */
using UnityEngine;

public class EVRARIA_RTA_RotarCirculo : MonoBehaviour
{
    public float AnguloEnZAlQueRotar;
    [SerializeField]
    private Transform[] objetosARotar;

    public delegate void Action();
    public static Action Mostrar;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RotarObjetos()
    {
        foreach (Transform o in objetosARotar)
        {
            o.localEulerAngles = new Vector3(o.rotation.x, o.rotation.y, AnguloEnZAlQueRotar);
        }

        // Written before Mostrar fires, so handlers read the new angle.
        EVRARIA_RTA2_BotonRojo.desfaseSegunRot = AnguloEnZAlQueRotar;
        // Mostrar is null when no subscriber is enabled.
        if (Mostrar != null)
        {
            Mostrar();
        }
    }
}
