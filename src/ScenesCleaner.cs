/*
 * Unloads every open scene except the level named in VerificarNivel.lvlActual and sc_MAS, and does
 * nothing when no VerificadorNivel object exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ScenesCleaner : MonoBehaviour
{
    public GameObject verifinivel;

    void Start()
    {
      verifinivel=GameObject.Find("VerificadorNivel");
      if(verifinivel){
        clean();
      }
    }

    public void clean(){
      string escenaSeQueda=verifinivel.GetComponent<VerificarNivel>().lvlActual;
      int contador=0;
      Debug.Log("Escena que se queda... "+escenaSeQueda);

      var list = SceneManager.GetAllScenes();
      Debug.Log("Escenas Abiertas");

        foreach (var s in list)
        {
          Debug.Log("'"+s.name+"'");
          if(s.name!=escenaSeQueda && s.name!="sc_MAS"){
            Debug.Log("Borrar Esscena "+s.name);
            SceneManager.UnloadSceneAsync (s.name);
          }else if(s.name==escenaSeQueda){
            contador++;
          }
        }
      // When the kept level is open more than once, a second pass unloads every scene except the
      // first one listed and sc_MAS.
      if(contador>1){
        var list2 = SceneManager.GetAllScenes();
        bool flag=true;
        foreach (var s in list2)
        {
          if(flag){
            flag=false;
          }else{
            if(s.name!="sc_MAS"){
                SceneManager.UnloadSceneAsync (s.name);
            }
          }
        }
      }
    }
}
