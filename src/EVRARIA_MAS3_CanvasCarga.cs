using UnityEngine;
public class EVRARIA_MAS3_CanvasCarga : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hides this loading canvas two seconds after it first starts.
        Invoke("Apagar", 2);
    }

    void Update()
    {
        
    }
    void Apagar()
    {
        this.gameObject.SetActive(false);
    }
}
