/*
 * Handles one item that can be crossed out in level 1, 2 or 3. Start finds that level's manager
 * object by name, clears the crossed state and records the start position. Each tachar call counts
 * one action on the manager. When that manager's tachar flag is set, the call also flips tachado,
 * and checktachado shows or hides the tacha object to match.
 */
using UnityEngine;

public class OBRATOR_RTA1_Tachable : MonoBehaviour
{

    public GameObject Manager;

    public GameObject tacha;

    public int nivel;
    void Start()
    {
        // A nivel other than 1–3 leaves Manager as assigned in the inspector, and tachar then does
        // nothing for that item.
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

        tachado = false;

        Pinicial = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void checktachado()
    {
        // tacha is active exactly when tachado is true, so calling this again after any change
        // keeps the two in step.
        if (tachado == false)
        {
            tacha.SetActive(false);
        }
        else
        {
            tacha.SetActive(true);
        }
    }

    public void tachar()
    {
        switch (nivel)
        {
            case 1:
                // The action is counted even when the manager's tachar flag is off and nothing is
                // toggled.
                Manager.GetComponent<OBRATOR_RTA1_Manager1>().acciones += 1;

                if (Manager.GetComponent<OBRATOR_RTA1_Manager1>().tachar == true)
                {
                    if (tachado == false)
                    {
                        tachado = true;
                    }
                    else
                    {
                        tachado = false;
                    }

                    checktachado();
                }
                break;
            case 2:
                Manager.GetComponent<OBRATOR_RTA1_Manager2>().acciones += 1;

                if (Manager.GetComponent<OBRATOR_RTA1_Manager2>().tachar == true)
                {
                    if (tachado == false)
                    {
                        tachado = true;
                    }
                    else
                    {
                        tachado = false;
                    }

                    checktachado();
                }
                break;
            case 3:
                Manager.GetComponent<OBRATOR_RTA1_Manager3>().acciones += 1;

                if (Manager.GetComponent<OBRATOR_RTA1_Manager3>().tachar == true)
                {
                    if (tachado == false)
                    {
                        tachado = true;
                    }
                    else
                    {
                        tachado = false;
                    }
                    checktachado();
                }
                break;
        }
    }

    public Vector3 Pinicial;

    public bool tachado;
}
