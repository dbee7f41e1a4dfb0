/*
 * Shows CanvasLoad on Start and hides it two seconds later through Invoke. BackToMenu loads
 * "MEDIA_MAS1_MainMenu" through the ChangeScene component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MEDIA_MAS1_ExploratorioGM : MonoBehaviour
{

    private ChangeScene scene;

    public GameObject CanvasLoad;
    // Start is called before the first frame update
    void Start()
    {
        CanvasLoad.SetActive(true);
        Invoke("UnloadCanvas", 2);

        scene = GetComponent<ChangeScene>();
        
    }
    private void UnloadCanvas()
    {
        CanvasLoad.SetActive(false);
      
    }
    public void BackToMenu()
    {
        scene.changeSceneString("MEDIA_MAS1_MainMenu");
    }
}
