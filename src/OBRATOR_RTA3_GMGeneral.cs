using UnityEngine;

public class OBRATOR_RTA3_GMGeneral : MonoBehaviour
{
    public int I_Nivel;

    // Start is called before the first frame update
    private void Start()
    {
        // Survives scene loads so I_Nivel carries over between scenes.
        DontDestroyOnLoad(this.gameObject);
    }
}
