/*
 * Shows at most one of four name sprites, chosen by the angle band of
 * EVRARIA_RTA2_BotonRojo.desfaseSegunRot. The bands are the same as in EVRARIA_RTA2_Fracciones.
 * While enabled it listens to EVRARIA_RTA_RotarCirculo.Mostrar, and on disable it unsubscribes and
 * hides all four sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_RTA2_NombresAngulos : MonoBehaviour
{
    [SerializeField]
    private GameObject[] objetosSpritesNombres = new GameObject[4];

    private Image imagenNomnbres;

    private void OnEnable()
    {
        if (imagenNomnbres == null) { imagenNomnbres = GetComponent<Image>(); }

        EVRARIA_RTA_RotarCirculo.Mostrar += CambiarPosNombresAngulos;
        CambiarPosNombresAngulos();
    }
    private void OnDisable()
    {
        EVRARIA_RTA_RotarCirculo.Mostrar -= CambiarPosNombresAngulos;
        // Hiding on disable means a later enable starts clean before the handler picks a sprite.
        ApagarObjetos();
    }

    private void ApagarObjetos()
    {
        foreach (GameObject g in objetosSpritesNombres)
        {
            g.SetActive(false);
        }
    }
    private void CambiarPosNombresAngulos()
    {
        // Everything is hidden first so only the band's sprite ends up visible; angles outside all
        // four bands ([0,45), [45,90), [90,200), [225,300)) leave all of them hidden.
        ApagarObjetos();
        #region 0_45

        if (EVRARIA_RTA2_BotonRojo.desfaseSegunRot >= 0 && EVRARIA_RTA2_BotonRojo.desfaseSegunRot < 45)
        {
            objetosSpritesNombres[0].SetActive(true);
            return;
        }
        #endregion

        #region 45_90
        if (EVRARIA_RTA2_BotonRojo.desfaseSegunRot >= 45 && EVRARIA_RTA2_BotonRojo.desfaseSegunRot < 90)
        {
            objetosSpritesNombres[1].SetActive(true);
            return;
        }

        #endregion

        #region 90_200
        if (EVRARIA_RTA2_BotonRojo.desfaseSegunRot >= 90 && EVRARIA_RTA2_BotonRojo.desfaseSegunRot < 200)
        {
            objetosSpritesNombres[2].SetActive(true);
            return;
        }
        #endregion

        #region 225_300

        if (EVRARIA_RTA2_BotonRojo.desfaseSegunRot >= 225 && EVRARIA_RTA2_BotonRojo.desfaseSegunRot < 300)
        {
            objetosSpritesNombres[3].SetActive(true);
        }
        #endregion
    }
}
