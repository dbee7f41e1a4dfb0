/*
 * Builds the full activity library from the local JSON file and, when checkUpdates is set,
 * compares it with an online copy. Start picks the JSON, MAS and Resources folders and the bundle
 * suffix from the manager's platform. readJson then fills and clones the template card for each
 * entry that has a folder and bundle, loads its icon asynchronously, and drops entries without
 * files before saving. loadURL fetches the online JSON, readWebJson parses it, and checkForUpdates
 * marks cards with newer versions. deleteMAS, reached through the delete button's message, unloads
 * bundles, removes folders, the card and the entry, then saves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;
using System.IO;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class MAS_DespliegueCompleto : MonoBehaviour
{
    public string file = "file.json";
    public string path;
    public string MASpath;
    public string ResourcesPath;
    public GameObject RecuadroMas;
    public Transform rootContainer;
    public GameObject Message;
    public GameObject Buscador;
    public GameObject EjesCurriculares;
    /// <summary>
    /// Holds the local file contents. Its MAS list is the same object as actividades after
    /// readJson.
    /// </summary>
    JsonWrapper wrapper = new JsonWrapper();
    public List<MAS> actividades = new List<MAS>();

    public List<GameObject> recuadros = new List<GameObject>();

    public List<MAS> actividadesOnline = new List<MAS>();
    /// <summary>
    /// Default online JSON address. Start replaces it when the manager's url is not empty.
    /// </summary>
    public string url= "https://static.example/MASonline/Json/MASTestUnity.json";
    private static List<AssetBundle> assetBundles = new List<AssetBundle>();

    public GameObject Manager;
    public bool checkUpdates;
    public GameObject updateador;
    public string jsonWeb;
    JsonWrapper wrapperWeb = new JsonWrapper();
    /// <summary>
    /// Bundle file suffix, win, mac or lin. deleteMAS also matches loaded bundle names with it.
    /// </summary>
    private string sufijo_OS="";
    // Start is called before the first frame update
    void Start()
    {
       
       path=Application.dataPath+"/Json/"+file;
       Manager=GameObject.Find("ManagerGestor");
       if(Manager.GetComponent<GestorManagerController>().url!=""){
         url=Manager.GetComponent<GestorManagerController>().url;
       }

       // MAC_OSX keeps its data under Resources/Data inside the data folder, while WINDOWS and
       // LINUX use the data folder directly. Any other value leaves MASpath, ResourcesPath and
       // sufijo_OS empty, with path still set above.
       switch(Manager.GetComponent<GestorManagerController>().Plataforma){
        case "WINDOWS":
          path=Application.dataPath+"/Json/"+file;
          MASpath=Application.dataPath+"/MAS/";
          ResourcesPath=Application.dataPath+"/Resources/";
          sufijo_OS = "win";
        break;
        case "MAC_OSX":
          path=Application.dataPath+"/Resources/Data/Json/"+file;
          MASpath=Application.dataPath+"/Resources/Data/MAS/";
          ResourcesPath=Application.dataPath+"/Resources/Data/Resources/";
          sufijo_OS = "mac";
        break;
        case "LINUX":
          path=Application.dataPath+"/Json/"+file;
          MASpath=Application.dataPath+"/MAS/";
          ResourcesPath=Application.dataPath+"/Resources/";
          sufijo_OS = "lin";
        break;
       }
        
        readJson();
    }

    void readJson(){
      string jsonContent="";
      jsonContent=File.ReadAllText(path);
      wrapper = JsonUtility.FromJson<JsonWrapper>(jsonContent);
      actividades=wrapper.MAS;
      if(actividades.Count==0){
        Debug.Log("No hay actividades");
      }

      int numeroContador=0;
      // Entries are removed from the list being walked, and each removal is followed by i-- so the
      // entry that moves into index i is not skipped.
      for(int i = 0; i < actividades.Count; i++){
        string codigoMas=MASpath+"/"+actividades[i].codigo;   //Actividad.codigo
        if(Directory.Exists(codigoMas)){
          string bundlepath=codigoMas+"/"+actividades[i].codigo+"_"+sufijo_OS+".unity3d";
          if(File.Exists(bundlepath)){
            Debug.Log("Encontrado archivo en "+bundlepath);
            RecuadroMas.GetComponent<RecuadroMASController>().codigo=actividades[i].codigo;
            RecuadroMas.GetComponent<RecuadroMASController>().titulo.text=actividades[i].nombre;
            RecuadroMas.GetComponent<RecuadroMASController>().descripcion.text=actividades[i].descripcioncorta;
            RecuadroMas.GetComponent<RecuadroMASController>().ejecurricular=actividades[i].ejecurricular;
            string ejeTraducido="";
            // Known axis keys map to accented display labels, so algebra shows as Álgebra. Any
            // other key is shown as stored.
            switch(actividades[i].ejecurricular){
              case "numeros":
                ejeTraducido="Números";
              break;
              case "geometria":
                ejeTraducido="Geometría";
              break;
              case "numeración":
                ejeTraducido="Numeración";
              break;
              case "probabilidad":
                ejeTraducido="Probabilidad";
              break;
              case "algebra":
                ejeTraducido="Álgebra";
              break;
              default:
                ejeTraducido=actividades[i].ejecurricular;
              break;

            }
            RecuadroMas.GetComponent<RecuadroMASController>().especificacion.text=ejeTraducido;
            RecuadroMas.GetComponent<RecuadroMASController>().tipo=actividades[i].tipo;
            
            RecuadroMas.GetComponent<RecuadroMASController>().txtBtnActaulizar.text="Ejecutar";
            RecuadroMas.GetComponent<RecuadroMASController>().btnInstalar.SetActive(false);
            RecuadroMas.GetComponent<RecuadroMASController>().iconoDescargando.SetActive(false);
            // The delete button keeps the loop index and code, and deleteMAS later finds the entry
            // and the card by code.
            RecuadroMas.GetComponent<RecuadroMASController>().btnBorrar.GetComponent<RecursosBtnDelete>().Desplegador=this.gameObject;
            RecuadroMas.GetComponent<RecuadroMASController>().btnBorrar.GetComponent<RecursosBtnDelete>().indice=i;
            RecuadroMas.GetComponent<RecuadroMASController>().btnBorrar.GetComponent<RecursosBtnDelete>().Message=Message;
            RecuadroMas.GetComponent<RecuadroMASController>().btnBorrar.GetComponent<RecursosBtnDelete>().codigo=actividades[i].codigo;
            RecuadroMas.GetComponent<RecuadroMASController>().btnActualizar.GetComponent<GESTORChangeScene>().scene=actividades[i].scene;
            RecuadroMas.GetComponent<RecuadroMASController>().btnActualizar.GetComponent<GESTORChangeScene>().sceneName=actividades[i].nombre;
            RecuadroMas.GetComponent<RecuadroMASController>().btnActualizar.GetComponent<GESTORChangeScene>().MasSelect=actividades[i];
            RecuadroMas.GetComponent<RecuadroMASController>().btnActualizar.GetComponent<GestorLoadBundle>().principal=bundlepath;
            // Extra bundle names come from position, not from the extras strings. Two extras give
            // Extras/codigo_extra1.unity3d and Extras/codigo_extra2.unity3d, as the download saves them.
            RecuadroMas.GetComponent<RecuadroMASController>().btnActualizar.GetComponent<GestorLoadBundle>().extras.Clear();
            if(actividades[i].extras.Count()>0){
              int numeroExtra=1;
              foreach (string extra in actividades[i].extras){
                RecuadroMas.GetComponent<RecuadroMASController>().btnActualizar.GetComponent<GestorLoadBundle>().extras.Add(codigoMas+"/Extras/"+actividades[i].codigo+"_extra"+numeroExtra+".unity3d");
                numeroExtra++;
              }
            }
            
            // Every card here sets previa, whatever its tipo.
            RecuadroMas.GetComponent<RecuadroMASController>().btnActualizar.GetComponent<GESTORChangeScene>().previa=true;
            RecuadroMas.GetComponent<RecuadroMASController>().numero=i;
            GameObject nuevoItem = Instantiate(RecuadroMas.gameObject);
            nuevoItem.SetActive(true);
            // SetParent with false keeps the clone's local position, rotation and scale values
            // instead of preserving its world placement.
            nuevoItem.transform.position=new Vector3(0,0,0);
            nuevoItem.transform.SetParent(this.transform,false);
            nuevoItem.transform.localScale=new Vector3(1,1,1);

            Debug.Log("ICONO en: file://"+ResourcesPath+actividades[i].codigo+"/"+actividades[i].codigo+"_icon.png");
            // The icon is read from the Resources folder on disk through a file URL. The coroutine
            // can finish after the loop ends, so icons may appear later.
            StartCoroutine(setIcon(
              "file://"+ResourcesPath+actividades[i].codigo+"/"+actividades[i].codigo+"_icon.png"
              ,nuevoItem));

            

            recuadros.Add(nuevoItem);
            
            Vector2 dimension=rootContainer.GetComponent<RectTransform>().sizeDelta;
            // Every fourth card grows the container by 185. The counter runs from 1 to 4 and
            // resets on the fourth card, so the next growth comes at the eighth.
            numeroContador++;
            if(numeroContador>3){
              numeroContador=0;
              Debug.Log("Estirar espacio");
              rootContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(dimension.x, dimension.y +185);
            }
            
          }else{
            //Eliminar el archivo de lista de Mas
            if(JsonWebReader.EstaDentro(MASpath,codigoMas)) Directory.Delete(codigoMas,true);
            wrapper.MAS.Remove(actividades[i]);
            i--;
          }
        }else{
          //Eliminar el archivo de lista de Mas
          wrapper.MAS.Remove(actividades[i]);
          i--;
        }
      }
      SaveData(wrapper);
      Buscador.GetComponent<BuscadorController>().ListaObjetos=recuadros;
      EjesCurriculares.GetComponent<EjesCurricularesController>().ListaObjetos=recuadros;
      EjesCurriculares.GetComponent<EjesCurricularesController>().UpdateEjes();
      Debug.Log("Ver si puedo actualizar "+Manager.GetComponent<GestorManagerController>().internet);
      // Update checking starts only after the local list is pruned and saved, so only the kept
      // entries are compared.
      if(checkUpdates){
        //Ver Actualizaciones de los que ya puedo tener,
        Debug.Log("Buscar actualizaciones");
        StartCoroutine(loadURL());
      }
    }

    //Cargar Iconos

    public IEnumerator setIcon(string url, GameObject recuadro){
      // Makes a sprite covering the whole texture, with its pivot at the bottom-left. On a network
      // or HTTP error it only logs, and the card keeps its sprite.
      using(UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(url)){
        yield return uwr.SendWebRequest();

        if(uwr.isNetworkError || uwr.isHttpError){
          Debug.Log(uwr.error);
        }else{
          Texture2D ImagenCompleta =DownloadHandlerTexture.GetContent(uwr);
          Sprite toSprite=Sprite.Create(ImagenCompleta, new Rect(0,0,ImagenCompleta.width,ImagenCompleta.height),
              new Vector2(0.0f,0.0f));
          recuadro.GetComponent<RecuadroMASController>().pantalla.GetComponent<UnityEngine.UI.Image>().sprite=toSprite;
        }
      }

    }

    /// <summary>
    /// Fetches the online JSON as text. Only a successful response reaches readWebJson, and the
    /// request is disposed either way.
    /// </summary>
    public IEnumerator loadURL()
    {
      UnityWebRequest page = new UnityWebRequest(url);
      page.downloadHandler = new DownloadHandlerBuffer();
      print("Buscar en la url: "+url);
      yield return page.SendWebRequest();

        if (page.isNetworkError || page.isHttpError){
          Debug.Log("NO PUDO CARGARSE EL ARCHIVO JSON");
          Debug.Log(page.error);
        }else{
        jsonWeb =  page.downloadHandler.text;
        readWebJson();
        }
      page.Dispose();
    }

    /// <summary>
    /// Parses the download with the same wrapper type as the local file, then runs the comparison.
    /// </summary>
    private void readWebJson(){
      Debug.Log("Leyendo Json Web");
      wrapperWeb = JsonUtility.FromJson<JsonWrapper>(jsonWeb);
      actividadesOnline=wrapperWeb.MAS;

      checkForUpdates();

      
    }

    public void checkForUpdates(){
      // A higher online gestoractual is copied into the local wrapper and saved at once. An equal
      // or lower value leaves the file alone.
      if(wrapperWeb.gestoractual>wrapper.gestoractual){
        Debug.Log("Detectada nueva versión");
        wrapper.gestoractual=wrapperWeb.gestoractual;
        SaveData(wrapper);
      }else{
        Debug.Log("No hay nueva versión");
      }
      // Every local entry is compared with every online entry by code. Only a strictly higher
      // online version marks the card, for example local 2 and online 3, and the local version is
      // not changed here.
      foreach(MAS actividad in actividades){
        foreach (MAS actividadOnline in actividadesOnline){
          if(actividad.codigo==actividadOnline.codigo && actividad.version<actividadOnline.version){
            Debug.Log("Hay una actualización en "+actividad.codigo+ " de la "+actividad.version+ " a la "+actividadOnline.version);
            activateUpdate(actividad.codigo);
          }
        }
      }
    }


    /// <summary>
    /// Shows the update marker on the first card whose code matches, then stops. When no card
    /// matches, nothing happens.
    /// </summary>
    public void activateUpdate(string codigo){
      foreach (GameObject recuadro in recuadros){
        if(recuadro.GetComponent<RecuadroMASController>().codigo==codigo){
          recuadro.GetComponent<RecuadroMASController>().actualizacionTxt.SetActive(true);
          return;
        }
      }
    }
    public void deleteMAS(string codigo){
      // Loaded bundles named code_suffix.unity3d are unloaded with Unload(true), which also
      // unloads the objects loaded from them, before their files are deleted.
      foreach(AssetBundle asset in Manager.GetComponent<GestorManagerController>().LoadedBundles){
        Debug.Log("Bundle: "+asset.name);
        if(asset.name==codigo+"_"+sufijo_OS+".unity3d"){
          Debug.Log("Unloaf "+asset.name);
          asset.Unload(true);
        }
      }

        
        // eliminar starts as a fresh object that is not in the list. When no entry matches, the
        // Remove below removes nothing and the file is still saved.
        MAS eliminar=new MAS();
        foreach (MAS actividad in wrapper.MAS){
            if(actividad.codigo==codigo){
              // MASpath already ends with a slash, so this folder is MASpath plus the code. Each
              // deletion needs the folder to lie inside its base path and to exist.
              string directorioActual=MASpath+actividad.codigo;
              Debug.Log("Borrar directorio principal: "+ directorioActual);
              if(JsonWebReader.EstaDentro(MASpath,directorioActual) && Directory.Exists(directorioActual)){
                Directory.Delete(directorioActual,true);
              }
              string directorioResources=ResourcesPath+actividad.codigo;
              Debug.Log("Borrar Resources : "+ directorioResources);
              if(JsonWebReader.EstaDentro(ResourcesPath,directorioResources) && Directory.Exists(directorioResources)){
                Directory.Delete(directorioResources,true);
              }
              eliminar=actividad;
              if(recuadros.Count()>0){
                foreach (GameObject recuadro in recuadros){
                  if(recuadro.GetComponent<RecuadroMASController>().codigo==codigo){
                   
                    // The break right after Remove is needed because continuing a foreach over a
                    // list that has just changed would throw.
                    recuadros.Remove(recuadro);
                    recuadro.SetActive(false);
                    Destroy(recuadro);
                    break;
                  }
                }
              }
            }
        }        
        // The entry is removed after the loop, because removing it inside the foreach over
        // wrapper.MAS would break that enumeration.
        wrapper.MAS.Remove(eliminar);
          SaveData(wrapper);
    }

    /// <summary>
    /// Overwrites the local JSON file with the wrapper as indented JSON.
    /// </summary>
    public void SaveData(JsonWrapper saved){
      Debug.Log("-----_______Guardar______------");
      string updaterDataJson=JsonUtility.ToJson(saved, true);
      File.WriteAllText(path,updaterDataJson);
    }
}
