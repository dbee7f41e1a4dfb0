/*
 * Runs a two-level quiz in which each round asks five questions, drawn without repetition from the
 * level's question assets. Start reads the chosen level from the persistent general manager, and
 * NextLevel and SetearNivel load that level's panel and question pool. Responder starts CheckResp,
 * which records a right or wrong marker and plays feedback. It then moves to the next question,
 * or, on a wrong answer, waits for CorrProf after showing the correct option. After the fifth
 * answer, at least three correct ones open the next level, and fewer offer a repeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RTA_MEDIA2_LevelGM : MonoBehaviour
{
    /// <summary>
    /// I_NAct is the current level (1 or 2), I_PregAct the answers given this round, I_RespCorr the
    /// correct ones, I_RespAct the selected alternative with 0 meaning none, and B_IsRespAc whether
    /// an answer may be submitted.
    /// </summary>
    [Header("DebugInfo")]
    public int I_NAct;
    public int I_PregAct;
    public int I_AltCorr;
    public int I_RespCorr;
    public int I_RespAct;
    public bool B_IsRespAc = true;
    [Header("General")]
    public int I_PregMax;


    public bool B_IsSubDiv;
    public Image Im_SubDiv;

    public GameObject G_N1;
    public GameObject G_N2;

    public GameObject G_Load;

    public GameObject G_SMal;
    public GameObject G_SBien;
    public GameObject G_SSlots;

    public GameObject G_Anim_G; //gana
    public GameObject G_Anim_W; //pierde
    public GameObject G_Anim_LC;    //ligar complete
    public GameObject G_Anim_LNC;

    public GameObject G_CorrProf;

    public GameObject G_DoneLevel;
    public GameObject G_NextLevel;
    public GameObject G_RepeatLevel;

    public RTA_MEDIA2_GeneralGM G_GGM;

    public RTA_MEDIA2_Preguntas P_PregAct;

    /// <summary>
    /// P_Preguntas is the working pool for the current level; questions are removed as they are
    /// asked, and the pool is refilled from P_Level1 or P_Level2.
    /// </summary>
    public List<RTA_MEDIA2_Preguntas> P_Level1;
    public List<RTA_MEDIA2_Preguntas> P_Level2;
    public List<RTA_MEDIA2_Preguntas> P_Preguntas;

    [Header("Level 1")]
    public Image Im_N1Preg;
    public TMP_Text[] Tx_N1Resp;
    public List<Button> Bt_RespL1;
    public Button Bt_Responder1;

    [Header("Level 2")]
    public Image[] Im_N2Resp;
    public TMP_Text Tx_N2Preg;
    public List<Button> Bt_RespL2;
    public Button Bt_Responder2;




    /// <summary>
    /// If no level was chosen, I_NAct keeps its inspector value before NextLevel increments it.
    /// </summary>
    private void Start()
    {
        Debug.Log("Start");
        if (GameObject.FindGameObjectWithTag("GM/General") != null)
        {
            G_GGM = GameObject.FindGameObjectWithTag("GM/General").GetComponent<RTA_MEDIA2_GeneralGM>();
            if(G_GGM.I_LevelSelected != 0)
            {
                // Subtracting one offsets the increment in NextLevel: choosing level 2 sets I_NAct
                // to 1, and NextLevel makes it 2.
                I_NAct = G_GGM.I_LevelSelected - 1;
            }
        }

        G_Anim_G.SetActive(false);
        G_Anim_W.SetActive(false);
        G_Anim_LC.SetActive(false);
        G_Anim_LNC.SetActive(false);
        G_CorrProf.SetActive(false);
        G_DoneLevel.SetActive(false);
        G_NextLevel.SetActive(false);
        G_RepeatLevel.SetActive(false);
        Im_SubDiv.gameObject.SetActive(false);
        // NextLevel runs after all overlays are hidden, so the level begins with a clean screen.
        NextLevel();
    }


    /// <summary>
    /// The loading overlay covers one second while SetearNivel has already set up the level
    /// underneath.
    /// </summary>
    private IEnumerator LoadScreen()
    {
        G_Load.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        G_Load.SetActive(false);
    }

    /// <summary>
    /// Does nothing once I_NAct is 2, so there is no level beyond the second.
    /// </summary>
    private void NextLevel()
    {
        if(I_NAct < 2)
        {
            I_NAct++;


            StartCoroutine(LoadScreen());
            SetearNivel();
        }
    }

    private void AddPreguntas()
    {
        // Clearing first means a refill never mixes leftover questions with the new level's
        // questions.
        P_Preguntas.Clear();
        switch (I_NAct)
        {
            case 1:
                CopyList(P_Level1, P_Preguntas);
                break;
            case 2:
                CopyList(P_Level2, P_Preguntas);
                break;
            default:
                Debug.Log("Level Int Not valid");
                break;
        }
    }

    /// <summary>
    /// Adds the references from L1 to L2, so both lists share the same question assets.
    /// </summary>
    private void CopyList(List<RTA_MEDIA2_Preguntas> L1, List<RTA_MEDIA2_Preguntas> L2)
    {
        foreach (RTA_MEDIA2_Preguntas item in L1)
        {
            L2.Add(item);
        }

    }

    /// <summary>
    /// Resets the selection, refills the pool when it is empty, and removes the picked question so
    /// it is not asked again until the pool runs out.
    /// </summary>
    private void SetearPreguntas()
    {
        I_RespAct = 0;
        B_IsRespAc = true;
        if (P_Preguntas.Count == 0)
        {
            AddPreguntas();
        }
        P_PregAct = P_Preguntas[Random.Range(0, P_Preguntas.Count)];

        P_Preguntas.Remove(P_PregAct);

        I_AltCorr = P_PregAct.I_RespCorr;
        // Level 1 shows a figure with text alternatives; level 2 shows a text question with figure
        // alternatives.
        switch (I_NAct)
        {
            case 1:
                Im_SubDiv.sprite = P_PregAct.Sp_SubDiv;
                Im_N1Preg.sprite = P_PregAct.SP_N1FiguaPreg;
                for (int i = 0; i < P_PregAct.S_N1Alterativas.Length; i++)
                {
                    Tx_N1Resp[i].text = P_PregAct.S_N1Alterativas[i];
                }
                break;
            case 2:
                Tx_N2Preg.text = P_PregAct.S_N2Pregunta;
                for (int i = 0; i < P_PregAct.Sp_N2FigurasResp.Length; i++)
                {
                    Im_N2Resp[i].sprite = P_PregAct.Sp_N2FigurasResp[i];
                }
                break;
        }

    }

    private void SetearNivel()
    {
        foreach (Transform child in G_SSlots.GetComponentsInChildren<Transform>())
        {
            // GetComponentsInChildren includes G_SSlots itself, so it is skipped and only the
            // previous round's answer markers are destroyed.
            if (child.gameObject != G_SSlots)
            {
                Destroy(child.gameObject);
            }
        }

        if (I_NAct == 1)
        {
            // I_PregMax is set per level, while the round length checked in CheckResp is a fixed
            // five answers.
            I_PregMax = 14;
            G_N1.SetActive(true);
            G_N2.SetActive(false);
            AddPreguntas();
            SetearPreguntas();
        }
        else if (I_NAct == 2)
        {
            I_PregMax = 10;
            G_N1.SetActive(false);
            G_N2.SetActive(true);
            AddPreguntas();
            SetearPreguntas();
        }
        
    }

    /// <summary>
    /// Counts the answer, then branches on whether it is one of the first four or the fifth.
    /// B_IsSubDiv is set true first, so the later SubDiv call hides the subdivision image.
    /// </summary>
    private IEnumerator CheckResp(int R)
    {
        B_IsSubDiv = true;
        I_PregAct++;

        if(I_PregAct < 5)
        {
            if(R == P_PregAct.I_RespCorr)
            {
                I_RespCorr++;
                G_Anim_G.SetActive(true);
                G_Anim_G.GetComponent<Animator>().Play("G");
                // Each answer leaves a right or wrong marker in G_SSlots until SetearNivel clears
                // them.
                Instantiate(G_SBien, G_SSlots.transform);
                yield return new WaitForSeconds(2);
                G_Anim_G.SetActive(false);
                SetearPreguntas();
                SubDiv();

            } 
            else if (R != P_PregAct.I_RespCorr)
            {
                G_Anim_W.SetActive(true);
                G_Anim_W.GetComponent<Animator>().Play("W");
                Instantiate(G_SMal, G_SSlots.transform);
                yield return new WaitForSeconds(2);
                G_Anim_W.SetActive(false);
                
                // A wrong answer stops here: the correction panel waits for CorrProf, which
                // continues the round.
                G_CorrProf.SetActive(true);
                MarcarCorrecta();
                
            }
        } else if(I_PregAct >= 5)
        {
            if (R == P_PregAct.I_RespCorr)
            {
                I_RespCorr++;
                G_Anim_G.SetActive(true);
                G_Anim_G.GetComponent<Animator>().Play("G");
                Instantiate(G_SBien, G_SSlots.transform);
                yield return new WaitForSeconds(2);
                G_Anim_G.SetActive(false);
                
                // Three of five correct passes the level; for example, 3 correct shows the
                // completion animation and, on level 1, the next-level button.
                if (I_RespCorr >= 3)
                {
                    G_Anim_LC.SetActive(true);
                    G_Anim_LC.GetComponent<Animator>().Play("LC");
                } else if (I_RespCorr < 3)
                {
                    G_Anim_LNC.SetActive(true);
                    G_Anim_LNC.GetComponent<Animator>().Play("LNC");
                }
                yield return new WaitForSeconds(2);
                G_Anim_LC.SetActive(false);
                G_Anim_LNC.SetActive(false);
                G_DoneLevel.SetActive(true);
                if (I_RespCorr >= 3)
                {
                    if (I_NAct < 2)
                    {
                        G_NextLevel.SetActive(true);
                    }
                    else
                    {
                        G_NextLevel.SetActive(false);
                    }
                }
                else
                {
                    // Fewer than three correct offers only a repeat.
                    G_RepeatLevel.SetActive(true);
                }
            }
            else if (R != P_PregAct.I_RespCorr)
            {
                G_Anim_W.SetActive(true);
                G_Anim_W.GetComponent<Animator>().Play("W");
                Instantiate(G_SMal, G_SSlots.transform);
                yield return new WaitForSeconds(2);
                G_Anim_W.SetActive(false);

                G_CorrProf.SetActive(true);
                MarcarCorrecta();
            }
        }
    }

    /// <summary>
    /// I_RespCorr is 1-based, so the button index is I_RespCorr - 1: an answer of 2 highlights
    /// Bt_RespL1[1]. All other options and the submit button are disabled, so only the correct one
    /// stands out with its selected sprite.
    /// </summary>
    private void MarcarCorrecta()
    {
        switch (I_NAct)
        {
            case 1:
                Bt_Responder1.interactable = false;
                foreach (Button respL in Bt_RespL1)
                {
                    respL.interactable = false;
                }
                Bt_RespL1[P_PregAct.I_RespCorr - 1].interactable = true;
                Bt_RespL1[P_PregAct.I_RespCorr - 1].GetComponent<Image>().sprite = Bt_RespL1[P_PregAct.I_RespCorr - 1].spriteState.selectedSprite;
                break;
            case 2:
                Bt_Responder2.interactable = false;
                foreach (Button respL in Bt_RespL2)
                {
                    respL.interactable = false;
                }
                Bt_RespL2[P_PregAct.I_RespCorr - 1].interactable = true;
                Bt_RespL2[P_PregAct.I_RespCorr - 1].GetComponent<Image>().sprite = Bt_RespL2[P_PregAct.I_RespCorr - 1].spriteState.selectedSprite;
                break;
        }
    }

    /// <summary>
    /// Continues a wrong answer: hides the correction panel and resumes the round in CorrProfCR.
    /// </summary>
    public void CorrProf()
    {
        G_CorrProf.SetActive(false);
        StartCoroutine(CorrProfCR());
    }

    private IEnumerator CorrProfCR()
    {


        // Re-enables every option and resets its sprite, undoing MarcarCorrecta.
        switch (I_NAct)
        {
            case 1:
                Bt_Responder1.interactable = true;
                foreach (Button respL in Bt_RespL1)
                {
                    respL.interactable = true;
                    respL.GetComponent<Image>().sprite = respL.spriteState.pressedSprite;
                }
                break;
            case 2:
                Bt_Responder2.interactable = true;
                foreach (Button respL in Bt_RespL2)
                {
                    respL.interactable = true;
                    respL.GetComponent<Image>().sprite = respL.spriteState.pressedSprite;
                }
                break;
        }

        if (I_PregAct < 5)
        {
            // Before the fifth answer this hides the subdivision image, since CheckResp set
            // B_IsSubDiv, and then loads the next question.
            SubDiv();
            SetearPreguntas();
        }
        else if (I_PregAct >= 5)
        {
            // The same pass threshold of three as in CheckResp, reached here when the fifth answer
            // was wrong.
            if(I_RespCorr >= 3)
            {
                G_Anim_LC.SetActive(true);
                G_Anim_LC.GetComponent<Animator>().Play("LC");
                yield return new WaitForSeconds(2);
                G_Anim_LC.SetActive(false);
                G_DoneLevel.SetActive(true);
                if (I_RespCorr >= 3)
                {
                    if (I_NAct < 2)
                    {
                        G_NextLevel.SetActive(true);
                    }
                    else
                    {
                        G_NextLevel.SetActive(false);
                    }
                }
                G_RepeatLevel.SetActive(false);
            }
            else
            {
                G_Anim_LNC.SetActive(true);
                G_Anim_LNC.GetComponent<Animator>().Play("LNC");
                yield return new WaitForSeconds(2);
                G_Anim_LNC.SetActive(false);
                G_DoneLevel.SetActive(true);
                G_NextLevel.SetActive(false);
                G_RepeatLevel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Toggles the subdivision image and keeps B_IsSubDiv matching its visibility.
    /// </summary>
    public void SubDiv()
    {
        if (B_IsSubDiv)
        {
            Im_SubDiv.gameObject.SetActive(false);
            B_IsSubDiv = false;
        } else
        {
            Im_SubDiv.gameObject.SetActive(true);
            B_IsSubDiv = true;
        }
    }

    public void SelectResp(int I)
    {
        // Responder treats 0 as no selection, and MarcarCorrecta compares alternatives numbered
        // from 1.
        I_RespAct = I;
    }

    public void Responder()
    {
        if(B_IsRespAc && I_RespAct != 0)
        {
            // Blocks a second press from starting another check; only SetearPreguntas re-enables
            // it, so after the fifth answer, submitting stays locked until a level is set up
            // again.
            B_IsRespAc = false;
            StartCoroutine(CheckResp(I_RespAct));
        }
    }

    public void BackToMenu()
    {
        // Destroys the persistent general manager, then loads the menu scene through ChangeScene
        // on this object.
        Destroy(GameObject.FindGameObjectWithTag("GM/General"));
        GetComponent<ChangeScene>().changeSceneString("RTA_MEDIA2_Menu");
    }

    public void RepeatLevel()
    {
        // Steps I_NAct back so that NextLevel's increment lands on the same level: from 1 it goes
        // to 0 and back to 1, which rebuilds the markers and the pool.
        I_NAct--;
        I_PregAct = 0;
        I_RespCorr = 0;
        NextLevel();
        G_RepeatLevel.SetActive(false);
        G_DoneLevel.SetActive(false);
    }
    public void NextLevelB()
    {
        I_PregAct = 0;
        I_RespCorr = 0;
        G_DoneLevel.SetActive(false);
        G_NextLevel.SetActive(false);
        // On level 2 NextLevel does nothing, so only the counters and panels are reset.
        NextLevel();
    }
}
