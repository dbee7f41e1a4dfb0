/*
 * Writes this button's Metrica into the level manager's current graduation, with the manager found
 * by tag in Awake.
 */
using UnityEngine;

public class OBRATOR_RTA2_ButtonMetric : MonoBehaviour
{
    private OBRATOR_RTA2_LevelGameManager LGM;

    public int Metrica;

    private void Awake()
    {
        LGM = GameObject.FindGameObjectWithTag("Game/GM/Level").GetComponent<OBRATOR_RTA2_LevelGameManager>();
    }

    public void SetearMetrica()
    {
        LGM.I_GraduaciónActual = Metrica;
    }
}
