/*
 * Handles clicks on a path box: it looks up the level controller after a short delay, and then on
 * each click reports indexRecuadro to it, calls its ApagarSpriteRecuadroSelccionado and sets its
 * own first child's sprite to spriteRecuadroSeleccionado.
 */
using UnityEngine;

public class MEDIA_MAS4_RecuadroCamino : MonoBehaviour
{
    MEDIA_MAS4_Nivel1_parte2_GameController controller;
    public int indexRecuadro;
    public Sprite spriteRecuadroSeleccionado;

    /// <summary>
    /// Static, so one value covers every box; while it is true, all boxes ignore clicks.
    /// </summary>
    public static bool eligiendoCamino;

    void Start()
    {
        StartCoroutine(Init());
    }

    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        // Clicks before Init has found the controller are ignored.
        if(!eligiendoCamino && controller != null)
        {
            MEDIA_MAS4_Nivel1_parte2_GameController.RectanguloRespuestaSeleccionado(indexRecuadro);
            // Runs before CambiarSpriteASeleccionado, so this box's new sprite is set last.
            controller.ApagarSpriteRecuadroSelccionado();
            CambiarSpriteASeleccionado(); 
        }
    }

    public void CambiarSpriteASeleccionado()
    {
        // Assumes the first child has a SpriteRenderer.
        transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = spriteRecuadroSeleccionado;
    }

    System.Collections.IEnumerator Init()
    {
        // Until this 0.4 s wait ends and the lookup by object name runs, controller stays null.
        yield return new WaitForSeconds(.4f);
        controller = GameObject.Find("MEDIA_MAS4_Nivel1_parte2_GameController").GetComponent<MEDIA_MAS4_Nivel1_parte2_GameController>();
    }
}
