/*
 * Runs the main menu. On Start it finds the shared general game manager by tag, shows the main
 * panel and covers it with a loading screen that a coroutine hides two seconds later. Buttons
 * switch between the main, level and system panels and record the active one in S_MenuAct. The
 * level buttons store the chosen number on the general manager before loading the level scene,
 * which reads it back, and NextPPT and PrevPPT keep a page counter between 1 and 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EVRARIA_MAS2_MenuGM : MonoBehaviour
{
    #region Funciones de Start
    //Funcionalidades
    EVRARIA_MAS2_GeneralGM GGM;
    ChangeScene ChangeScene;

    //GameObject
    [Header("GameObject")]
    public GameObject G_MainMenu;
    public GameObject G_Sistem;
    public GameObject G_PantallaDeCarga;

    //Strings
    [Header("Strings")]
    public string S_MenuAct;

    //Integers
    [Header("Integers")]
    public int I_PPTAct;

    private void Start()
    {
        ChangeScene = GetComponent<ChangeScene>();

        // The object tagged Level/GGM must exist in this scene, because GetComponent is called
        // directly on the search result.
        GGM = GameObject.FindGameObjectWithTag("Level/GGM").GetComponent<EVRARIA_MAS2_GeneralGM>();

        G_MainMenu.SetActive(true);
        G_Sistem.SetActive(false);
        S_MenuAct = "Main";
        G_PantallaDeCarga.SetActive(true);
        StartCoroutine(SetActiveDelay(G_PantallaDeCarga, false, 2));
    }
    #endregion

    public void Exit()
    {
        Application.Quit();
    }

    public void LevelMenu()
    {
        S_MenuAct = "Levels";
        G_MainMenu.SetActive(false);
    }

    public void MainMenu()
    {
        S_MenuAct = "Main";
        G_Sistem.SetActive(false);
        G_MainMenu.SetActive(true);
    }

    public void CargaMenu()
    {
        G_PantallaDeCarga.SetActive(true);
        StartCoroutine(SetActiveDelay(G_PantallaDeCarga, false, 1));
    }

    public void SistemMenu()
    {
        G_PantallaDeCarga.SetActive(true);
        StartCoroutine(SetActiveDelay(G_PantallaDeCarga, false, 1));

        S_MenuAct = "PPT";
        G_MainMenu.SetActive(false);
        G_Sistem.SetActive(true);
        I_PPTAct = 1;
        // Reaches the system animator by child position under Canvas_Menu (its second child, then
        // that child's third child), so reordering that hierarchy breaks the lookup; resetting to
        // AnimVacia and AnimAct 1 restarts the sequence at its first step.
        EVRARIA_MAS2_SistemAnim Anm = GameObject.Find("Canvas_Menu").transform.GetChild(1).GetChild(2).GetComponent<EVRARIA_MAS2_SistemAnim>();
        Anm.SisAnim.Play("AnimVacia");
        Anm.AnimAct = 1;
    }

    public void SelectL1()
    {
        GGM.I_LevelSelected = 1;
        ChangeScene.changeSceneString("EVRARIA_MAS2_Level");
    }
    public void SelectL2()
    {
        GGM.I_LevelSelected = 2;
        ChangeScene.changeSceneString("EVRARIA_MAS2_Level");
    }
    public void SelectL3()
    {
        GGM.I_LevelSelected = 3;
        ChangeScene.changeSceneString("EVRARIA_MAS2_Level");
    }

    public void NextPPT()
    {
        if (I_PPTAct != 5)
        {
            I_PPTAct++;
        }
    }
    public void PrevPPT()
    {
        if (I_PPTAct != 1)
        {
            I_PPTAct--;
        }
    }

    /// <summary>
    /// Waits Time seconds and then sets OB's active state to State, and both branches do the same;
    /// for example, (panel, false, 2) hides the panel after two seconds.
    /// </summary>
    private IEnumerator SetActiveDelay(GameObject OB, bool State, float Time)
    {
        if (State)
        {
            yield return new WaitForSeconds(Time);
            OB.SetActive(true);
        }
        else
        {
            yield return new WaitForSeconds(Time);
            OB.SetActive(false);
        }
    }
}
