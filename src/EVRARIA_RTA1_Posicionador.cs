using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class EVRARIA_RTA1_Posicionador : MonoBehaviour
{
    // Nombre del objeto que le queda al posicionador 
    public string nombreObjeto;

    // Bool que serán cambiados por eventos que se activarán dependiendo si as datos del posicoianador, son 
    // a las posiciones 'arriba' a,d y aI. 'Fijo' es al entrar en la posición correcta y 'ocupado' es para saber
    // cuando un jugador dropea un objeto que se encuentre sobre la posición de un objeto con booleano 'ocupado'
    public bool fijo;           
    public bool ocupado;

    // GameObject que se activará al entrar al lugar de la posición correcta
    public GameObject Brillo;

    // Variable para hacer un debug.Log del GameObject
    public string objeto = "nada";

    public void Awake()
    {
        // Desocupar finds its peers by this tag, so every posicionador registers itself here
        // before any lookup runs.
        gameObject.tag = "drop";
    }

    // Método si otro objeto está ocupando el lugar donde el jugador desea poner el objeto actual.
    // El script busca a los objetos con tag = "DROP" y verifica que el objeto contenido en dicho 
    // script, no sea el mismo actual. 
    public void Desocupar()
    {
        Debug.Log("Limpiar otrso posicionadores... Ubique en " + gameObject.name);

        // Walks every object tagged "drop", including ones without this component, hence the
        // GetComponent check.
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("drop"))
        {
            if (i.GetComponent<EVRARIA_RTA1_Posicionador>()) { 

                // Clears ocupado only on other posicionadores holding the same nombreObjeto; the
                // current one keeps its own flag.
                if(i.GetComponent<EVRARIA_RTA1_Posicionador>().nombreObjeto == nombreObjeto && gameObject.name != i.name ) {
                    Debug.Log("-Desocupar: " + i.name + " " + i.GetComponent<EVRARIA_RTA1_Posicionador>().nombreObjeto);
                   i.GetComponent<EVRARIA_RTA1_Posicionador>().ocupado = false;
               }
            }
        }
    }

   
}
