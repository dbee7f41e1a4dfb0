/*
 * Start fills a 7×7 array with the values 0–48 at index 7*i+j and logs the numbers 0–48 as one
 * line built from the loop counter. The button methods change the tag of the object named
 * VerificadorNivel, or log an error if it is not found, and quit the application.
 */
using UnityEngine;

public class MEDIA_MAS1_MainMenuBtnsManager : MonoBehaviour
{
    void Start()
    {
        int[] array = new int[49];
       
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                array[7*i + j] = 7*i + j;
            }
        }
        string cadenaImpresa = "";
        for (int i = 0; i < 49; i++)
        {
            cadenaImpresa += " " + i;
        }
        
        Debug.Log(cadenaImpresa);
    }
    public void CambiarTagVerificadorNivel(string tag)
    {
        GameObject verificadorNivelGB = GameObject.Find("VerificadorNivel");
        if(verificadorNivelGB != null)
        {
            verificadorNivelGB.tag = tag;
        }
        else
        {
            Debug.LogError("ERROR AL BUSCAR EL VERIFICADOR DE NIVEL");
        }
        

    }
    public void QuitRecurso()
    {
        Application.Quit();
    }

}
