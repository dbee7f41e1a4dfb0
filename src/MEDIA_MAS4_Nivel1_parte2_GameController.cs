using UnityEngine;

/// <summary>
/// Part 2 of level 1: keeps the path box the player chose and puts every box back to its
/// unselected sprite before the chosen one is marked.
/// </summary>
public class MEDIA_MAS4_Nivel1_parte2_GameController : MonoBehaviour
{
    public static int recuadroSeleccionado = -1;

    [SerializeField]
    private Sprite spriteRecuadroNoSeleccionado;

    public static void RectanguloRespuestaSeleccionado(int indexRecuadro)
    {
        recuadroSeleccionado = indexRecuadro;
    }

    public void ApagarSpriteRecuadroSelccionado()
    {
        foreach (MEDIA_MAS4_RecuadroCamino recuadro in FindObjectsOfType<MEDIA_MAS4_RecuadroCamino>())
        {
            recuadro.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = spriteRecuadroNoSeleccionado;
        }
    }
}
