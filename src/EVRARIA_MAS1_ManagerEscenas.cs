/*
 * Loads scenes by build index behind a loading screen, and advances a level marker kept as the tag
 * of the object named "VerificadorNivel". LoadNextLvlSegunNivelActual reads that tag to choose the
 * next tag and scene index, then, like LoadScence, starts LoadYourAsyncScene. That coroutine shows
 * the loading canvas, waits 0.2 seconds, then starts the async load and yields each frame until it
 * is done. The current scene must contain "Canvas_Carga" (whose first child has an Animator) and
 * an object tagged "MainCamera".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EVRARIA_MAS1_ManagerEscenas : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void CambiarTagDeNivel()
    {
        GameObject obj = GameObject.Find("VerificadorNivel");

        string txt = obj.tag;
        // Each case writes back the tag it matched, so a known tag stays the same; any other tag
        // only logs an error.
        switch (txt)
        {
            case "Nivel1":
                obj.tag = "Nivel1";
                Debug.Log("nivel2asfasfasf");
                break;
            case "Nivel2":
                obj.tag = "Nivel2";
                break;
            case "Nivel3":
                obj.tag = "Nivel3";
                break;
            default:
                Debug.LogError("NO SE PUDO CAMBIAR TAG");
                break;
        }
    }

    public void LoadNextLvlSegunNivelActual()
    {
        GameObject obj = GameObject.Find("VerificadorNivel");
        string txt = obj.tag;
        int indexNivel = 0;
        // Example: "Nivel1" becomes "Nivel2" and loads index 2; "Nivel2" becomes
        // "NivelTransitorio" and loads index 4; any other tag is left as is and index 0 is loaded.
        switch (txt)
        {
            case "Nivel1":
                obj.tag = "Nivel2";
                indexNivel = 2;
                Debug.Log("nivel2asfasfasf");
                break;
            case "Nivel2":
                obj.tag = "NivelTransitorio";
                indexNivel = 4;
                break;
            default: 
                break;
        }


        StartCoroutine(LoadYourAsyncScene(indexNivel));
    }

    public void LoadScence(int indexScene)
    {
        StartCoroutine(LoadYourAsyncScene(indexScene));
    }

    /// <summary>
    /// Cargar la escena selecciondada
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadYourAsyncScene(int indexScene)
    {
        ActivarPantallaCarga();
        // The scene load below begins after this wait.
        yield return StartCoroutine(WaitToLoad());
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(indexScene);

        // Wait until the asynchronous scene fully loads
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Waits 0.2 seconds before the load.
    /// </summary>
    IEnumerator WaitToLoad()
    {
        yield return new WaitForSeconds(0.2f);
    }

   private void ActivarPantallaCarga()
    {
        GameObject objCarga = GameObject.Find("Canvas_Carga").transform.GetChild(0).gameObject;
        Animator animCanvasCarga = objCarga.GetComponent<Animator>();

        // cambiar el worldcamera
        Canvas can_CargaComponent = GameObject.Find("Canvas_Carga").GetComponent<Canvas>();
        Camera worldCam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();

        // Only a ScreenSpaceCamera canvas renders through worldCamera, so it is pointed at the
        // current scene's main camera.
        if (can_CargaComponent.renderMode == RenderMode.ScreenSpaceCamera)
            can_CargaComponent.worldCamera = worldCam;

        objCarga.SetActive(true);
        animCanvasCarga.enabled = true;

    }

   private void DesactivarPantallaCarga()
    {
        GameObject objCarga = GameObject.Find("Canvas_Carga").transform.GetChild(0).gameObject;
        Animator animCanvasCarga = objCarga.GetComponent<Animator>();

        animCanvasCarga.enabled = false;
        objCarga.SetActive(false);
    }
}
