/*
 * Holds references and values for one library card. The deployer sets codigo so that
 * checkForUpdates and deleteMAS can find the card, and numero stays -1 until it is assigned.
 */
using UnityEngine;
using TMPro;
using System.Security.Cryptography;

public class RecuadroMASController : MonoBehaviour
{
    public GameObject pantalla;
    public TextMeshProUGUI titulo;
    public TextMeshProUGUI especificacion;
    public TextMeshProUGUI descripcion;
    public TextMeshProUGUI txtBtnActaulizar;

    public GameObject actualizacionTxt;
    public string ejecurricular;
    public string tipo;
    public GameObject btnInstalar;
    public GameObject btnActualizar;
    public GameObject btnBorrar;
    public GameObject iconoDescargando;
    public GameObject barracarga;
    public int numero=-1;
    public string codigo="";
}
