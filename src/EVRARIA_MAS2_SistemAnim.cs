/*
 * Steps an Animator through states named by numbers between MinAnim and MaxAnim, hiding the back
 * button at the lower bound and the forward button at the upper bound, checked every frame.
 */
using UnityEngine;

public class EVRARIA_MAS2_SistemAnim : MonoBehaviour
{
    public Animator SisAnim;
    public int AnimAct;
    public int MinAnim;
    public int MaxAnim;
    public GameObject G_Button1, G_BUtton2;

    private void Start()
    {
        SisAnim = GetComponent<Animator>();
    }

    private void Update()
    {
        if (AnimAct == MinAnim)
        {
            G_Button1.SetActive(false);
        }
        else
        {
            G_Button1.SetActive(true);
        }
        if (AnimAct == MaxAnim)
        {
            G_BUtton2.SetActive(false);
        }
        else
        {
            G_BUtton2.SetActive(true);
        }
    }

    public void SistemNav(bool Next)
    {
        if (Next == true && AnimAct < MaxAnim && AnimAct >= MinAnim)
        {
            AnimAct++;
            // The state name is the number as text: with AnimAct 2 and Next true, AnimAct becomes
            // 3 and state "3" plays, while at MaxAnim nothing happens.
            SisAnim.Play(AnimAct + ""); //siguiente animacion
            Debug.Log("PLAY BUENO!!!");
        }
        if (Next == false && AnimAct <= MaxAnim && AnimAct > MinAnim)
        {
            AnimAct--;
            SisAnim.Play(AnimAct + ""); //anterior animacion
            Debug.Log("PLAY MALO!!!");
        }
    }
}
