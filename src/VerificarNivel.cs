/*
 * Keeps one instance alive across scene loads, holding two level-name strings and a saved-screen
 * flag. Any later copy destroys its own GameObject in Awake.
 */
using UnityEngine;

public class VerificarNivel : MonoBehaviour
{
    public static VerificarNivel verNivel;
    public string lvlActual = "EVRARIA_RTA1_MainMenu";
    public string lvlOld;
    public bool EstadoScreenSaved;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Singleton();
    }

    void Singleton()
    {
        if (verNivel == null)
        {
            verNivel = this;
        }
        else if (verNivel != this)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
    }


    void Update()
    {
    }
}
