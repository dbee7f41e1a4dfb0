/*
 * Shows a panel with a given message through setMessage and hides it through deactivatePanel;
 * Start and Update do nothing.
 */
using UnityEngine;
using TMPro;
public class OBRATOR_RTA1_Menu : MonoBehaviour
{
    public GameObject Panel;
    public TextMeshProUGUI textoPanel;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void setMessage(string texto)
    {
        Panel.SetActive(true);
        textoPanel.text = texto;
    }

    public void deactivatePanel()
    {
      Panel.SetActive(false);   
    }
}
