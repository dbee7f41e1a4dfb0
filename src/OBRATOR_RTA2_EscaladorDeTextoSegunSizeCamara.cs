/*
 * Shrinks a set of TextMeshPro texts while a camera's viewport is offset from the left edge, and
 * restores them otherwise. Start begins a delayed camera lookup, and Update reapplies the size
 * every frame once the camera is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class OBRATOR_RTA2_EscaladorDeTextoSegunSizeCamara : MonoBehaviour
{
    private Camera cam;

    [SerializeField]
    private TMP_Text[] textosConcluyamos;

    private bool sizeCamaraNormal;

    private void Start(){
        StartCoroutine(Init());
    }

    /// <summary>
    /// Nothing happens until Init has assigned cam, about 0.4 seconds after Start.
    /// </summary>
    private void Update(){
        if (cam != null)
        {
            // A viewport x above zero, such as 0.5, selects 16 points, while 0 selects 20.
            if (cam.rect.x > 0)
            {
                AjustarSizeTextos(textosConcluyamos, 20, 16, true);
                int fontSizeBase = (int)textosConcluyamos[3].fontSize;
            }
            else 
            {
                AjustarSizeTextos(textosConcluyamos, 20, 16, false);
                int fontSizeBase = (int)textosConcluyamos[3].fontSize;
            }
        }
    }
    /// <summary>
    /// Every text in the array gets the same size.
    /// </summary>
    private void AjustarSizeTextos(TMP_Text[] textos, int normalSize, int littleSize,bool achicarLetra){
        if (achicarLetra)
        {
            foreach (TMP_Text text in textos)
            {
                text.fontSize = littleSize;
            }
        }
        else 
        {
            foreach (TMP_Text text in textos)
            {
                text.fontSize = normalSize;
            }
        }
    }

    private IEnumerator Init(){
        yield return new WaitForSeconds(0.4f);
        cam = GameObject.Find("MAS_Camera").GetComponent<Camera>();
    }

}
