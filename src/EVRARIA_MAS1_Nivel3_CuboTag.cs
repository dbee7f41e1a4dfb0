/*
 * Sets this object's tag to "CuboColor" in Awake, before any Start runs.
 */
using UnityEngine;

public class EVRARIA_MAS1_Nivel3_CuboTag : MonoBehaviour
{
    private void Awake()
    {
        gameObject.tag = "CuboColor";
    }

}
