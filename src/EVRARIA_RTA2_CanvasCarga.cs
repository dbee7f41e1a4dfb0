/*
 * Deactivates its own GameObject two seconds after Start, through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_RTA2_CanvasCarga : MonoBehaviour
{
    void Start()
    {
        Invoke("ApagarCanvas", 2f);
    }

    private void ApagarCanvas()
    {
        this.transform.gameObject.SetActive(false);
    }
}
