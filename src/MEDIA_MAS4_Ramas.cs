/*
 * Stores the branch prefabs that MEDIA_MAS4_RamasController.SpawnRamas picks by index.
 */
using UnityEngine;

public class MEDIA_MAS4_Ramas : MonoBehaviour
{
    [SerializeField]
    //0-4
    public GameObject[] ramas;
}
