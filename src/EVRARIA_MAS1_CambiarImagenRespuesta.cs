/*
 * Swaps the sprite shown by a UI Image for a set one through overrideSprite, without changing its
 * sprite field.
 */
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_MAS1_CambiarImagenRespuesta : MonoBehaviour
{
    [SerializeField]
    private Image imagenResponder;
    [SerializeField]
    public Sprite sprAUsar;

    public void CambiarImagen()
    {
        imagenResponder.overrideSprite = sprAUsar;
    }
}
