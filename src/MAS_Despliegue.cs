/*
 * Builds the compact activity list from the local JSON file. Each entry whose folder and platform
 * bundle exist gets a configured copy of the template card under rootContainer, and entries
 * without them are dropped from the list. The template RecuadroMasMini is filled in place and then
 * cloned, so each clone carries that entry's values. After the loop the pruned list is written
 * back to the same file, and the cards go to the search and curricular-axis controllers. Start
 * must set path before readJson runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;
using System.IO;

using System.Collections.Generic;

public class MAS_Despliegue : MonoBehaviour
{
    public string file = "file.json";
    public string path;
    public Button button;
    public GameObject RecuadroMasMini;
    public GameObject Buscador;
    public GameObject EjesCurriculares;
    public Transform rootContainer;
    public string MASpath;
    JsonWrapper wrapper = new JsonWrapper();
    public List<MAS> actividades = new List<MAS>();
    public List<GameObject> recuadros = new List<GameObject>();



    private static List<AssetBundle> assetBundles = new List<AssetBundle>();
    // Start is called before the first frame update
    void Start()
    {
       path=Application.dataPath+"/Json/"+file;
        readJson();
    }

    void readJson(){
      MASpath=Application.dataPath+"/MAS/";

      string jsonContent=File.ReadAllText(path);
      wrapper = JsonUtility.FromJson<JsonWrapper>(jsonContent);
      actividades=wrapper.MAS;
      if(actividades.Count==0){
        Debug.Log("No hay actividades");
      }

      // actividades is the same list object as wrapper.MAS, so removing an entry shifts the next
      // one into index i, and the i-- cancels the loop's i++ so that entry is still visited. With
      // A, B, C and B missing, B is removed at i=1, i drops to 0, and the next pass reads C at
      // index 1.
      for(int i = 0; i < actividades.Count; i++){
        string codigoMas=MASpath+"/"+actividades[i].codigo;
        if(Directory.Exists(codigoMas)){
          string plataforma=GameObject.Find("ManagerGestor").GetComponent<GestorManagerController>().Plataforma;
          // Only WINDOWS and MAC_OSX get their own suffix, and any other platform value falls to
          // lin. For code X1 on WINDOWS the bundle is X1/X1_win.unity3d inside the MAS folder.
          string bundlepath=codigoMas+"/"+actividades[i].codigo+"_"+(plataforma=="WINDOWS"?"win":plataforma=="MAC_OSX"?"mac":"lin")+".unity3d";
          if(File.Exists(bundlepath)){
           Debug.Log("Encontrado archivo en "+bundlepath);
            // The template is written before Instantiate, so each clone takes these values, and
            // the template keeps the last kept entry's values afterwards.
            RecuadroMasMini.GetComponent<RecuadroMASMiniController>().titulo.text=actividades[i].nombre;
            RecuadroMasMini.GetComponent<RecuadroMASMiniController>().especificacion.text=actividades[i].curso;
            RecuadroMasMini.GetComponent<RecuadroMASMiniController>().pantalla.GetComponent<GESTORChangeScene>().scene=actividades[i].scene;
            RecuadroMasMini.GetComponent<RecuadroMASMiniController>().pantalla.GetComponent<GESTORChangeScene>().sceneName=actividades[i].nombre;
            RecuadroMasMini.GetComponent<RecuadroMASMiniController>().ejecurricular=actividades[i].ejecurricular;
            RecuadroMasMini.GetComponent<RecuadroMASMiniController>().pantalla.GetComponent<GESTORChangeScene>().MasSelect=actividades[i];
            // The picture loads the activity's bundles before it opens it, as the library card does.
            RecuadroMasMini.GetComponent<RecuadroMASMiniController>().pantalla.GetComponent<GestorLoadBundle>().principal=bundlepath;
            RecuadroMasMini.GetComponent<RecuadroMASMiniController>().pantalla.GetComponent<GestorLoadBundle>().extras.Clear();
            int numeroExtra=1;
            foreach (string extra in actividades[i].extras){
              RecuadroMasMini.GetComponent<RecuadroMASMiniController>().pantalla.GetComponent<GestorLoadBundle>().extras.Add(codigoMas+"/Extras/"+actividades[i].codigo+"_extra"+numeroExtra+".unity3d");
              numeroExtra++;
            }
            // Only an entry whose tipo is exactly MAS sets previa on the card's scene changer.
            if(actividades[i].tipo=="MAS"){
            RecuadroMasMini.GetComponent<RecuadroMASMiniController>().pantalla.GetComponent<GESTORChangeScene>().previa=true;
            }else{
              RecuadroMasMini.GetComponent<RecuadroMASMiniController>().pantalla.GetComponent<GESTORChangeScene>().previa=false;
            }
            
            GameObject nuevoItem = Instantiate(RecuadroMasMini.gameObject);
            nuevoItem.SetActive(true);

            
            // The icon is a Resources asset named code/code_icon, and when it is not found the
            // clone keeps the template's sprite.
            Sprite cargarIcono=Resources.Load<Sprite>(actividades[i].codigo+"/"+actividades[i].codigo+"_icon");
            if(cargarIcono){
              nuevoItem.GetComponent<RecuadroMASMiniController>().pantalla.GetComponent<UnityEngine.UI.Image>().sprite=cargarIcono;
            }
            
            
            nuevoItem.transform.SetParent(rootContainer);
            nuevoItem.transform.localScale=new Vector3(1,1,1);
            // Each card adds 45 units to the container's height, so three cards make it 135 taller
            // than its starting size.
            Vector2 dimension=rootContainer.GetComponent<RectTransform>().sizeDelta;
            recuadros.Add(nuevoItem);
            rootContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(dimension.x, dimension.y +45);
          }else{
            //Eliminar el archivo de lista de Mas
            if(JsonWebReader.EstaDentro(MASpath,codigoMas)) Directory.Delete(codigoMas,true);
            wrapper.MAS.Remove(actividades[i]);
            // The folder above is deleted from disk because it has no bundle, only when it lies
            // inside MASpath.
            i--;
          }
        }else{
          //Eliminar el archivo de lista de Mas
          wrapper.MAS.Remove(actividades[i]);
          i--;
        }
      }
      // The file is rewritten with JsonUtility's indented output even when nothing was removed.
      SaveData(wrapper);
      // Both controllers receive the finished card list, and UpdateEjes runs only after it is
      // assigned.
      Buscador.GetComponent<BuscadorController>().ListaObjetos=recuadros;
      EjesCurriculares.GetComponent<EjesCurricularesController>().ListaObjetos=recuadros;
      EjesCurriculares.GetComponent<EjesCurricularesController>().UpdateEjes();
    }  

    /// <summary>
    /// Overwrites the JSON file at path with the given wrapper. path must already be set by Start.
    /// </summary>
    public void SaveData(JsonWrapper saved){
      string updaterDataJson=JsonUtility.ToJson(saved, true);
      File.WriteAllText(path,updaterDataJson);
    }
}
