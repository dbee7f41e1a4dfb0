/*
 * Holds the compact card's picture, texts, curricular axis and a number defaulting to -1.
 */
using UnityEngine;
using TMPro;

public class RecuadroMASMiniController : MonoBehaviour
{
    public string ejecurricular;
    public GameObject pantalla;
    public TextMeshProUGUI titulo;
    public TextMeshProUGUI especificacion;
    public int numero=-1;
}
