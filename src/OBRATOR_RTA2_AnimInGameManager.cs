/*
 * Shows a scripted dialogue of six texts word by word in two text fields, then loads the
 * "OBRATOR_RTA2_Menu" scene. Start splits each inspector string into words, hides the loading
 * canvas after 3 seconds and starts the TextAnimation coroutine. ActTextNum is the shared step
 * counter: the coroutine advances it after each text, NextText jumps it forward and restarts the
 * coroutine, and step 6 changes the scene. StopText pauses by stretching the per-word delay, and
 * Update picks the font size from the camera viewport.
 */
using TMPro;
using UnityEngine;

public class OBRATOR_RTA2_AnimInGameManager : MonoBehaviour
{
    ChangeScene ChangeScene;

    Camera cam;

    public GameObject G_Loadcanvas;


    public string S_Text1;
    public string S_Text2;
    public string S_Text3;
    public string S_Text4;
    public string S_Text5;
    public string S_Text6;

    /// <summary>
    /// Word arrays built in Start from S_Text1–S_Text6; TextAnimation steps 0–5 read Text1–Text6 in
    /// that order.
    /// </summary>
    public string[] Text1;
    public string[] Text2;
    public string[] Text3;
    public string[] Text4;
    public string[] Text5;
    public string[] Text6;

    public int ActTextNum;

    public int LastText;

    public TMP_Text T_Texto;
    public TMP_Text T_Texo_02;

    public GameObject GloboText;

    /// <summary>
    /// Seconds between words; TextAnimation reads it each time it creates a wait, so StopText
    /// changes take effect from the next word.
    /// </summary>
    public float TimeForWords;

    public float PrevTimeForWords;

    public bool Pause;

    /// <summary>
    /// Seconds added to the hold after a text is complete, on top of one more TimeForWords per
    /// word.
    /// </summary>
    public float ExtraTime;

    Coroutine TextAnim;

    void Start()
    {
        cam = GameObject.Find("MAS_Camera").GetComponent<Camera>();
        ChangeScene = GetComponent<ChangeScene>();

        // The first text waits 3.5 s, so it begins about half a second after this canvas is
        // hidden.
        Invoke("UnloadCanvas", 3);

        // Splits on single spaces, so two spaces in a row give an empty word that still costs one
        // delay.
        Text1 = S_Text1.Split(" "[0]);
        Text2 = S_Text2.Split(" "[0]);
        Text3 = S_Text3.Split(" "[0]);
        Text4 = S_Text4.Split(" "[0]);
        Text5 = S_Text5.Split(" "[0]);
        Text6 = S_Text6.Split(" "[0]);

        TextAnim = StartCoroutine(TextAnimation());
    }

    void Update()
    {
        // A viewport that starts right of the screen's left edge (x > 0) gets size 16; any x of 0
        // or less gets 20.
        if(cam.rect.x > 0)
        {
            T_Texto.fontSize = 16;
            T_Texo_02.fontSize = 16;
        }

        if(cam.rect.x <= 0)
        {
            T_Texto.fontSize = 20;
            T_Texo_02.fontSize = 20;

        }
    }

    private void UnloadCanvas()
    {
        G_Loadcanvas.SetActive(false);
    }

    public void NextText()
    {
        LastText = ActTextNum;
        ActTextNum = 10;
        // Stops every coroutine on this component, which ends the running text; the pending
        // UnloadCanvas Invoke is not a coroutine and still fires.
        StopAllCoroutines();
        ActTextNum = LastText + 1;
        // The new coroutine runs synchronously up to its first wait, so the next text is cleared
        // and begins before this method returns.
        StartCoroutine(TextAnimation());


        // Only skipping from 6 to 7 passes this check. Skipping to 6 lets the coroutine's case 6
        // load the menu instead, which has already set ActTextNum to 7 by now.
        if (LastText == 6)
        {
            ChangeScene.changeSceneString("OBRATOR_RTA2_Menu");
        }
    }

    public void StopText()
    {
        // Toggles: the first call saves the delay and replaces it with a huge value, and the
        // second call restores the saved one.
        if(Pause == false)
        {
            Pause = true;
            PrevTimeForWords = TimeForWords;
            TimeForWords = 100000000000000;
        }
        else
        {
            Pause = false;
            TimeForWords = PrevTimeForWords;
        }
    }


    /// <summary>
    /// Loops while ActTextNum is 6 or less; each step from 0 to 5 reveals one text and then adds 1,
    /// and step 6 ends the dialogue.
    /// </summary>
    System.Collections.IEnumerator TextAnimation()
    {
        while (ActTextNum <= 6)
        {
            if (ActTextNum <= 6)
            {
                switch (ActTextNum)
                {
                    case 0:
                        yield return new WaitForSeconds(3.5f);
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(1, 1f, 1);
                        for (int i = 0; i < Text1.Length; i++)
                        {
                            T_Texto.text += Text1[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        // Holds the full text for as long again as it took to reveal, plus
                        // ExtraTime; for example 5 words at 0.2 s and ExtraTime 1 take 1 s to
                        // show, then 2 s more.
                        yield return new WaitForSeconds(TimeForWords * (Text1.Length) + ExtraTime);
                        ActTextNum = ActTextNum + 1;
                        break;

                    case 1:

                       
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        // Negating x mirrors the bubble on every step after the first, which
                        // resets it to scale 1 so the alternation starts from a known side.
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1);
                        for (int i = 0; i < Text2.Length; i++)
                        {
                            T_Texo_02.text += Text2[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        yield return new WaitForSeconds(TimeForWords * (Text2.Length) + ExtraTime);
                        ActTextNum = ActTextNum + 1;
                        break;
                    case 2:
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1);
                        for (int i = 0; i < Text3.Length; i++)
                        {
                            T_Texo_02.text += Text3[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        yield return new WaitForSeconds(TimeForWords * (Text3.Length) + ExtraTime);
                        ActTextNum = ActTextNum + 1;
                        break;
                    case 3:
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1);
                        for (int i = 0; i < Text4.Length; i++)
                        {
                            T_Texto.text += Text4[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        yield return new WaitForSeconds(TimeForWords * (Text4.Length) + ExtraTime);
                        ActTextNum = ActTextNum + 1;
                        break;
                    case 4:
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1);
                        for (int i = 0; i < Text5.Length; i++)
                        {
                            T_Texto.text += Text5[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        yield return new WaitForSeconds(TimeForWords * (Text5.Length) + ExtraTime);
                        ActTextNum = ActTextNum + 1;
                        break;
                    case 5:
                        T_Texo_02.text = "";
                        T_Texto.text = "";
                        GloboText.transform.localScale = new Vector3(GloboText.transform.localScale.x * -1, 1f, 1);
                        for (int i = 0; i < Text6.Length; i++)
                        {
                            T_Texto.text += Text6[i] + " ";
                            yield return new WaitForSeconds(TimeForWords);
                        }
                        yield return new WaitForSeconds(TimeForWords * (Text6.Length) + ExtraTime);
                        ActTextNum = ActTextNum + 1;
                        break;
                    // Setting ActTextNum to 7 first makes the while condition false after this
                    // step, so the coroutine ends.
                    case 6:
                        ActTextNum = ActTextNum + 1;
                        ChangeScene.changeSceneString("OBRATOR_RTA2_Menu");
                        break;
                    default:
                        T_Texto.text = "";
                        break;

                }
            }

            else
            {
                Debug.Log("FIN ANIMACION");
                break;
            }
        }

        
    }
}
