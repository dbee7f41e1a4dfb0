/*
 * Keeps one persistent instance in the static verNivel: the first copy survives scene loads, and
 * any later copy destroys its own object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EVRARIA_MAS1_VerificarNivel : MonoBehaviour 
{
    public static EVRARIA_MAS1_VerificarNivel verNivel;

    void Awake()
    {
        // This runs before the check, so a duplicate is also marked persistent before it is
        // destroyed.
        DontDestroyOnLoad(gameObject);
        Singleton();
    }

    void Singleton()
    {
        // Singleton del level Manager
        if (verNivel == null)
        {
            verNivel = this;
            return;
        }

        if (verNivel != this)
        {
            Destroy(gameObject);
            return;
        }

    }


    void Start()
    {
        Debug.Log("SE INICIO EL VERIFICADOR");

    }

    // Update is called once per frame
    void Update()
    {

    }



    
}
