/*
 * Checks every frame until its Canvas has a world camera, then gives it the Camera on the object
 * named MAS_camera once that object exists.
 */
using UnityEngine;

public class EVRARIA_MAS1_CanvasJuegoBuscarCamara : MonoBehaviour
{
    private Canvas canvas;

    void Start()
    {
        canvas = GetComponent<Canvas>();
    }


    void Update()
    {
        if (canvas.worldCamera == null)
        {
            GameObject camara = GameObject.Find("MAS_camera");
            if (camara != null)
            {
                canvas.worldCamera = camara.GetComponent<Camera>();
            }
        }
    }
}
