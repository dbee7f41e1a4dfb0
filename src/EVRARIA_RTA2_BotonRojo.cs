/*
 * Lets the user drag a handle around a pivot and shows the resulting angle as a radial fill. A
 * drag sets the parent's z rotation to the pointer's angle around the pivot's screen position, and
 * the fill amount is then that angle divided by 360. One second after Start, the camera reference
 * is replaced by the object named "MAS_Camera".
 */
using UnityEngine;
using UnityEngine.UI;

public class EVRARIA_RTA2_BotonRojo : MonoBehaviour
{
    [SerializeField]
    private Image imagenCirculoLlenado;
    [SerializeField]
    private Camera camaraMas;

    /// <summary>
    /// Static, so one value is shared by all instances; EVRARIA_RTA_RotarCirculo writes it and the
    /// fraction and label scripts read it.
    /// </summary>
    [SerializeField]
    public static float desfaseSegunRot = 0f;

    [SerializeField]
    private Transform parentBtnRojo;

    void Start()
    {
        parentBtnRojo.rotation = Quaternion.Euler(new Vector3(0, 0, 30));
        RellenarCirculo();

        Invoke("HacerReferenciaCamara", 1);
    }

    private void OnMouseDrag()
    {
        RotarFlecha();
        RellenarCirculo();
    }

    private void RotarFlecha()
    {
        // dirección del touch
        Vector3 dir = Input.mousePosition;
        dir.z = -10; //necesario según la cámara
                     // posición en pantalla del transform actual
        Vector3 screenPos = camaraMas.WorldToScreenPoint(parentBtnRojo.position);

        // Makes dir relative to the pivot on screen, so Atan2 gives the pointer's angle around it;
        // a pointer straight above the pivot gives 90 degrees.
        dir.x -= screenPos.x;
        dir.y -= screenPos.y;

        // el ángulo es...
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        // calculamos la rotación y se la aplicamos al transform
        parentBtnRojo.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
    }

    private void RellenarCirculo()
    {
        float valor = 1f / 360f;
        // localEulerAngles.z lies in 0–360, so 90 degrees fills a quarter (0.25), and Start's 30
        // degrees fills about 0.083.
        imagenCirculoLlenado.fillAmount = parentBtnRojo.localEulerAngles.z * valor;
        Debug.Log(parentBtnRojo.localEulerAngles.z);
    }

    private void HacerReferenciaCamara()
    {
        camaraMas = GameObject.Find("MAS_Camera").GetComponent<Camera>();
    }
}
