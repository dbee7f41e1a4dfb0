/*
 * Asset data for one question read by MEDIA_MAS1_GMLevel3. F_Area and F_AlturaMax fill its labels
 * and slider, and F_Volumen and I_MedidaVolumen are compared with the typed volume and the
 * dropdown index.
 */
using UnityEngine;

[CreateAssetMenu]
public class MEDIA_MAS1_PreguntasL3 : ScriptableObject
{
    [Header ("Figuras")]
    public RenderTexture Rt_CamImage;
    public GameObject G_Figura;
    public GameObject G_Fill;
    
    [Space]
    [Header ("ConfigNivel")]
    public float F_Area;
    public float F_AlturaMax;

    [Space]
    [Header ("Respuesta")]
    public float F_Volumen;
    public int I_MedidaVolumen;
}
