using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves an activity to another of its scenes. Inside the launcher (a VerificadorNivel is present)
/// the scene opens beside sc_MAS and is recorded as lvlActual, so that its ScenesCleaner unloads the
/// others; without one it replaces the current scene.
/// </summary>
public class ChangeScene : MonoBehaviour
{
    public void changeSceneString(string escena)
    {
        GameObject verifinivel = GameObject.Find("VerificadorNivel");
        if (verifinivel)
        {
            VerificarNivel nivel = verifinivel.GetComponent<VerificarNivel>();
            nivel.lvlOld = nivel.lvlActual;
            nivel.lvlActual = escena;
            SceneManager.LoadScene(escena, LoadSceneMode.Additive);
        }
        else
        {
            SceneManager.LoadScene(escena);
        }
    }
}
