/*
 * Drives the level menu: it shows a one-second loading overlay at start and switches between the
 * menu and system panels. GoNivel stores the chosen level in RTA_MEDIA2_GeneralGM and loads the
 * level scene, where RTA_MEDIA2_LevelGM reads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RTA_MEDIA2_MenuGM : MonoBehaviour
{
    public GameObject G_Load;

    public GameObject G_Menu;
    public GameObject G_Sistem;

    public GameObject G_GeneralGM;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadScreen());
        G_Menu.SetActive(true);
        G_Sistem.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator LoadScreen()
    {
        G_Load.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        G_Load.SetActive(false);
    }

    public void Menu()
    {
        G_Sistem.SetActive(false);
        G_Menu.SetActive(true);
    }
    public void Sistem()
    {
        G_Sistem.SetActive(true);
        G_Menu.SetActive(false);
    }

    public void GoNivel(int i)
    {
        // The value survives the scene change because the Start of RTA_MEDIA2_GeneralGM calls
        // DontDestroyOnLoad on its object.
        G_GeneralGM.GetComponent<RTA_MEDIA2_GeneralGM>().I_LevelSelected = i;
        GetComponent<ChangeScene>().changeSceneString("RTA_MEDIA2_Level");
    }

}
