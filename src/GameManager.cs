/*
 * Loads the three answer sprites for a given level, figure and view from Resources and puts them
 * on the A, B and C buttons. Start asks for level 1, figure 1, view 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    private Image[] imagenesBotonesRespuesta = new Image[3];
    private Image imagenRespuesta;

    void Awake()
    {
        imagenesBotonesRespuesta[0] = GameObject.Find("btn_AlternativaA").GetComponent<Image>();
        imagenesBotonesRespuesta[1] = GameObject.Find("btn_AlternativaB").GetComponent<Image>();
        imagenesBotonesRespuesta[2] = GameObject.Find("btn_AlternativaC").GetComponent<Image>();

        imagenRespuesta = GameObject.Find("Image_Respuesta").GetComponent<Image>();
    }

    void Start()
    {
        SetearImagenesRespuestas(1, 1, 1);
    }

    void Update()
    {   

    }

    private void SetearImagenesRespuestas(int nivel, int figura, int vista)
    {
        string pathFolder = "Imagenes";

        // For (1, 1, 1) the folder is Imagenes/Nivel1/Figura1/Vista1, and the loaded sprites are
        // that folder plus /A, /B and /C, under a Resources folder.
        pathFolder += "/Nivel" + nivel + "/Figura" + figura + "/Vista" + vista;

        for (int i = 0; i < 3; i++)
        {
            string pathTemp = pathFolder;
            switch (i)
            {
                case 0:
                    pathTemp += "/A";
                    break;
                case 1:
                    pathTemp += "/B";
                    break;
                case 2:
                    pathTemp += "/C";
                    break;
                default:
                    Debug.LogError("Error Al Cargar los Archivos");
                    break;
            }
            Debug.Log(pathFolder);

            Sprite imagenRes = Resources.Load<Sprite>(pathTemp);//RUTAS DE LOS SPRITES!!

            // A missing sprite is only logged and the null is still assigned. That button then
            // shows its own sprite, because Image falls back to sprite when overrideSprite is
            // null.
            if (imagenRes == null)
            {
                Debug.LogError("Null sprite");
            }

            imagenesBotonesRespuesta[i].overrideSprite = imagenRes;
        }
    }
}
