using UnityEngine;

public class MEDIA_MAS5_ApagarCanvasCarga : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds the method by its name string, so renaming ApagarCanvas silently stops the
        // canvas from hiding after 2 seconds.
        Invoke("ApagarCanvas", 2f);
    }

    private void ApagarCanvas()
    {
        gameObject.SetActive(false);
    }
   
}
