/*
 * Scales a green circle and a dotted circle from a Slider's value and moves a red marker sideways
 * to match. CambiarSlider maps the value to a scale of at least 0.3, applies it to both circles,
 * picks the dotted sprite for that scale and sets the red marker's x. Start caches the Slider and
 * applies its first value. CambiarSlider is public so it can run again on later changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_RTA2_Slider : MonoBehaviour
{
    [SerializeField]
    private Sprite[] spritesCirculoPuntitos;
    [SerializeField]
    private Image imagenCirculoPunteado;
    /// <summary>
    /// Set in Start, so CambiarSlider fails with a null reference if it is called before Start has
    /// run.
    /// </summary>
    private Slider sliderSize;

    [SerializeField] private RectTransform transCirculoVerde;
    [SerializeField] private RectTransform transCirculoPunteado;
    [SerializeField] private RectTransform transCirculoRojo;

    void Start()
    {
        sliderSize = GetComponent<Slider>();
        CambiarSlider();
    }

    // Update is called once per frame
    void Update()
    {
        

    }

    public void CambiarSlider()
    {
        // Scale = 0.3 + 0.7 × slider value; 0 gives 0.3, 0.5 gives 0.65 and 1 gives 1.0.
        float valor = 0.3f + (0.7f * sliderSize.value);

        transCirculoVerde.transform.localScale = new Vector3(valor, valor, 1);
        transCirculoPunteado.transform.localScale = new Vector3(valor, valor, 1);

        CambiarImagenCirculoPunteado(valor);

        // x = 2.5 × scale, so the marker sits at 2.5 at full scale and at 0.75 at the 0.3 minimum.
        transCirculoRojo.transform.localPosition = new Vector3(((5 * valor) / 2), 0, 0);
    }

    private void CambiarImagenCirculoPunteado(float value)
    {
        // Stays null for a negative value, and a null overrideSprite makes the Image show its own
        // sprite.
        Sprite imagenSlider = null;

        // Bands step down by 0.0555 from 1, so 0.65 falls in [0.6115, 0.667) and picks index 7.
        // The array needs at least 18 entries. With CambiarSlider's scale of at least 0.3, the
        // lowest band reached is index 13.
        if        (value >= 1) { imagenSlider = spritesCirculoPuntitos[0]; }
        else if ( value <  1 && value >= 0.9445)     { imagenSlider = spritesCirculoPuntitos[1]; }
        else if ( value < 0.9445 && value >= 0.889) { imagenSlider = spritesCirculoPuntitos[2]; }
        else if ( value < 0.889 && value >= 0.8335) { imagenSlider = spritesCirculoPuntitos[3]; }
        else if ( value < 0.8335 && value >= 0.778) { imagenSlider = spritesCirculoPuntitos[4]; }
        else if ( value < 0.778 && value >= 0.7225) { imagenSlider = spritesCirculoPuntitos[5]; }
        else if ( value < 0.7225 && value >= 0.667) { imagenSlider = spritesCirculoPuntitos[6]; }
        else if ( value < 0.667 && value >= 0.6115) { imagenSlider = spritesCirculoPuntitos[7]; }
        else if ( value < 0.6115 && value >= 0.556) { imagenSlider = spritesCirculoPuntitos[8]; }
        else if ( value < 0.556 && value >= 0.5005) { imagenSlider = spritesCirculoPuntitos[9]; }
        else if ( value < 0.5005 && value >= 0.445) { imagenSlider = spritesCirculoPuntitos[10]; }
        else if ( value < 0.445 && value >= 0.3895) { imagenSlider = spritesCirculoPuntitos[11]; }
        else if ( value < 0.3895 && value >= 0.334) { imagenSlider = spritesCirculoPuntitos[12]; }
        else if ( value < 0.334 && value >= 0.2785) { imagenSlider = spritesCirculoPuntitos[13]; }
        else if ( value < 0.2785 && value >= 0.223) { imagenSlider = spritesCirculoPuntitos[14]; }
        else if ( value < 0.223 && value >= 0.1675) { imagenSlider = spritesCirculoPuntitos[15]; }
        else if ( value < 0.1675 && value >= 0.112) { imagenSlider = spritesCirculoPuntitos[16]; }
        else if ( value < 0.112 && value >= 0.0565) { imagenSlider = spritesCirculoPuntitos[17]; }
        else if ( value < 0.0565 && value >= 0) { imagenSlider = spritesCirculoPuntitos[17]; }

        imagenCirculoPunteado.overrideSprite = imagenSlider;
    }
}
