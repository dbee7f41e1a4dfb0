using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The launcher's settings and state, on the object ManagerGestor. It lives through every scene
/// change, marks the program's start (Inicio) and checks once whether the catalog answers (internet).
/// </summary>
public class GestorManagerController : MonoBehaviour
{
    public string Plataforma = System.OperatingSystem.IsWindows() ? "WINDOWS" : System.OperatingSystem.IsMacOS() ? "MAC_OSX" : "LINUX";
    public string url = "";
    public int gestorVersion;
    public int descargando;
    public int eliminando;
    public List<AssetBundle> LoadedBundles = new List<AssetBundle>();
    public bool internet;
    public bool Inicio;
    public string MASScene;
    public MAS MAS_Select;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Inicio = true;
        StartCoroutine(checkInternet());
    }

    IEnumerator checkInternet()
    {
        UnityWebRequest page = new UnityWebRequest(url);
        page.downloadHandler = new DownloadHandlerBuffer();
        yield return page.SendWebRequest();
        internet = !page.isNetworkError && !page.isHttpError;
        page.Dispose();
    }
}
