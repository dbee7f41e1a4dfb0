/*
 * Finds the object named "SceneManager" and passes "EVRARIA_MAS1_Nivel3" to its ChangeScene
 * component's changeSceneString.
 */
using UnityEngine;

public class EVRARIA_MAS1_NivelTransitorioLlamarSceneManager : MonoBehaviour
{
    private ChangeScene sceneManager;
    public void SceneManagerToLoadScene()
    {
        sceneManager = GameObject.Find("SceneManager").GetComponent<ChangeScene>();
        sceneManager.changeSceneString("EVRARIA_MAS1_Nivel3");
    }
}
