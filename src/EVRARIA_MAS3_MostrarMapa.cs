/*
 * Uncovers the map image for a while by hiding a covering object, with the view button
 * non-interactable meanwhile. Two seconds after start it shows the map for 5 s, and
 * MostrarEscenario repeats that. MostrarMapaMientrasSeRendereaLaLinea keeps the map uncovered
 * while the route draws and the level 2 manager waits for Continuar, then for 2.5 s more. The
 * references come from HacerReferencias, so the other methods need it to have finished first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Esta clase nos sirve para mostrar el mapa (la imagen en realidad xd) cuando es llamada
/// por algún botón de la UI o para mostrarlo cuando el nivel recién inicia por primera vez.
/// </summary>
public class EVRARIA_MAS3_MostrarMapa : MonoBehaviour
{
    EVRARIA_MAS3_RenderearLinea claseRenderLinea;
    EVRARIA_MAS3_GameManager_Nivel2 managerNivel2;

    Button btnVerMapa;
    GameObject objetoEsconderMapa;
    /// <summary>
    /// Seconds each reveal from MostrarMapa lasts.
    /// </summary>
    float timeQueDuraSiendoMostradoElMapa = 5f;
    void Start()
    {
        StartCoroutine(HacerReferencias());
    }

    void Update()
    {

    }

    IEnumerator HacerReferencias()
    {
        yield return new WaitForSeconds(2f);
        btnVerMapa = GameObject.Find("btn_verEscenario").GetComponent<Button>();
        claseRenderLinea = GameObject.Find("LineRender").GetComponent<EVRARIA_MAS3_RenderearLinea>();
        objetoEsconderMapa = GameObject.Find("Canvas_ImagenEsconderMapa").transform.GetChild(0).gameObject;
        managerNivel2 = this.GetComponent<EVRARIA_MAS3_GameManager_Nivel2>();
        StartCoroutine(MostrarMapa(timeQueDuraSiendoMostradoElMapa));
    }

    /// <summary>
    /// Stops only coroutines started on this component; a reveal stopped midway leaves the cover
    /// hidden and the button disabled.
    /// </summary>
    public void DetenerTodasLasCorrutinas()
    {
        StopAllCoroutines();
    }

    public void MostrarEscenario()
    {
        StartCoroutine(MostrarMapa(timeQueDuraSiendoMostradoElMapa));
    }

    IEnumerator MostrarMapa(float time)
    {
        btnVerMapa.interactable = false;
        objetoEsconderMapa.SetActive(false);
        yield return new WaitForSeconds(time);
        objetoEsconderMapa.SetActive(true);
        btnVerMapa.interactable = true;
        Debug.Log("MAPA ESCONDIDO");
    }

    /// <summary>
    /// Public iterator: a caller must start it with StartCoroutine for it to run.
    /// </summary>
    public IEnumerator MostrarMapaMientrasSeRendereaLaLinea()
    {
        btnVerMapa.interactable = false;
        objetoEsconderMapa.SetActive(false);
        while (claseRenderLinea.rendereandoLinea || managerNivel2.esperandoAPresionarBotonContinuar)
        {
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForSeconds(2.5f);
        btnVerMapa.interactable = true;
        objetoEsconderMapa.SetActive(true);
    }
}
