/*
 * Asset data for one question: a camera render texture, figure and fill prefabs, base and maximum
 * height settings, and the expected area, volume and their unit indices.
 */
using UnityEngine;

[CreateAssetMenu]
public class MEDIA_MAS1_PreguntasL2 : ScriptableObject
{
    [Header ("Figuras")]
    public RenderTexture Rt_CamImage;
    public GameObject G_Figura;
    public GameObject G_Fill;
    
    [Space]
    [Header ("ConfigNivel")]
    public float F_CubosBase;
    public int I_AlturaMax;

    [Space]
    [Header ("Respuesta")]
    public float F_Area;
    public int I_MedidaArea;
    public float F_Volumen;
    public int I_MedidaVolumen;
}
