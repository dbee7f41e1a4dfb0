/*
 * Asset holding the content of both phases: phase 1 has runner sprites, distance strings, an
 * answer order and answer slot objects, and phase 2 is an array of Pregunta2 entries. Each
 * Pregunta2 carries seven variants, headed 0 to 6, each pairing a prompt (text for 0, one or more
 * sprites for the rest) with its own Respuesta2 array, where each answer is either text or
 * sprites.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class OBRATOR_RTA2_PreguntasSO : ScriptableObject
{
    [Header("Fase1")]
    public Sprite[] Sp_Corredores;
    public string[] I_DistanciaCorredores;
    public int I_MetrosCorredor;
    public List<int> I_OrdenRespuestas;
    public int I_GraduacionCorr;
    public List<GameObject> G_EspaciosRes;


    [Header("Fase2")]
    public Pregunta2[] Pregunta;
}
[System.Serializable]
public class Respuesta2
{
    public bool B_Imagen;
    public bool B_2Im;
    public string S_Respuesta;
    public Sprite[] Sp_Respuesta;
}
[System.Serializable]
public class Pregunta2
{
    public int I_TipoPr;
    public int I_RCorr;

    [Header("0")]
    public string S_Pregunta0;

    [Header("1")]
    public Sprite Sp_Sprite1;

    [Header("2")]
    public Sprite[] Sp_Sprite2;

    [Header("3")]
    public Sprite Sp_Sprite3;
    [Header("4")]
    public Sprite[] Sp_Sprite4;

    [Header("5")]
    public Sprite Sp_Sprite5;
    [Header("6")]
    public Sprite[] Sp_Sprite6;

    /// <summary>
    /// The initializers size each variant's answer array to three by default.
    /// </summary>
    public Respuesta2[] Respuestas0 = new Respuesta2[3];
    public Respuesta2[] Respuestas1 = new Respuesta2[3];
    public Respuesta2[] Respuestas2 = new Respuesta2[3];
    public Respuesta2[] Respuestas3 = new Respuesta2[3];
    public Respuesta2[] Respuestas4 = new Respuesta2[3];
    public Respuesta2[] Respuestas5 = new Respuesta2[3];
    public Respuesta2[] Respuestas6 = new Respuesta2[3];

}
