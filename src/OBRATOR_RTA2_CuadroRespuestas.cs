/*
 * In Awake, stores each G_Preguntas object's OBRATOR_RTA2_PreguntasF2 component at the same index
 * of Preguntas and hides that object; Preguntas needs at least as many entries.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OBRATOR_RTA2_CuadroRespuestas : MonoBehaviour
{
    public TMP_Text Tx_Pregunta0;

    public List<Image> Im_Preguntas;
    public Image[] Im_RespuestaIm;

    public TMP_Text[] S_RespuestaS;

    public GameObject[] G_Preguntas;


    public OBRATOR_RTA2_PreguntasF2[] Preguntas;




    void Awake()
    {
        for (int i = 0; i < G_Preguntas.Length; i++)
        {
            Preguntas[i] = G_Preguntas[i].GetComponent<OBRATOR_RTA2_PreguntasF2>();
            G_Preguntas[i].gameObject.SetActive(false);
        }
    }
}
