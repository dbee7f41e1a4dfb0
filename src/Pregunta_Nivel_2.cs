/*
 * A value type for one question. Copying it copies the List reference, so every copy shares one
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public struct Pregunta_Nivel_2
{
    public string txtPregunta;
    public int lugarAlQueLlegar;
    public List<int> RespuestaReferente;
    public Vector3 posInicial;
    public Vector3 posLugarRespuestaCorrecta;
}
