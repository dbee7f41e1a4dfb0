/*
 * Only holds references to two TextMeshPro fields, a numerator and a denominator.
 */
using UnityEngine;
using TMPro;

public class OBRATOR_RTA3_EtiquetasInfo : MonoBehaviour
{
    public TMP_Text Tx_Numerador;
    public TMP_Text Tx_Denominador;
}
