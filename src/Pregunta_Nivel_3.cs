/*
 * A value type for one question with four alternative texts. Copies share one comandos array
 * because arrays are reference types.
 */
using UnityEngine;

public struct Pregunta_Nivel_3
{
    public int[] comandos;
    public Vector3 posInicial;
    public string textoPregunta;
    public string textoAlternativaA;
    public string textoAlternativaB;
    public string textoAlternativaC;
    public string textoAlternativaD;
    /// <summary>
    /// A byte holds 0 to 255, and its default value is 0.
    /// </summary>
    public byte AlternativaCorrecta;
    public Vector3 posLugarRespuestaCorrecta;
}
