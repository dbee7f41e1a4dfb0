/*
 * Steps through explanation slides whose count is textosSup.Count, showing an upper and a lower
 * text and a group of objects for each. nextSlide and previousSlide move slide by one, then call
 * LimpiarCaso for the slide left and AccionesCaso for the slide entered. Together these also
 * toggle the Back and Next buttons at the ends. Slides 1 and 5 run the contar coroutine, which
 * reveals cross-off marks one by one; contando and StopAllCoroutines end it when those slides are
 * left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class OBRATOR_RTA1_Sistematiza : MonoBehaviour
{

	/// <summary>
	/// One entry per slide, and its Count sets how many slides there are; textosInf needs at least
	/// as many entries.
	/// </summary>
	public List<string> textosSup = new List<string>();
	public List<string> textosInf = new List<string>();
	public int slide;
	public TextMeshProUGUI TextoSup;
	public TextMeshProUGUI TextoInf;
    public List<GameObject> ElementosSlide0;
    public List<GameObject> ElementosSlide1;
    public List<GameObject> ElementosSlide2;
    public List<GameObject> ElementosSlide3;
    public List<GameObject> ElementosSlide4;
    public List<GameObject> ElementosSlide5;
    public List<GameObject> ElementosSlide6;
    public List<GameObject> Tachas1;
    public List<GameObject> Tachas2;
	/// <summary>
	/// Captions read by contar, one per mark; it must hold at least as many entries as Tachas1.
	/// </summary>
	public List<string> textos;
	public GameObject dialogoKid;
	public TextMeshProUGUI TextoConteo;
	/// <summary>
	/// While true, contar keeps revealing marks and may restart itself. It is cleared when slide 1
	/// or slide 5 is left.
	/// </summary>
	public bool contando;
    public GameObject btnSiguiente;
    public GameObject btnAnterior;

    /// <summary>
    /// Shows the texts of the starting slide, hides groups 1 to 4 and disables Back.
    /// </summary>
    private void Start() {
        setText(slide);
        activateObjects(ElementosSlide1, false);
        activateObjects(ElementosSlide2, false);
        activateObjects(ElementosSlide3, false);
        activateObjects(ElementosSlide4, false);
        btnAnterior.GetComponent<Button>().interactable = false;
    }
    /// <summary>
    /// At the last slide it only pins slide there, without running any cleanup or actions.
    /// </summary>
    public void nextSlide()
    {
        if(slide < textosSup.Count-1)
        {	

            slide++;
            Debug.Log("Slide " + slide.ToString());
			
			LimpiarCaso(slide-1);
            setText(slide);
			AccionesCaso(slide);
        }
        else
        {
            slide = textosSup.Count-1;
        }
       
    }

      /// <summary>
      /// At slide 0 it only pins slide there.
      /// </summary>
      public void previousSlide()
    {
          if(slide > 0)
        {	

            slide--;
            Debug.Log("Slide " + slide.ToString());
			LimpiarCaso(slide+1);
            setText(slide);
			AccionesCaso(slide);
        }
        else
        {
            slide = 0;
        }
    }

	/// <summary>
	/// Shows both texts of the current slide; both lists must reach that index.
	/// </summary>
	public void setText(int indice)
	{
			TextoSup.text = textosSup[slide];
			TextoInf.text = textosInf[slide];
	}
	/// <summary>
	/// Undoes what AccionesCaso did for the slide being left. Slide 4 uses ElementosSlide5 and
	/// slide 5 uses ElementosSlide4, matching AccionesCaso. Leaving slide 0 enables Back, and
	/// leaving slide 6 enables Next.
	/// </summary>
	public void LimpiarCaso(int indice)
	{
		switch (indice)
		{
			case 0: 
                activateObjects(ElementosSlide0, false);
                btnAnterior.GetComponent<Button>().interactable = true;
				break;
			case 1: 
                activateObjects(ElementosSlide1, false);
				// Stopping the coroutines ends the running contar at once, so a return to the slide
				// before its wait ends starts one count, not two.
				contando = false;
				StopAllCoroutines();
				break;
			case 2:
                activateObjects(ElementosSlide2, false);
				break;
			case 3:
                activateObjects(ElementosSlide3, false);
				break;
			case 4:
                activateObjects(ElementosSlide5, false);
				break;
			case 5:
                activateObjects(ElementosSlide4, false);
				// Hiding Tachas2 together with clearing contando and stopping coroutines ends the
				// looping count started on entry.
				activateObjects(Tachas2, false);
				contando = false;
				StopAllCoroutines();
				break;
			case 6:
                activateObjects(ElementosSlide6, false);
                btnSiguiente.GetComponent<Button>().interactable = true;
				break;
		}
	}
	/// <summary>
	/// Shows the entered slide's group and starts any animation. Slide 1 clears the caption, shows
	/// the kid dialog and counts Tachas1 once with captions; slide 2 hides the dialog again.
	/// </summary>
	public void AccionesCaso(int indice)
	{
		switch (indice)
		{
			case 0: 
                btnAnterior.GetComponent<Button>().interactable = false;
                activateObjects(ElementosSlide0, true);
				break;
			case 1: 
                activateObjects(ElementosSlide1, true);
				
				contando = true;
				TextoConteo.text = "";
				// Tachas1 is shown here, but contar hides it again at once before revealing the
				// marks one by one.
				activateObjects(Tachas1, true);
				dialogoKid.SetActive(true);
				StartCoroutine(contar(Tachas1, 1.25f, true, false));
				break;
			case 2:
                activateObjects(ElementosSlide2, true);
				dialogoKid.SetActive(false);
				break;
			case 3:
                activateObjects(ElementosSlide3, true);
				break;
			case 4:
                activateObjects(ElementosSlide5, true);
				break;
			case 5:
                activateObjects(ElementosSlide4, true);
				contando = true;
				activateObjects(Tachas2, false);
				// Loops the crossing-off animation without captions until the slide is left.
				StartCoroutine(contar(Tachas2, 1.25f, false, true));
				break;
			case 6:
                activateObjects(ElementosSlide6, true);
                btnSiguiente.GetComponent<Button>().interactable = false;
				break;
		}
	}

    public void activateObjects(List<GameObject> list, bool value)
    {
        foreach (GameObject Go in list)
        {
            Go.SetActive(value);
        }
    }

    /// <summary>
    /// Hides every mark, waits time, then shows one mark per interval, with textos[i] as the
    /// caption when textoContar is set. It stops early once contando is false. With Continue set
    /// and contando still true, it starts a fresh copy of itself that hides the marks and begins
    /// again. For example, four marks at 1.25 s appear at 1.25, 2.5, 3.75 and 5 s, and the loop
    /// restarts at 6.25 s.
    /// </summary>
    public IEnumerator contar(List<GameObject> tachas, float time, bool textoContar, bool Continue)
    {
        activateObjects(tachas, false);
        yield return new WaitForSeconds(time);
        int i = 0;
		TextoConteo.text = "";
        foreach (GameObject Go in tachas)
        {
            if(contando == false)
            {
                break;
            }

			if(textoContar)
			{
				TextoConteo.text = textos[i];
			}
            Go.SetActive(true);
            i++;
            yield return new WaitForSeconds(time);

            
        }
		if(contando && Continue)
		{
			TextoConteo.text = "";
			StartCoroutine(contar(tachas, time, textoContar, true));
		}
    }

	// Update is called once per frame
	void Update()
	{
		
	}

}
