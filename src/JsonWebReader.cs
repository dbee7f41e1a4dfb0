/*
 * Builds a catalogue of downloadable resources from a remote JSON index, compares it with a local
 * JSON file of installed entries, and installs, updates or deletes those resources on disk. Start
 * picks per-platform folders through the ManagerGestor object and starts loadURL, which downloads
 * the index and hands it to readJson to clone one card per entry under rootContainer. Card buttons
 * carry the entry's position in actividades and call back into add, update or delete. Add and
 * update start getMAS, which downloads the bundle and its files, drives the card's progress bar
 * and ends with checkStatus. Every change to the installed list goes through wrapperLocal and is
 * persisted by SaveData, while the manager's descargando and eliminando counters track work in
 * progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;
using TMPro;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;
using System.Linq;

/// <summary>
/// Runs as a scene component; its public fields come from the inspector, except Manager, which
/// Start looks up by name. Each card's buttons receive this GameObject and an index so they can
/// call back into it.
/// </summary>
public class JsonWebReader : MonoBehaviour
{
   
    /// <summary>
    /// Name of the local JSON file; Start appends it to the platform-specific Json folder to form
    /// path.
    /// </summary>
    public string file = "file.json";
    /// <summary>
    /// Address of the remote index; Start replaces it with the manager's url when that one is not
    /// empty.
    /// </summary>
    public string url = "";
    /// <summary>
    /// Full location of the local JSON file that readJson reads and SaveData overwrites.
    /// </summary>
    public string path;
    public string jsonWeb;
    public string jsonLocal;
    /// <summary>
    /// Platform tag ("win", "mac" or "lin") used in bundle file names such as codigo_win.unity3d,
    /// both when saving downloads and when matching loaded bundles to unload.
    /// </summary>
    public string sufijo_OS;

    public string script_path;
    public string resources_path;

    /// <summary>
    /// Last parsed remote index; checkStatusCodigo reads its versions.
    /// </summary>
    JsonWrapper wrapperWeb = new JsonWrapper();
    /// <summary>
    /// Installed entries; the only data written back to the local file.
    /// </summary>
    JsonWrapper wrapperLocal = new JsonWrapper();

    public GameObject Manager;

    MASData MAS = new MASData();
    

    /// <summary>
    /// Remote entries in index order. Card numero values, button ids and every indice parameter
    /// below are positions in this list, blocked entries included, so the visible cards can leave
    /// gaps in the numbering.
    /// </summary>
    public List<MAS> actividades = new List<MAS>();
    /// <summary>
    /// After readJson this refers to the same list object as wrapperLocal.MAS, so additions and
    /// removals made there show here too.
    /// </summary>
    public List<MAS> locales = new List<MAS>();
    /// <summary>
    /// Codes that the remote index marks as blocked; readJson creates no card for them.
    /// </summary>
    public List<string> Funados = new List<string>();
    /// <summary>
    /// Card clones in creation order; searched by numero or by codigo to find the card for an
    /// entry.
    /// </summary>
    public List<GameObject> recuadros = new List<GameObject>();

    /// <summary>
    /// Template card. readJson writes each entry's data into it and then clones it, so the template
    /// keeps the values of the last entry processed.
    /// </summary>
    public GameObject RecuadroMas;
    public GameObject Message;
    public GameObject Buscador;
    public Button button;
    public Transform rootContainer;
    public TextMeshProUGUI txtNoInternet;

    private AssetBundle bundle;

    /// <summary>
    /// Static, so other components can read the bundle folder. It ends with a separator, so MASpath
    /// + codigo lands inside it.
    /// </summary>
    public static string MASpath;

    /// <summary>
    /// Tells whether ruta resolves to a location strictly below carpetaBase. Both are made absolute
    /// with Path.GetFullPath, which collapses .. segments, and the base gets exactly one trailing
    /// separator before an ordinal prefix test. For base /data/MAS/: /data/MAS/abc gives true,
    /// /data/MAS/../x resolves to /data/x and gives false, /data/MASX gives false because of the
    /// added separator, and /data/MAS itself gives false.
    /// </summary>
    public static bool EstaDentro(string carpetaBase, string ruta)
    {
        string raiz = Path.GetFullPath(carpetaBase).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(ruta).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).StartsWith(raiz, StringComparison.Ordinal);
    }

    /// <summary>
    /// Strips the seven listed characters, one pass per symbol, from text used in document file
    /// names. For example "¿Qué es?" becomes "Qué es". Other characters, spaces included, are kept.
    /// </summary>
    public string RemplazarSimbolos(string textoARemplazar)
    {
        string[] simbolo = { "?", "|", "/", "!", "¡", "°", "¿" };
        // An empty text is returned as it is; a null one throws here on Length.
        if (textoARemplazar.Length >  0)
        {
            for (int i = 0; i < simbolo.Length; i++)
            {
                textoARemplazar = textoARemplazar.Replace(simbolo[i], "");
            }
        }
        return textoARemplazar;
    }

    /// <summary>
    /// Resets the manager's counters, chooses the platform folders and starts the index download.
    /// Every other method depends on the paths set here.
    /// </summary>
    void Start()
    {
        // GameObject.Find returns null when no object has this name, and the next line would then
        // throw.
        Manager = GameObject.Find("ManagerGestor");
        // Both counters restart at zero because from here on each getMAS, delete and deleteMAS
        // pairs an increment with a decrement.
        Manager.GetComponent<GestorManagerController>().eliminando = 0;
        Manager.GetComponent<GestorManagerController>().descargando = 0;
        
        if (Manager.GetComponent<GestorManagerController>().url != "")
        {
            url = Manager.GetComponent<GestorManagerController>().url; 
        }


        //chek os
        var platform = Manager.GetComponent<GestorManagerController>().Plataforma;
        // On macOS the data sits under Resources/Data, while Windows and Linux share one layout.
        // Any other platform string leaves path and the folder fields at their previous values.
        switch (platform)
        {
            case "WINDOWS":
                sufijo_OS = "win";
                this.path = Application.dataPath + "/Json/"+ file;
                MASpath = Application.dataPath + @"/MAS/";
                this.resources_path = Application.dataPath + @"/Resources/";
                this.script_path = Application.dataPath + @"/ScriptsMAS/";
                break;
            case "MAC_OSX":
                sufijo_OS = "mac";
                this.path = Application.dataPath + "/Resources/Data/Json/"+ file;
                MASpath = Application.dataPath + @"/Resources/Data/MAS/";
                this.resources_path = Application.dataPath + @"/Resources/Data/Resources/";
                this.script_path = Application.dataPath + @"/Resources/Data/ScriptsMAS/";
                break;
            case "LINUX":
                sufijo_OS = "lin";
                this.path = Application.dataPath + "/Json/"+ file;
                MASpath = Application.dataPath + @"/MAS/";
                this.resources_path = Application.dataPath + @"/Resources/";
                this.script_path = Application.dataPath + @"/ScriptsMAS/";
                break;
        }
        // Runs as a coroutine so the scene keeps rendering while the index downloads.
        StartCoroutine(loadURL());
    }

    /// <summary>
    /// Downloads the index text into jsonWeb and builds the cards through readJson only on success.
    /// On a network or HTTP error it only logs, so no cards appear and actividades stays empty.
    /// </summary>
    public IEnumerator loadURL()
    {

        // Created without a download handler, so a buffer handler is attached before sending;
        // otherwise the response body would not be kept.
        UnityWebRequest page = new UnityWebRequest(url);

        page.downloadHandler = new DownloadHandlerBuffer();
        print("Buscar en la url: " + url);
        yield return page.SendWebRequest();

        if (page.isNetworkError || page.isHttpError)
        {
           Debug.Log("NO PUDO CARGARSE EL ARCHIVO JSON");
            Debug.Log(page.error);
        }
        else
        {
            jsonWeb = page.downloadHandler.text;
            readJson();
        }
        // Disposed on both outcomes to release the request's native resources.
        page.Dispose();
    }

    

    /// <summary>
    /// Parses the remote index and the local file, creates one card per non-blocked remote entry
    /// with its install or update state, hands the cards to the search box, and stores a higher
    /// manager version number in the local file.
    /// </summary>
    private void readJson()
    {
        Debug.Log("Leyendo Json Web");
        Debug.Log(jsonWeb);

        wrapperWeb = JsonUtility.FromJson<JsonWrapper>(jsonWeb);
        actividades = wrapperWeb.MAS;
        
        // Read synchronously. A missing local file makes File.ReadAllText throw, which stops
        // readJson before any card is built.
        jsonLocal = File.ReadAllText(path);

        wrapperLocal = JsonUtility.FromJson<JsonWrapper>(jsonLocal);
        locales = wrapperLocal.MAS;
      
        Funados = wrapperWeb.funados;
       

        // Reset for every entry below, so a match found for one entry never carries over to the
        // next.
        bool existedLocally = false;
        // Counts the cards added since the container last grew.
        int recuadrosEnFila = 0;

        for (int i = 0; i<actividades.Count; i++)
        {
            existedLocally = false;
            
            // Blocked codes are skipped, but i still advances, so later cards keep their
            // actividades position as their id.
            if (Funados.Count > 0 && Funados.Contains(actividades[i].codigo))
            {
                Debug.Log(actividades[i].codigo + " esta FUNADO");

            }
            else
            {
                    
                // Every template field is set before the Instantiate below because the clone
                // copies the template's current state. The update marker starts hidden and is
                // shown only when a newer version is found.
                RecuadroMas.GetComponent<RecuadroMASController>().actualizacionTxt.SetActive(false);

                RecuadroMas.GetComponent<RecuadroMASController>().codigo = actividades[i].codigo;
                RecuadroMas.GetComponent<RecuadroMASController>().titulo.text = actividades[i].nombre;
                RecuadroMas.GetComponent<RecuadroMASController>().descripcion.text = actividades[i].descripcioncorta;
                // Known curricular-axis keys get an accented display label; any other value is
                // shown as it comes.
                switch (actividades[i].ejecurricular)
                {
                    case "numeros":
                        RecuadroMas.GetComponent<RecuadroMASController>().especificacion.text = "Números";
                        break;
                    case "geometria":
                        RecuadroMas.GetComponent<RecuadroMASController>().especificacion.text = "Geometría";
                        break;
                    case "numeración":
                        RecuadroMas.GetComponent<RecuadroMASController>().especificacion.text = "Numeración";
                        break;
                    case "probabilidad":
                        RecuadroMas.GetComponent<RecuadroMASController>().especificacion.text = "Probabilidad";
                        break;
                    case "algebra":
                        RecuadroMas.GetComponent<RecuadroMASController>().especificacion.text = "Álgebra";
                        break;
                    default:
                        RecuadroMas.GetComponent<RecuadroMASController>().especificacion.text = actividades[i].ejecurricular;
                        break;
                }

                // Matches by codigo. A lower local version shows the update marker with the label
                // Actualizar; an equal or higher one labels the button Instalado.
                foreach (var mas in wrapperLocal.MAS)
                {
                    if (mas.codigo == actividades[i].codigo)
                    {
                        existedLocally = true;
                        if (mas.version < actividades[i].version)
                        {
                            Debug.Log("Hay una actualización en " + actividades[i].codigo);
                            RecuadroMas.GetComponent<RecuadroMASController>().actualizacionTxt.SetActive(true);
                            RecuadroMas.GetComponent<RecuadroMASController>().txtBtnActaulizar.text = "Actualizar";
                        }
                        else
                        {
                            RecuadroMas.GetComponent<RecuadroMASController>().txtBtnActaulizar.text = "Instalado";
                        }
                    }
                }


                // Installed entries show the update button and the others show the install button;
                // exactly one of the two is active.
                if (existedLocally)
                {
                    RecuadroMas.GetComponent<RecuadroMASController>().btnActualizar.SetActive(true);
                    RecuadroMas.GetComponent<RecuadroMASController>().btnInstalar.SetActive(false);
                }
                else
                {
                    RecuadroMas.GetComponent<RecuadroMASController>().btnInstalar.SetActive(true);
                    RecuadroMas.GetComponent<RecuadroMASController>().btnActualizar.SetActive(false);
                }


                RecuadroMas.GetComponent<RecuadroMASController>().iconoDescargando.SetActive(false);

                GameObject r = Instantiate(RecuadroMas.gameObject);

                // The icon loads in its own coroutine, so the card is shown first and gets its
                // sprite when the download ends. If the download fails, it keeps the template's
                // image.
                StartCoroutine(setIcon(actividades[i].icono, r));

                // Each button of the clone gets this GameObject and index i, which later arrives
                // as indice in add, update or delete. The delete button also gets the code and the
                // message panel.
                r.GetComponent<RecuadroMASController>().btnInstalar.GetComponent<ButtonMAS_ID>().JsonWebReader = this.gameObject;
                r.GetComponent<RecuadroMASController>().btnActualizar.GetComponent<ButtonMAS_ID>().JsonWebReader = this.gameObject;
                r.GetComponent<RecuadroMASController>().btnBorrar.GetComponent<ButtonMAS_ID>().JsonWebReader = this.gameObject;
                r.GetComponent<RecuadroMASController>().btnInstalar.GetComponent<ButtonMAS_ID>().id = i;
                r.GetComponent<RecuadroMASController>().btnActualizar.GetComponent<ButtonMAS_ID>().id = i;
                r.GetComponent<RecuadroMASController>().btnBorrar.GetComponent<ButtonMAS_ID>().id = i;

                r.GetComponent<RecuadroMASController>().btnBorrar.GetComponent<ButtonMAS_ID>().codigo = actividades[i].codigo;
                r.GetComponent<RecuadroMASController>().btnBorrar.GetComponent<ButtonMAS_ID>().Message = Message;




                r.GetComponent<RecuadroMASController>().ejecurricular = actividades[i].ejecurricular;
                // numero is the key that DescargandoIcon, SetBarraDescargando and checkStatus use
                // to find this card.
                r.GetComponent<RecuadroMASController>().numero = i;
                // SetParent keeps the world scale by default, which can change the local scale, so
                // the local scale is set back to 1 right after.
                r.transform.SetParent(rootContainer);
                r.transform.localScale = new Vector3(1, 1, 1);
                r.SetActive(true);
                recuadros.Add(r);

                var len = rootContainer.GetComponent<RectTransform>().sizeDelta;
            
                recuadrosEnFila++;

                // Every fourth card grows the container by 212 units and restarts the count. With
                // ten visible cards it grows after the fourth and the eighth, two times in all.
                if (recuadrosEnFila > 3)
                {

                    Debug.Log("Estirar espacio");
                    rootContainer.GetComponent<RectTransform>().sizeDelta = new Vector2(len.x, len.y + 212f);
                    recuadrosEnFila = 0;
                }
            }

            

        }
        
        // The search box receives the full list of cards built above.
        Buscador.GetComponent<BuscadorController>().ListaObjetos = recuadros;


        // Only a strictly higher gestoractual from the index is copied into the local data and
        // saved; the installed entries are written back unchanged alongside it.
        if (wrapperWeb.gestoractual > wrapperLocal.gestoractual)
        {
            Debug.Log("Detectada nueva versión");
            wrapperLocal.gestoractual = wrapperWeb.gestoractual;
            this.SaveData(wrapperLocal);

            
        }
        else
        {
            Debug.Log("No hay nueva versión");
        }
       

    }

    /// <summary>
    /// Downloads an image as a texture and sets it as a sprite on the card's pantalla Image. The
    /// sprite covers the whole texture and pivots on its bottom-left corner. Errors are logged and
    /// leave the card unchanged.
    /// </summary>
    public IEnumerator setIcon(string url, GameObject recuadro)
    {
        using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(url))
        {
            yield return uwr.SendWebRequest();

            if (uwr.isNetworkError || uwr.isHttpError)
            {
                Debug.LogError(uwr.error);
            }
            else
            {
                var texture = DownloadHandlerTexture.GetContent(uwr);
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                recuadro.GetComponent<RecuadroMASController>().pantalla.GetComponent<Image>().sprite = sprite;

            }

        }

    }


    /// <summary>
    /// Linear search of the installed entries by code; returns true on the first match.
    /// </summary>
    public bool chekifexist(string codigo)
    {
        foreach (var mas in wrapperLocal.MAS)
        {
            if (mas.codigo == codigo)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Installs entry indice. An already installed code only logs. A required manager version above
    /// the running one shows a refusal message. Otherwise it starts the download, records the entry
    /// and switches the card to its downloading look.
    /// </summary>
    public void add(int indice)
    {

        if (wrapperLocal.MAS.Any(x => x.codigo == actividades[indice].codigo))
        {
            Debug.Log("Ya existe");
            return;
        }
        Debug.Log("Gestor version: " + Manager.GetComponent<GestorManagerController>().gestorVersion + " VS Requerido: " + actividades[indice].gestorversion);

        // For example, a manager at version 3 installs entries requiring 3 or less and refuses one
        // requiring 4.
        if (Manager.GetComponent<GestorManagerController>().gestorVersion >= actividades[indice].gestorversion )
        {
            // StartCoroutine runs getMAS up to its first yield before returning. The bar reset and
            // the path check therefore happen before the entry is recorded, and the rest of the
            // download continues over later frames.
            StartCoroutine(getMAS(actividades[indice], indice));

            // The stored entry is the same object passed to getMAS, so getMAS can remove it by
            // reference if the bundle download fails. It is saved at once, so the local file lists
            // it while its files are still arriving.
            wrapperLocal.MAS.Add(actividades[indice]);
            SaveData(wrapperLocal);
            DescargandoIcon(indice);
        }
        else
        {
            // The refusal reuses the shared message panel with both buttons visible and enabled.
            Message.SetActive(true);
            Message.GetComponent<GestorMessageController>().textoMessage.text = "Este recurso no es compatible con esta versión del programa, actualice a la versión más reciente para instalarlo";
            Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(true);
            Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(true);
            Message.GetComponent<GestorMessageController>().ButtonConf.GetComponent<UnityEngine.UI.Button>().interactable = true;
            Message.GetComponent<GestorMessageController>().ButtonCancel.GetComponent<UnityEngine.UI.Button>().interactable = true;
            Message.GetComponent<GestorMessageController>().action = "updateNoQuit";
        }
        
    }

    /// <summary>
    /// Replaces an installed entry with the newer remote one. It requires the code to be installed,
    /// the manager version to meet the entry's requirement and the remote version to be strictly
    /// higher. It then removes old files, swaps the entry, saves and downloads again. Each unmet
    /// condition ends in a log or a message instead.
    /// </summary>
    public void update(int indice)
    {
        if (wrapperLocal.MAS.Any(x => x.codigo == actividades[indice].codigo))
        {
            if (actividades[indice].gestorversion <= Manager.GetComponent<GestorManagerController>().gestorVersion)
            {

                // The Any check above guarantees a match, so index is never negative here.
                int index = wrapperLocal.MAS.FindIndex(x => x.codigo == actividades[indice].codigo);
                Debug.Log(index);

                var masLocal = wrapperLocal.MAS[index];

                // Equal versions fall through to the log below, so pressing update on a current
                // entry changes nothing.
                if (masLocal.version < actividades[indice].version)
                {
                    Debug.Log("Actualizando");

                    //Borrar todos los Scripts conocidos
                    if (EstaDentro(MASpath, MASpath + "/" + masLocal.codigo))
                    {
                        File.Delete(MASpath + "/" + masLocal.codigo + "/" + masLocal.codigo + "_"+ sufijo_OS + ".unity3d");
                        File.Delete(MASpath + "/" + masLocal.codigo + "/" + masLocal.codigo + "_" + sufijo_OS + ".unity3d.meta");
                        if (Directory.Exists(MASpath + "/" + masLocal.codigo + "/Extras"))
                        {
                            Directory.Delete(MASpath + "/" + masLocal.codigo + "/Extras", true);
                        }
                    }

                    // Scripts are deleted by file name from script_path using the old entry's
                    // list, so scripts the new version no longer lists are removed too.
                    foreach (string x in masLocal.scripts)
                    {
                        if (File.Exists(script_path + Path.GetFileName(x))) File.Delete(script_path + Path.GetFileName(x));
                    }
                    Debug.Log("Archivos borrados");

                    //hacer el reemplazo del array de MAS locales por MAS web
                    wrapperLocal.MAS[index] = actividades[indice];



                    //nuevamente recargar
                    StartCoroutine(getMAS(actividades[indice], indice));
                    // The entry was swapped before getMAS started, so a failed bundle download
                    // there removes the new entry and the card returns to its install state. The
                    // file is saved with the new version before the new files arrive.
                    SaveData(wrapperLocal);
                    DescargandoIcon(indice);
                }
                else
                {
                    Debug.Log("Su recurso esta en la versión mas reciente");
                }
            }
            else
            {
                // The manager is older than the entry requires: same panel as in add, with update
                // wording.
                Message.SetActive(true);
                Message.GetComponent<GestorMessageController>().textoMessage.text = "Este recurso no es compatible con esta versión del programa, actualice a la versión más reciente para actualizarlo";
                Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(true);
                Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(true);
                Message.GetComponent<GestorMessageController>().ButtonConf.GetComponent<UnityEngine.UI.Button>().interactable = true;
                Message.GetComponent<GestorMessageController>().ButtonCancel.GetComponent<UnityEngine.UI.Button>().interactable = true;
                Message.GetComponent<GestorMessageController>().action = "updateNoQuit";
            }
        }
        else
        {
            // Confirm stays visible but disabled, leaving only cancel usable, since there is
            // nothing to update.
            Message.SetActive(true);
            Message.GetComponent<GestorMessageController>().textoMessage.text = "Error, recurso no existe y no se puede actualizar";
            Message.GetComponent<GestorMessageController>().ButtonConf.SetActive(true);
            Message.GetComponent<GestorMessageController>().ButtonCancel.SetActive(true);
            Message.GetComponent<GestorMessageController>().ButtonConf.GetComponent<UnityEngine.UI.Button>().interactable = false;
            Message.GetComponent<GestorMessageController>().ButtonCancel.GetComponent<UnityEngine.UI.Button>().interactable = true;
            Message.GetComponent<GestorMessageController>().action = "doNothing";
        }
    }

    /// <summary>
    /// Downloads everything an entry needs, one awaited request after another: scripts (editor
    /// only), platform bundle, resources, extras, icon, screenshots and documents. Only a failed
    /// bundle download aborts and uninstalls the entry; other failures are logged and skipped. The
    /// card's bar moves between stages, and checkStatus sets its final look.
    /// </summary>
    public IEnumerator getMAS(MAS Act, int indice)
    {
        SetBarraDescargando(indice, 0.0f);

        // A code that would resolve outside MASpath or resources_path stops the coroutine before
        // any folder is created or any counter changes.
        if (!EstaDentro(MASpath, MASpath + Act.codigo) || !EstaDentro(resources_path, resources_path + Act.codigo))
        {
            Debug.LogError("Codigo de recurso no valido: " + Act.codigo);
            yield break;
        }

        // Scripts are fetched only when running inside the Unity editor; builds go straight to the
        // bundle.
        if (Application.isEditor)
        {
            print("Esoy dentro del editor, descargar scripts");

            //DOWNLOAD SCRIPTS
            List<string> listaScripts = new List<string>();
            List<string> listaScriptsPaths = new List<string>();

            if (!Directory.Exists(script_path))
            {
                Directory.CreateDirectory(script_path);
            }

            foreach (string scriptURL in Act.scripts)
            {
                UnityWebRequest uwr1 = new UnityWebRequest(scriptURL, UnityWebRequest.kHttpVerbGET);
                string scriptName = Path.GetFileName(scriptURL);
                listaScripts.Add(scriptName.Replace(".cs", ""));
                string downloadScript = Path.Combine(script_path, scriptName);
                Debug.Log("Path " + downloadScript);
                // DownloadHandlerFile writes the body straight into the target file instead of
                // keeping it in memory.
                uwr1.downloadHandler = new DownloadHandlerFile(downloadScript);
                yield return uwr1.SendWebRequest();

                if (uwr1.isNetworkError || uwr1.isHttpError)
                {
                    Debug.Log("No se pudo descargar " + scriptName + " porque... " + uwr1.error);
                }
                else
                {
                    listaScriptsPaths.Add("file://" + downloadScript);
                }
                Debug.Log("Script " + scriptName + " successfully downloaded and saved to " + downloadScript);
                uwr1.Dispose();
            }
        }


        // Counted as a running download from here. Both the failure exit and the normal end
        // decrement it, while the path check above exits before counting.
        Manager.GetComponent<GestorManagerController>().descargando++;

        string folder = MASpath + Act.codigo;

        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        SetBarraDescargando(indice, 0.05f);
        //Descargar el Asset Bundle

        var ActUrl = "";

        var platform = Manager.GetComponent<GestorManagerController>().Plataforma;
        // Picks the bundle address for the running platform and sets sufijo_OS again, so the saved
        // name, such as codigo_mac.unity3d, matches what update and the delete methods look for.
        switch (platform)
        {
            case "WINDOWS":
                sufijo_OS = "win";
                ActUrl = Act.bundle.windows;
                break;
            case "MAC_OSX":
                sufijo_OS = "mac";
                ActUrl = Act.bundle.macosx;
                break;
            case "LINUX":
                sufijo_OS = "lin";
                ActUrl = Act.bundle.linux;
                break;
        }
        UnityWebRequest uwr = new UnityWebRequest(ActUrl, UnityWebRequest.kHttpVerbGET);


        string downloadPath = Path.Combine(folder, Act.codigo + "_"+sufijo_OS+ ".unity3d");
        Debug.Log("descargar " + ActUrl + " en " + downloadPath);
        uwr.downloadHandler = new DownloadHandlerFile(downloadPath);
        yield return uwr.SendWebRequest();

        if (uwr.isNetworkError || uwr.isHttpError)
        {
            Debug.LogError("No se pudo descargar " + ActUrl + " porque... " + uwr.error);
            uwr.Dispose();
            // Without its bundle the resource is not installed: its entry goes and the card offers the install again.
            wrapperLocal.MAS.Remove(Act);
            // The removal is saved, and checkStatus finds no local entry for this code.
            SaveData(wrapperLocal);
            checkStatus(indice);
            // Lowered on this exit too, so it stays paired with the increment above.
            Manager.GetComponent<GestorManagerController>().descargando--;
            yield break;
        }
        else
        {
            Debug.Log("File successfully downloaded and saved to " + downloadPath);
        }
        uwr.Dispose();

        SetBarraDescargando(indice, 0.12f);
        // The resource stage shares 0.53 of the bar, from 0.12 up to 0.65. With 4 resources each
        // step adds 0.1325, so the bar shows 0.2525, 0.385, 0.5175 and 0.65 as each download
        // starts.
        float barracarga = 0.53f;
        float Sumarbarra = 0.12f;
        float pedacitoBarra = barracarga / Act.resources.Count();

        Debug.Log(Act.resources);

        if (Act.resources != null)
        {
            foreach (string URLres in Act.resources)
            {
                UnityWebRequest uwr2 = new UnityWebRequest(URLres, "GET");
               
                string resourceName = Path.GetFileName(URLres);
             
                // Checked inside the loop so the folder exists before the first file is written;
                // later passes find it and skip creation.
                if (!Directory.Exists(resources_path + Act.codigo))
                {
                    Directory.CreateDirectory(resources_path + Act.codigo);
                }

                Sumarbarra = Sumarbarra + pedacitoBarra;
                // The bar advances before each file is awaited, so it reflects downloads started
                // rather than downloads finished.
                SetBarraDescargando(indice, Sumarbarra);

             

                string downloadResource = Path.Combine(resources_path + Act.codigo, resourceName);
                uwr2.downloadHandler = new DownloadHandlerFile(downloadResource);
                yield return uwr2.SendWebRequest();

                if (uwr2.isNetworkError || uwr2.isHttpError)
                {
                    Debug.Log("No se pudo descargar " + URLres + " porque... " + uwr2.error);
                }
                else
                {
                    Debug.Log(resourceName + " successfully downloaded and saved to " + downloadResource);
                }
                uwr2.Dispose();
            }
        }

        SetBarraDescargando(indice, 0.65f);

     
        int i = 0;
        // Extras are numbered from 1 in list order and stored in the Extras subfolder of the
        // bundle folder. The second extra becomes codigo_extra2.unity3d, whatever its remote name.
        foreach (string extraURL in Act.extras)
        {
            UnityWebRequest uwr3 = new UnityWebRequest(extraURL, "GET");
            i++;
            string extraName = Act.codigo + "_extra"+i+".unity3d";

            if (!Directory.Exists(folder + "/Extras"))
            {
               Directory.CreateDirectory(folder + "/Extras");
            }
        
            string downloadExtra = Path.Combine(folder + "/Extras/", extraName);
            uwr3.downloadHandler = new DownloadHandlerFile(downloadExtra);
            yield return uwr3.SendWebRequest();

            if (uwr3.isNetworkError || uwr3.isHttpError)
            {
                Debug.Log("No se pudo descargar " + extraURL + " porque... " + uwr3.error);
            }
            else
            {
                Debug.Log(extraName + " successfully downloaded and saved to " + downloadExtra);
            }
            uwr3.Dispose();
        }

        SetBarraDescargando(indice, 0.75f);

        // The icon is saved as codigo_icon.png under resources_path/codigo. This copy is separate
        // from the card sprite that setIcon fetched.
        UnityWebRequest uwr4 = new UnityWebRequest(Act.icono, "GET");

        if (!Directory.Exists(resources_path + Act.codigo))
        {
            Directory.CreateDirectory(resources_path + Act.codigo);
        }
        downloadPath = Path.Combine(resources_path + Act.codigo + "/" + Act.codigo + "_icon.png");
            uwr4.downloadHandler = new DownloadHandlerFile(downloadPath);
            yield return uwr4.SendWebRequest();

            if (uwr4.isNetworkError || uwr4.isHttpError)
            {
                Debug.LogError("No se pudo descargar " + Act.icono + " porque... " + uwr4.error);
            }
            else
            {
                Debug.Log("File successfully downloaded and saved to " + downloadPath);
            } 
            uwr4.Dispose();
      

        SetBarraDescargando(indice,0.85f);

        // Screenshots go to the capturas subfolder as codigo_cap1.png, codigo_cap2.png and so on,
        // in list order.
        int captuIterator = 0;
        foreach (string captuURL in Act.capturas)
        {
            UnityWebRequest uwr5 = new UnityWebRequest(captuURL, "GET");
            captuIterator++;
            string captuName = Act.codigo + "_cap" + captuIterator + ".png";

            if (!Directory.Exists(resources_path + Act.codigo + "/capturas"))
            {
                Directory.CreateDirectory(resources_path + Act.codigo + "/capturas");
            }
            string downloadCapturas = Path.Combine(resources_path + Act.codigo + "/capturas/" + captuName);
            uwr5.downloadHandler = new DownloadHandlerFile(downloadCapturas);
            yield return uwr5.SendWebRequest();

            if (uwr5.isNetworkError || uwr5.isHttpError)
            {
                Debug.Log("No se pudo descargar " + captuURL + " porque... " + uwr5.error);
            }
            uwr5.Dispose();
        }
        
        SetBarraDescargando(indice, 0.95f);

        // Each document is saved as nombrecorto_name.pdf, where name is Act.nombre without the
        // symbols RemplazarSimbolos strips. For nombrecorto guia and nombre ¿Qué es? the file is
        // guia_Qué es.pdf.
        foreach (var documento in Act.documentos)
        {
            UnityWebRequest uwr6 = new UnityWebRequest(documento.url, "GET");

            string docName = documento.nombrecorto + "_" + RemplazarSimbolos(Act.nombre);
            if (!Directory.Exists(resources_path + Act.codigo + "/documentos"))
            {
                Directory.CreateDirectory(resources_path + Act.codigo + "/documentos");
            }
           
            string downloadDoc = Path.Combine(resources_path + Act.codigo + "/documentos/" + docName + ".pdf");
            // nombrecorto is used without filtering, so the full path is checked to stay inside
            // the documentos folder. A path resolving elsewhere is logged and skipped, and its
            // request is disposed unsent.
            if (!EstaDentro(resources_path + Act.codigo + "/documentos", downloadDoc))
            {
                Debug.Log("No se pudo descargar " + documento.nombre + " porque el nombre no es valido");
                uwr6.Dispose();
                continue;
            }
            uwr6.downloadHandler = new DownloadHandlerFile(downloadDoc);
            yield return uwr6.SendWebRequest();

            if (uwr6.isNetworkError || uwr6.isHttpError)
            {
                Debug.Log("No se pudo descargar " + documento.nombre + " porque... " + uwr6.error);
            }
            uwr6.Dispose();
        }



        //ACABO!
        SetBarraDescargando(indice, 1.0f);

        // A short pause keeps the full bar visible before checkStatus replaces the downloading
        // indicator with the buttons.
        yield return new WaitForSeconds(1.12f);

        checkStatus(indice); // se cambian el icono a instalado o mostrar que necesita actualizacion

        // Marks this download as finished for the manager.
        Manager.GetComponent<GestorManagerController>().descargando--;
    }

  
    /// <summary>
    /// Hides both action buttons and shows the downloading indicator on the card whose numero
    /// equals indice. Each numero is a distinct position in actividades, so at most one card
    /// matches.
    /// </summary>
    public void DescargandoIcon(int indice)
    {
        foreach (var recuadro in recuadros)
        {
            if (recuadro.GetComponent<RecuadroMASController>().numero == indice)
            {
                recuadro.GetComponent<RecuadroMASController>().btnActualizar.SetActive(false);
                recuadro.GetComponent<RecuadroMASController>().btnInstalar.SetActive(false);
                recuadro.GetComponent<RecuadroMASController>().iconoDescargando.SetActive(true);
            }
        }
    }


    /// <summary>
    /// Sets the horizontal scale of the matching card's bar to load, so 0.5 draws it at half width.
    /// The value is used as given.
    /// </summary>
    public void SetBarraDescargando(int indice, float load)
    {
        foreach (var recuadro in recuadros)
        {
            if (recuadro.GetComponent<RecuadroMASController>().numero == indice)
            {
                recuadro.GetComponent<RecuadroMASController>().barracarga.transform.localScale = new Vector3(load, 1f, 1f); 
            }
        }
    }


    /// <summary>
    /// Brings card indice in line with the local data. Installed entries show the update button,
    /// and when the local version equals the remote one the marker is hidden and the label reads
    /// Actualizado; a newer remote version leaves label and marker as they were. Entries that are
    /// not installed show the install button. Both branches hide the downloading indicator.
    /// </summary>
    public void checkStatus(int indice)
    {
        if (chekifexist(actividades[indice].codigo))
        {
            foreach (var recuadro in recuadros)
            {
                if (recuadro.GetComponent<RecuadroMASController>().numero == indice)
                {
                    // chekifexist just matched this code, so index is valid here.
                    int index = wrapperLocal.MAS.FindIndex(x => x.codigo == actividades[indice].codigo);
                    if (wrapperLocal.MAS[index].version == actividades[indice].version)
                    {
                        recuadro.GetComponent<RecuadroMASController>().actualizacionTxt.SetActive(false);
                        recuadro.GetComponent<RecuadroMASController>().txtBtnActaulizar.text = "Actualizado";
                    }

                    recuadro.GetComponent<RecuadroMASController>().iconoDescargando.SetActive(false);
                    recuadro.GetComponent<RecuadroMASController>().btnActualizar.SetActive(true);
                    recuadro.GetComponent<RecuadroMASController>().btnInstalar.SetActive(false);
                }

            }
        }
        else
        {
            foreach (var recuadro in recuadros)
            {
                if (recuadro.GetComponent<RecuadroMASController>().numero == indice)
                {
                    recuadro.GetComponent<RecuadroMASController>().iconoDescargando.SetActive(false);
                    recuadro.GetComponent<RecuadroMASController>().btnActualizar.SetActive(false);
                    recuadro.GetComponent<RecuadroMASController>().btnInstalar.SetActive(true);

                }

            }
        }
    }

    /// <summary>
    /// Performs the same card refresh as checkStatus, but finds the card by codigo and takes both
    /// versions from wrapperLocal and wrapperWeb rather than from actividades. deleteMAS uses it,
    /// since only the code is known there.
    /// </summary>
    public void checkStatusCodigo(string codigo)
    {
        Debug.Log("Chequear estatus");
        bool existe = false;
        MAS mas = new MAS();
        MAS masWeb = new MAS();

        foreach (MAS localMas in wrapperLocal.MAS)
        {
            if (localMas.codigo == codigo)
            {
                Debug.Log("Encontrado en los locales");
                mas = localMas;
                existe = true;
                break;
            }
        }

        // Breaks on the first match in each list, so a code appearing twice counts only once.
        foreach (MAS webMAS in wrapperWeb.MAS)
        {
            if (webMAS.codigo == codigo)
            {
                Debug.Log("Encontrado en el web");
                masWeb = webMAS;
                break;
            }
        }

        //Tomar la correspondencia con el recuadro
        foreach (var recuadro in recuadros)
        {

            if (recuadro.GetComponent<RecuadroMASController>().codigo == codigo)
            {
               
                if (existe)
                {
                  
                    if (mas.version == masWeb.version)
                    {
                        Debug.Log("Existe y esta actualizado");
                        recuadro.GetComponent<RecuadroMASController>().actualizacionTxt.SetActive(false);
                        recuadro.GetComponent<RecuadroMASController>().txtBtnActaulizar.text = "Actualizado";
                    }

                    recuadro.GetComponent<RecuadroMASController>().iconoDescargando.SetActive(false);
                    recuadro.GetComponent<RecuadroMASController>().btnActualizar.SetActive(true);
                    recuadro.GetComponent<RecuadroMASController>().btnInstalar.SetActive(false);

                }
                else
                {
                    Debug.Log("No existe pero lo puedo descargar");
                    recuadro.GetComponent<RecuadroMASController>().iconoDescargando.SetActive(false);
                    recuadro.GetComponent<RecuadroMASController>().btnActualizar.SetActive(false);
                    recuadro.GetComponent<RecuadroMASController>().btnInstalar.SetActive(true);
                }
            }

        }



    }
    /// <summary>
    /// Refreshes every card by its numero, for example after several installs or deletions.
    /// </summary>
    public void checkStatusAll()
    {

        foreach (var recuadro in recuadros)
        {
            this.checkStatus(recuadro.GetComponent<RecuadroMASController>().numero);
        }
    }

    /// <summary>
    /// Uninstalls by code. It unloads matching loaded bundles, removes the entry's bundle folder
    /// and Resources folder, drops the entry from the local data, saves, and refreshes the card by
    /// code. The eliminando counter is raised for the duration.
    /// </summary>
    public void deleteMAS(string codigo)
    {

        Manager.GetComponent<GestorManagerController>().eliminando++;

        // ToList iterates over a copy, so entries can be removed from LoadedBundles inside the
        // loop. Unload(true) also destroys objects already loaded from the bundle.
        foreach (AssetBundle asset in Manager.GetComponent<GestorManagerController>().LoadedBundles.ToList())
        {
            Debug.Log("Bundle: " + asset.name);

            // Loaded bundles are matched by the file name getMAS gave them, codigo_sufijo.unity3d.
            if (asset.name == codigo + "_" + sufijo_OS + ".unity3d")
            {
                Debug.Log("Unload " + asset.name);
                asset.Unload(true);

                Manager.GetComponent<GestorManagerController>().LoadedBundles.Remove(asset);
            }
        }


        Debug.Log("Borrar la mas " + codigo);
        MAS eliminada = new MAS();


        foreach (MAS masLocal in wrapperLocal.MAS)
        {

            if (masLocal.codigo == codigo)
            {

                Debug.Log("la encontre");

                string folderPath = MASpath + masLocal.codigo;

                Debug.Log("Borrar directorio principal: " + folderPath);
                // Each deletion needs the folder to lie inside its base and to exist, so a missing
                // folder is skipped instead of making Directory.Delete throw.
                if (EstaDentro(MASpath, folderPath) && Directory.Exists(folderPath))
                {
                    Directory.Delete(folderPath, true);
                }

                string resPath = resources_path + masLocal.codigo;

                Debug.Log("Borrar Resources : " + resPath);
                if (EstaDentro(resources_path, resPath) && Directory.Exists(resPath))
                {
                    Directory.Delete(resPath, true);
                }

                eliminada = masLocal;
                break;
            }
        }

        // Removal happens after the loop because a list cannot change while foreach walks it.
        wrapperLocal.MAS.Remove(eliminada);
        SaveData(wrapperLocal);

        this.checkStatusCodigo(codigo);

        Manager.GetComponent<GestorManagerController>().eliminando--;

    }
    /// <summary>
    /// Index-based uninstall: removes the same folders as deleteMAS, but refreshes the card by
    /// index and unloads loaded bundles afterwards. A code that is not installed only logs, and the
    /// eliminando counter is raised and lowered either way.
    /// </summary>
    public void delete(int indice)
    {
        Manager.GetComponent<GestorManagerController>().eliminando++;

        if (wrapperLocal.MAS.Any(x => x.codigo == actividades[indice].codigo))
        {
            int index = wrapperLocal.MAS.FindIndex(x => x.codigo == actividades[indice].codigo);
            Debug.Log(index);

            var masLocal = wrapperLocal.MAS[index];

            string folderPath = MASpath + "/" + masLocal.codigo;

            Debug.Log("Borrar " + folderPath);
            if (EstaDentro(MASpath, folderPath) && Directory.Exists(folderPath))
            {
                Directory.Delete(folderPath, true);
            }

            string resPath = resources_path + masLocal.codigo;

            if (EstaDentro(resources_path, resPath) && Directory.Exists(resPath))
            {
                Directory.Delete(resPath, true);
            }


            // masLocal came from this list through FindIndex, so Remove takes out that same
            // object.
            wrapperLocal.MAS.Remove(masLocal);
            SaveData(wrapperLocal);


            this.checkStatus(indice);

            foreach (AssetBundle asset in Manager.GetComponent<GestorManagerController>().LoadedBundles.ToList())
            {
                Debug.Log("Bundle: " + asset.name);

                if (asset.name == masLocal.codigo + "_" + sufijo_OS + ".unity3d")
                {
                    Debug.Log("Unloaf " + asset.name);
                    asset.Unload(true);

                    Manager.GetComponent<GestorManagerController>().LoadedBundles.Remove(asset);
                }
            }
        }
        else
        {
            Debug.Log("No existe, no se puede borrar algo que no existe");
        }

        Manager.GetComponent<GestorManagerController>().eliminando--;
    }

    /// <summary>
    /// Serialises the whole wrapper as indented JSON and overwrites the file at path. Every change
    /// to the installed list calls it right after, so the file mirrors wrapperLocal.
    /// </summary>
    public void SaveData(JsonWrapper saved)
    {
        Debug.Log("------------____Guardar____-----------");
        // Convert to Json
        string savedFile = JsonUtility.ToJson(saved, true);
        File.WriteAllText(path, savedFile);

    }
    /// <summary>
    /// Checks the manager's internet flag every frame and shows either the card container or the
    /// no-connection text, never both. Nothing changes while Manager is null.
    /// </summary>
    void Update()
    {

        if (Manager)
        {
            if (Manager.GetComponent<GestorManagerController>().internet)
            {
                rootContainer.gameObject.SetActive(true);
                txtNoInternet.gameObject.SetActive(false);
            }
            else
            {
                rootContainer.gameObject.SetActive(false);
                txtNoInternet.gameObject.SetActive(true);
            }
        }
    }
}
