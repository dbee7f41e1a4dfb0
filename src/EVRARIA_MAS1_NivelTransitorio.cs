/*
 * Toggles an animation between paused (speed 0) and playing (speed 1) and swaps the pause button's
 * sprite to match. Start calls the toggle once, so the animation begins paused showing sprite 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_MAS1_NivelTransitorio : MonoBehaviour
{
    [SerializeField]
    private Sprite[] spritesBtnPausa = new Sprite[2];
    private bool animPistaEnPausa;
    [SerializeField]
    private Animator animNivelTransitorio;
    [SerializeField]
    private Image imagenBtnPausa;

    private void Start()
    {
        PausaOnOffAnimTransitorio();
    }

   public void PausaOnOffAnimTransitorio()
    {

        if (animPistaEnPausa == false)
        {
            animNivelTransitorio.speed = 0;
            animPistaEnPausa = true;
            imagenBtnPausa.sprite = spritesBtnPausa[1];
        }
        else
        {
            animNivelTransitorio.speed = 1;
            animPistaEnPausa = false;
            imagenBtnPausa.sprite = spritesBtnPausa[0];
        }

    } 
}
