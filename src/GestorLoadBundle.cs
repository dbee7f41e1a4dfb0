using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// On a library card's run button: cargar loads the activity's main bundle and its extras from disk
/// into the manager's LoadedBundles, skipping those already loaded.
/// </summary>
public class GestorLoadBundle : MonoBehaviour
{
    public string principal;
    public List<string> extras = new List<string>();

    public void cargar()
    {
        List<AssetBundle> cargados = GameObject.Find("ManagerGestor").GetComponent<GestorManagerController>().LoadedBundles;
        List<string> archivos = new List<string> { principal };
        archivos.AddRange(extras);
        foreach (string archivo in archivos)
        {
            if (!cargados.Exists(b => b && b.name == Path.GetFileName(archivo)))
            {
                AssetBundle bundle = AssetBundle.LoadFromFile(archivo);
                if (bundle)
                {
                    cargados.Add(bundle);
                }
            }
        }
    }
}
