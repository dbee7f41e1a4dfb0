/*
 * Lets the player drag a sprite with the mouse under one of three level managers, chosen by nivel,
 * and resolves each release. A release over an object named "Cofre" counts as an action on the
 * manager, and a release anywhere else sends the sprite back to a start position. OnMouseDrag
 * raises B_IsClicked, Update then moves the sprite to the cursor each frame while the manager's
 * arrastrar flag allows it, and OnMouseUp clears the flag and resolves the drop. The trigger
 * callbacks keep enCofre in step with overlap, and a click while the manager's tachar flag is set
 * also calls tachar on the Tachable component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class OBRATOR_RTA1_DragSprite : MonoBehaviour
{
    public GameObject Manager;
    
    /// <summary>
    /// Set while this object's 2D trigger overlaps a collider named "Cofre" and cleared when it
    /// leaves; OnMouseUp reads it to choose between counting the drop and returning the sprite.
    /// </summary>
    public bool enCofre;
    /// <summary>
    /// Picks which manager object is found and which manager component type is queried; any value
    /// other than 1, 2 or 3 skips every branch in Start, Update, OnMouseDown and OnMouseUp.
    /// </summary>
    public int nivel;

    public Camera MAS_Camera;
    public GameObject Creator;
    public bool created = true;

    /// <summary>
    /// True from the first OnMouseDrag until OnMouseUp; Update only follows the cursor while it is
    /// true.
    /// </summary>
    public bool B_IsClicked;
    public Vector3 Pinicial;
    public Vector3 Pactual;

    public GameObject DropedObject;

    public void Awake() // Para ejecutar la función al iniciar el juego
    {
        // Set in Awake, which runs before Start, so the object carries the "draggable" tag from
        // its first frame.
        tag = "draggable";
    }

    public void Start()
    {
        Pinicial = transform.position;

        // Manager is looked up by scene object name; if no such object exists, Find returns null
        // and the later GetComponent calls on Manager throw.
        switch (nivel)
        {
            case 1:
                Manager = GameObject.Find("ManagerLvl1");
                break;
            case 2:
                Manager = GameObject.Find("ManagerLvl2");
                break;
            case 3:
                Manager = GameObject.Find("ManagerLvl3");
                break;
        }
        
    }

    void Update()
    {
        // Following the cursor needs both the manager's arrastrar flag and B_IsClicked; the three
        // cases differ only in the manager component type.
        switch(nivel)
        {
            case 1:
                if (Manager.GetComponent<OBRATOR_RTA1_Manager1>().arrastrar && B_IsClicked) 
                {
                    Vector3 mousePos = Input.mousePosition;
                    // ScreenToWorldPoint uses z as distance from the camera, so a camera at z =
                    // -10 facing +z puts the sprite at world z = -9.
                    mousePos.z = 1;
                    transform.position = MAS_Camera.ScreenToWorldPoint(mousePos);
                }
                break;
            case 2:
                if (Manager.GetComponent<OBRATOR_RTA1_Manager2>().arrastrar && B_IsClicked) 
                {
                    Vector3 mousePos = Input.mousePosition;
                    mousePos.z = 1;
                    transform.position = MAS_Camera.ScreenToWorldPoint(mousePos);
                }
                break;
            case 3:
                if (Manager.GetComponent<OBRATOR_RTA1_Manager3>().arrastrar && B_IsClicked) 
                {
                    Vector3 mousePos = Input.mousePosition;
                    mousePos.z = 1;
                    transform.position = MAS_Camera.ScreenToWorldPoint(mousePos);
                }
                break;
        }

        

    }

    private void OnMouseDrag()
    {
        // Unity calls OnMouseDrag every frame the button stays held after pressing on this
        // collider, so the flag is raised on the first such frame.
        if(!B_IsClicked){
            B_IsClicked=true;        
        }
    }
    
    public void OnMouseExit()
    {
        
    }
    public void OnMouseDown()
    {

        // The click marks the object through Tachable only while the manager's tachar flag is set,
        // and it can still start a drag afterward.
        switch(nivel)
        {
            case 1:
                if (Manager.GetComponent<OBRATOR_RTA1_Manager1>().tachar)
                {
                    gameObject.GetComponent<OBRATOR_RTA1_Tachable>().tachar();
                }
                break;
            case 2:
                if (Manager.GetComponent<OBRATOR_RTA1_Manager2>().tachar)
                {
                    gameObject.GetComponent<OBRATOR_RTA1_Tachable>().tachar();
                }
                break;
            case 3:
                if (Manager.GetComponent<OBRATOR_RTA1_Manager3>().tachar)
                {
                    gameObject.GetComponent<OBRATOR_RTA1_Tachable>().tachar();
                }
                break;
        }
        
    }
    
    private void OnMouseUp()
    {
        // Cleared first so Update stops moving the object before the drop is resolved below.
        B_IsClicked=false;

        switch(nivel)
        {
            case 1:
                // A release inside Cofre adds one to the manager's acciones and leaves the sprite
                // where it was dropped.
                if(enCofre)
                {
                    Manager.GetComponent<OBRATOR_RTA1_Manager1>().acciones++;
                    Debug.Log("Dejaste " + this.name + " en el cofre");
                }
                else
                {
                    Debug.Log("Regresar " + this.name + " a su posición");
                    // The return position is read from OBRATOR_RTA1_Tachable, not from this class's
                    // own Pinicial.
                    transform.position = GetComponent<OBRATOR_RTA1_Tachable>().Pinicial;
                }
                break;
            case 2:
                if(enCofre)
                {
                    
                    Manager.GetComponent<OBRATOR_RTA1_Manager2>().acciones++;
                    Debug.Log("Dejaste " + this.name + " en el cofre");
                }
                else
                {
                    Debug.Log("Regresar " + this.name + " a su posición");
                    transform.position = GetComponent<OBRATOR_RTA1_Tachable>().Pinicial;
                }
                break;
            case 3:
                if(enCofre)
                {
                    Manager.GetComponent<OBRATOR_RTA1_Manager3>().acciones++;
                    Debug.Log("Dejaste " + this.name + " en el cofre");
                }
                else
                {
                    Debug.Log("Regresar " + this.name + " a su posición");
                    transform.position = GetComponent<OBRATOR_RTA1_Tachable>().Pinicial;
                }
                break;
        }
    }

    /// <summary>
    /// Destroy removes the whole GameObject at the end of the current frame.
    /// </summary>
    public void liberar()
    {
        Debug.Log("Liberar " + this.name + " de la balanza");
        Destroy(gameObject);
    }

    /// <summary>
    /// Places the object directly, bypassing the drag and drop checks.
    /// </summary>
    public void setPosition(Vector3 Position)
    {
        transform.position = Position;
    }

    IEnumerator DelayBool(bool B, bool State, float T)
    {
        yield return new WaitForSeconds(T);
        B = State;

    }
    private void OnTriggerStay2D(Collider2D other)
    {
        // The match is on the exact name of the other collider's GameObject, so any other name is
        // ignored.
        if(other.name == "Cofre")
        {
            enCofre=true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Clearing here means dragging out of Cofre before release sends the object back on
        // OnMouseUp.
        if(other.name == "Cofre")
        {
            enCofre=false;
        }
    }

}
