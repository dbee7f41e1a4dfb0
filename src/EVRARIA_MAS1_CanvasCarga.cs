/*
 * Hides its own GameObject two seconds after it starts, using a delayed Invoke.
 */
using UnityEngine;

public class EVRARIA_MAS1_CanvasCarga : MonoBehaviour
{
   
    void Start()
    {
        Invoke("ApagarGameobject", 2f);
    }

    private void ApagarGameobject()
    {
        this.gameObject.SetActive(false);
    }
   
}
