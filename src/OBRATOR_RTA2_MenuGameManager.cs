/*
 * Runs the menu scene: Start shows MainMenu, hides Sistem and drops the loading canvas after two
 * seconds, while Menu and Sistematizacion swap those two panels behind the loading canvas for one
 * second. LoadLevel passes scene loading to a ChangeScene on the same object, and SistemNav steps
 * the Sistem Animator through states named by integers.
 */
using UnityEngine;

public class OBRATOR_RTA2_MenuGameManager : MonoBehaviour
{
    private ChangeScene ChangeScene;
    public GameObject CanvasLoad;
    public GameObject MainMenu;
    public GameObject Sistem;
    public Animator SisAnim;
    public int ActAnim;
    public int LastAnim;
    void Start()
    {
        ChangeScene = GetComponent<ChangeScene>();
        SisAnim = Sistem.GetComponent<Animator>();
        MainMenu.SetActive(true);
        Sistem.SetActive(false);
        Invoke("UnLoadCanvas", 2);
    }
    public void UnLoadCanvas()
    {
        CanvasLoad.SetActive(false);
    }
    public void Menu()
    {
        ActAnim = 0;
        CanvasLoad.SetActive(true);
        MainMenu.SetActive(true);
        Sistem.SetActive(false);
        Invoke("UnLoadCanvas", 1);
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void Sistematizacion()
    {
        CanvasLoad.SetActive(true);
        MainMenu.SetActive(false);
        Sistem.SetActive(true);
        Invoke("UnLoadCanvas", 1);
    }
    public void LoadLevel()
    {
        ChangeScene.changeSceneString("OBRATOR_RTA2_Level");
    }
    public void SistemNav(bool Dir)
    {
        if (Dir == true)
        {
            // Forward steps stop at LastAnim and back steps stop at 0; with LastAnim 3, forward
            // presses from 0 play "1", "2", "3" and then do nothing.
            if (ActAnim >= 0 && ActAnim < LastAnim)
            {
                ActAnim++;
                SisAnim.Play(ActAnim.ToString());
            }
        }
        else
        {
            if (ActAnim > 0 && ActAnim <= LastAnim)
            {
                ActAnim--;
                SisAnim.Play(ActAnim.ToString());
            }
        }
    }
}
