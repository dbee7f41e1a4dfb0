using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    [SerializeField] private GameObject panelCarga;

    void Start()
    {
        ComenzarLoadScene(1);
        // The loading panel survives the scene change that was just started.
        DontDestroyOnLoad(panelCarga);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ComenzarLoadScene(int index)
    {
        StartCoroutine(LoadAsyncScene(index));
    }

    IEnumerator LoadAsyncScene(int index)
    {
        // Loading starts only after a one-second pause.
        yield return new WaitForSeconds(1); //Tiempo de Espera

        AsyncOperation carga = SceneManager.LoadSceneAsync(index); //llama a la escena que indique

        float progreso = 0;
        // This is an if, not a loop, so progress is sampled once and the coroutine then ends.
        if (!carga.isDone && progreso != carga.progress) //si no ha cargado Y progreso es diferente a cargar
        {
            progreso = carga.progress; //progreso=1, si ya cargo
            yield return new WaitForSeconds(.3f);
        }
    }
}
