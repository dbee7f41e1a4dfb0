/*
 * Only holds Image references for phase-two questions, assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
public class OBRATOR_RTA2_PreguntasF2 : MonoBehaviour
{
    public Image[] Im_PreguntasIm;
}
