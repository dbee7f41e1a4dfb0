/*
 * Shows the loading canvas for 2 seconds. Each public method loads one scene by name through the
 * ChangeScene component on the same GameObject, which Start looks up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MEDIA_MAS1_GMMenu : MonoBehaviour
{
    private ChangeScene scene;
    public GameObject CanvasLoad;
    // Start is called before the first frame update
    void Start()
    {
        CanvasLoad.SetActive(true);
        // Invoke finds the method by its name as a string, so renaming UnloadCanvas leaves the
        // canvas visible.
        Invoke("UnloadCanvas", 2);

        scene = GetComponent<ChangeScene>();
    }

    private void UnloadCanvas(){
        CanvasLoad.SetActive(false);
    }

    public void Exploratorio(){
        scene.changeSceneString("MEDIA_MAS1_Exploratorio");
    }

    public void Nivel1(){
        scene.changeSceneString("MEDIA_MAS1_Level1");
    }

    public void Nivel2(){
        scene.changeSceneString("MEDIA_MAS1_Level2");
    }

    public void Nivel3(){
        scene.changeSceneString("MEDIA_MAS1_Level3");
    }

    public void Sistem(){
        scene.changeSceneString("MEDIA_MAS1_Sistematizacion");
    }
}
