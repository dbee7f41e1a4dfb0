/*
 * Builds the list of local video file URLs for the selected resource and passes it to the
 * VideoController. Start finds the player and manager objects, reads the resource code and
 * platform, picks a base folder, and loads the clips one second later.
 */
using UnityEngine;

public class ClipsLoader : MonoBehaviour
{
    private string extension = "webm";
    private string resourcesPath = "";

    private VideoController vidController;

    public int numeroDeClipsPorCargar;

    public string codigoDeRecurso;
    public GestorManagerController Manager;
    void Start()
    {
        vidController = GameObject.Find("VideoPlayer").GetComponent<VideoController>();

        Manager = GameObject.Find("ManagerGestor").GetComponent<GestorManagerController>();

        codigoDeRecurso = Manager.MAS_Select.codigo;

        resourcesPath = Application.dataPath;
        // An unrecognised platform string leaves the base as Application.dataPath, with no
        // trailing slash.
        switch (Manager.Plataforma)
        {
            case "WINDOWS":
                resourcesPath = Application.dataPath + "/Resources/";
                break;
            case "MAC_OSX":
                resourcesPath = Application.dataPath + "/Resources/Data/Resources/";
                break;
            case "LINUX":
                resourcesPath = Application.dataPath + "/Resources/";
                break;
        }

        Invoke("CargarClips", 1f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void CargarClips()
    {
        vidController.urls = new string[numeroDeClipsPorCargar];
        for (int i = 0; i < numeroDeClipsPorCargar; i++)
        {
            string fileName = codigoDeRecurso + "/Clip_" + i;
            vidController.urls[i] = "file://" + resourcesPath + fileName + "." + extension;

            Debug.Log(vidController.urls[i]);
        }

        vidController.totalClips = numeroDeClipsPorCargar;

        vidController.CambiarTxtVideoActual(0);
    }
}
