/*
 * Logs one message when the scene starts and does nothing else.
 */
using UnityEngine;

public class BundleTest : MonoBehaviour
{
    void Start()
    {
        Debug.Log("Esta escena la disfrutamos gracias a la magia del asset bundle");
    }


    void Update()
    {
        
    }
}
