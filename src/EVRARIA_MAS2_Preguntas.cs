using System.Collections.Generic;
using UnityEngine;

//SO de preguntas.
[CreateAssetMenu]
public class EVRARIA_MAS2_Preguntas : ScriptableObject
{
    //Comun
    [Header("Comun")]
    //Lista de las figuras del SO.
    public Sprite[] Sp_Figuras;
    //Respuesta correcta de este SO.
    public string S_RespuestaCorrecta;

    //LEVEL 3
    [Header("Level3")]
    //Orden de respuestas del level 3
    public List<int> I_OrdenRespuestas;
    // Lista de textos de cada etiqueta
    public string[] S_TextoEtiquetas;
}
