/*
 * FinAnimacionConcluyamos hides every button in btnsConcluyamos, while
 * PrenderBotonesInicioAnimacion shows only the first, so the array needs at least one entry.
 */
using UnityEngine;

public class OBRATOR_RTA3_FinConcluyamos : MonoBehaviour
{

    public GameObject[] btnsConcluyamos;
    public void FinAnimacionConcluyamos()
    {
        for (int i = 0; i < btnsConcluyamos.Length; i++)
        {
            btnsConcluyamos[i].SetActive(false);
        }
    }

    public void PrenderBotonesInicioAnimacion()
    {
        btnsConcluyamos[0].SetActive(true);
    }
}
