/*
 * Makes this button taller (1.2 vertical scale) and resets the paired button to normal; each
 * button's first child is counter-scaled so its contents stay close to their original height.
 */
using UnityEngine;

public class BtnAlternativaCambiarScale : MonoBehaviour
{
    [SerializeField]private RectTransform rectTOtroBoton;

    public void CambiarEscalaObjeto()
    {
        RectTransform currentRectTrans = GetComponent<RectTransform>();
        currentRectTrans.localScale = new Vector2(1f, 1.2f);
        rectTOtroBoton.localScale = new Vector2(1f, 1f);

        currentRectTrans.GetChild(0).GetComponent<RectTransform>().localScale = new Vector2(1f, 0.8f);
        rectTOtroBoton.GetChild(0).GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
   }
}
