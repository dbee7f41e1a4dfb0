/*
 * Holds one quiz question as an asset, with figure-and-text fields for level 1 and
 * text-and-figures fields for level 2.
 */
using UnityEngine;

[CreateAssetMenu]
public class RTA_MEDIA2_Preguntas : ScriptableObject
{
    [Header("General")]
    public int I_RespCorr = 0;
    public int I_Nivel;

    [Header("Nivel 1")]
    public Sprite Sp_SubDiv;
    public Sprite SP_N1FiguaPreg;
    public string[] S_N1Alterativas = new string[3];

    [Header("Nivel 2")]
    public string S_N2Pregunta;
    public Sprite[] Sp_N2FigurasResp = new Sprite[3];
}
