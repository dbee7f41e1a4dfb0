using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On a card's run button or picture: cambiarEscena hands the chosen activity and its first scene
/// to the manager and opens the host scene sc_MAS, whose LoadMASScene starts it.
/// </summary>
public class GESTORChangeScene : MonoBehaviour
{
    public string scene;
    public string sceneName;
    public MAS MasSelect;
    public bool previa;

    public void cambiarEscena()
    {
        GestorManagerController manager = GameObject.Find("ManagerGestor").GetComponent<GestorManagerController>();
        manager.MASScene = scene;
        manager.MAS_Select = MasSelect;
        SceneManager.LoadScene("sc_MAS");
    }
}
