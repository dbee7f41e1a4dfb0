/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using UnityEngine;
using UnityEngine.Networking;


public class OBRATOR_RTA1_IconGetter : MonoBehaviour
{
    
}
