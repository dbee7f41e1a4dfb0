/*
 * Stores a row, a column and a position label, set to 1, 1 and "I" by default.
 */
using UnityEngine;

public class MEDIA_MAS1_GrillaMovimiento : MonoBehaviour
{
    public int posFila = 1;
    public int posColum = 1;
    public string Pos_I = "I";
}
