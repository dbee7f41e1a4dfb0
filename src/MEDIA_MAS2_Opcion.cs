/*
 * Toggles a UI option between selected and unselected, swapping its Image sprite and setting
 * valueToSend to "X" or "0"; Reset returns it to unselected and re-enables its Button.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MEDIA_MAS2_Opcion : MonoBehaviour
{
    public bool select;
    public Sprite sprSelect;
    public Sprite sprNoSelect;
    public string valueToSend = "0";
    public void click() {
        Debug.Log("Clickeaste " + this.name);
        if (select) {
            GetComponent<Image>().sprite = sprNoSelect;
            select = false;
            valueToSend = "0";
        }
        else {
            GetComponent<Image>().sprite = sprSelect;
            select = true;
            valueToSend = "X";
        }
    }

    public void Reset() {
        GetComponent<Image>().sprite = sprNoSelect;
        GetComponent<Button>().interactable = true;
        select = false;
        valueToSend = "0";
    }
    
}
