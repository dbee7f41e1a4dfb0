using UnityEngine;

/// <summary>
/// Beside the balance: holds a block made from its prefab for the player to drag onto a pan.
/// </summary>
public class MEDIA_MAS2_CreadorDeBloques : MonoBehaviour
{
    public GameObject bloque;
    public GameObject creado;

    // Makes its block in place of the one it made before.
    public void create(){
        deleteBloques();
        creado = Instantiate(bloque, transform);
        creado.GetComponent<MEDIA_MAS2_DragSprite>().Creator = gameObject;
    }

    // Removes its block, unless the player already put it on a pan.
    public void deleteBloques(){
        if (creado != null && !creado.GetComponent<MEDIA_MAS2_DragSprite>().sigoEnBalanza)
        {
            Destroy(creado);
        }
        creado = null;
    }
}
