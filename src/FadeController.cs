/*
 * Fades the Image on this object in and out by stepping its CanvasRenderer alpha inside
 * coroutines. BeginFade picks the direction: 1 fades in from transparent, -1 fades out from
 * opaque, and 0 fades in, holds for 0.24 s, then fades out. fadeFinished is cleared when a fade
 * begins and set again when it ends. FinishTheFade decides whether a single fade-in or fade-out
 * may set it. In the combined fade, fadeFinished is set right after the fade-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeController : MonoBehaviour
{
    public bool FadeAtStart;
    public bool FinishTheFade;

    public UnityEngine.UI.Image texture;
    public float fadeTiming = 0.01f;
    public float fadeConstant = 0.012f;
    public bool fadeFinished = true;

    public void Awake()
    {
        texture = gameObject.GetComponent<UnityEngine.UI.Image>();
    }

    public void Start()
    {
        // With FadeAtStart, the image starts opaque and fades out; otherwise it is made fully
        // transparent.
        if (FadeAtStart)
        {
            BeginFade(-1);
        }
        else
        {
            texture.GetComponent<CanvasRenderer>().SetAlpha(0);
        }
    }

    public void BeginFade(int direction)
    {
        Debug.Log("Iniciar fade " + direction);
        fadeFinished = false;

        // Any other direction value starts nothing and leaves fadeFinished false.
        switch (direction)
        {
            case 1:
                texture.GetComponent<CanvasRenderer>().SetAlpha(0);
                FinishTheFade = true;
                StartCoroutine(doFadeIn());
                break;

            case -1:
                texture.GetComponent<CanvasRenderer>().SetAlpha(1);
                FinishTheFade = true;
                StartCoroutine(doFadeOut());
                break;

            case 0:
                texture.GetComponent<CanvasRenderer>().SetAlpha(0);
                FinishTheFade = false;
                StartCoroutine(doFadeComplete());
                break;
        }
    }

    public IEnumerator doFadeComplete()
    {
        Debug.Log("Hacer el Fade Completo");
        yield return StartCoroutine(doFadeIn());
        FinishTheFade = true;
        fadeFinished = true;
        yield return new WaitForSeconds(0.24f);
        yield return StartCoroutine(doFadeOut());
        texture.GetComponent<CanvasRenderer>().SetAlpha(0);
        Debug.Log("Termino el Fade Completo");
    }

    public IEnumerator doFadeIn()
    {
        Debug.Log("abrir Fade");
        float fadeValue = 0;

        // Each step adds fadeConstant and then waits fadeTiming. With the defaults of 0.012 and
        // 0.01 s this takes 84 steps, since 83 steps only reach 0.996. That is at least 0.84 s,
        // because WaitForSeconds cannot wait less than one frame.
        do
        {
            fadeValue += fadeConstant;
            texture.GetComponent<CanvasRenderer>().SetAlpha(fadeValue);
            yield return new WaitForSeconds(fadeTiming);
        } while (fadeValue < 1);

        if (FinishTheFade)
        {
            fadeFinished = true;
            FinishTheFade = false;
        }

        // Sets the alpha to exactly 1 at the end, removing the overshoot past 1 left by the last
        // step.
        texture.GetComponent<CanvasRenderer>().SetAlpha(1);
        Debug.Log("Termine de abri el Fade");
    }

    public IEnumerator doFadeOut()
    {
        Debug.Log("cerrar Fade");
        float fadeValue = 1;

        do
        {
            fadeValue -= fadeConstant;
            texture.GetComponent<CanvasRenderer>().SetAlpha(fadeValue);
            yield return new WaitForSeconds(fadeTiming);
        } while (fadeValue > 0);

        if (FinishTheFade)
        {
            fadeFinished = true;
            FinishTheFade = false;
        }

        texture.GetComponent<CanvasRenderer>().SetAlpha(0);

        Debug.Log("Termine de cerrar el Fade");
    }
}
