/*
 * Asset data for one question: a cube prefab, a camera render texture, three slider maximum
 * values, and the expected cube count, volume and unit.
 */
using UnityEngine;

[CreateAssetMenu()]
public class MEDIA_MAS1_PreguntasL1 : ScriptableObject
{
    [Header ("Set Pregunta")]
    public GameObject G_CubeObject;
    public RenderTexture Rt_CamImage;
    public int I_MaxSliderX;
    public int I_MaxSliderY;
    public int I_MaxSliderZ;

    [Header ("Respuesta")]
    public int I_Cubos;
    public int I_Volumen;
    public int I_Medida;
}
