/*
 * Drives the activity's menu: shows a loading canvas for two seconds, switches between the main
 * menu and the closing panel, and stores the chosen level in the shared general object before
 * loading the level scene.
 */
using UnityEngine;
using TMPro;

public class OBRATOR_RTA3_GMMenu : MonoBehaviour
{
    private ChangeScene Scene;
    private OBRATOR_RTA3_GMGeneral GGM;
    public GameObject G_Menu;
    public GameObject G_Concluyamos;
    public GameObject G_LoadCanvas;
    public Animator An_Concluyamos;
    public Animator animFondoInformacion;
    public TextMeshProUGUI txtInformacion;

    void Start()
    {
        G_LoadCanvas.SetActive(true);
        G_Concluyamos.SetActive(false);
        G_Menu.SetActive(true);
        Scene = GetComponent<ChangeScene>();
        GGM = GameObject.FindGameObjectWithTag("Game/GM/General").GetComponent<OBRATOR_RTA3_GMGeneral>();
        // Invoke calls UnLoad by name, so renaming that method stops the canvas from being hidden.
        Invoke("UnLoad", 2);
    }
    private void UnLoad()
    {
        G_LoadCanvas.SetActive(false);
    }
    public void LoadNivel(int I)
    {
        // The level scene adds one to this value, so I = 0 starts level 1.
        GGM.I_Nivel = I;
        Scene.changeSceneString("OBRATOR_RTA3_Level");
    }
    public void Concluyamos()
    {
        G_Menu.SetActive(false);
        G_Concluyamos.SetActive(true);
    }
    public void BackToMenu()
    {
        G_Menu.SetActive(true);
        G_Concluyamos.SetActive(false);
    }
    public void PlayAnim()
    {
        // Disabling the Animator freezes the animation where it is; enabling resumes it.
        An_Concluyamos.enabled = true;
    }
    public void PauseAnim()
    {
        An_Concluyamos.enabled = false;
    }

    /// <summary>
    /// Sets the text first, then opens the panel.
    /// </summary>
    public void CambiasTextoInformacion(string txt)
    {
        txtInformacion.text = txt;
        AbrirCerrarInformacion(true);
    }

    public void AbrirCerrarInformacion(bool abrir)
    {
        if (abrir)
        {
            animFondoInformacion.Play("Anim_abrirInformacion");
        }
        else
        {
            animFondoInformacion.Play("Anim_cerrarInformacion");
        }
    }
}
