/*
 * Builds a cube grid of maximo per side (12 by default) from templates and shows a sub-block sized
 * by three sliders, with the block's volume as text. crearcubos stacks copies of cube into a
 * column in altobject. It clones that column across anchobject and then clones that layer along
 * largobject, recording each layer in grilla. The templates are hidden afterwards. setCubos
 * switches layers, columns and cubes on or off by their index. updateGrilla reads the sliders,
 * calls setCubos and refreshes the volume text. Start runs crearcubos before its first setCubos
 * call, because grilla is empty until then.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MEDIA_MAS1_AddCubes : MonoBehaviour
{

    public GameObject cube;
    public GameObject altobject;
    public GameObject anchobject;
    public GameObject largobject;

    /// <summary>
    /// Holds only the outermost layer clones, in creation order; setCubos counts along it.
    /// </summary>
    public List<GameObject> grilla = new List<GameObject>();
    /// <summary>
    /// Cubes per axis; with 0.25 spacing, 12 cubes put the first and last centres 2.75 units apart.
    /// </summary>
    public int maximo = 12;

    public int numAlto;
    public int numLargo;
    public int numAncho;

    public Slider sliderAlto;
    public Slider sliderAncho;
    public Slider sliderLargo;

    public Texture textura;

    private TextMeshProUGUI textoTotalSize;

    public void crearcubos()
    {
        Debug.Log("Crear Los cubos");
        float z = 0;
        // c starts at 1 with <= here and at 0 with < below, so each loop makes maximo copies.
        // Because they are do-while loops, each makes at least one copy even if maximo is 0 or
        // less.
        int c = 1;
        do
        {
            GameObject cubo = Instantiate(cube);
            Debug.Log("Crear cubo " + c);
            cubo.transform.parent = altobject.transform;
            cubo.transform.position = new Vector3(altobject.transform.position.x, altobject.transform.position.y + z, altobject.transform.position.z);
            z = z + 0.25f;
            c = c + 1;
        }
        while (c <= maximo);
        Debug.Log("Creada la altura");
        c = 0;
        z = 0;
        do
        {
            // Clones the whole column with its children, so each copy along the width carries its
            // own stack of cubes.
            GameObject cubo = Instantiate(altobject);
            Debug.Log("Crear cubo " + c);
            cubo.transform.parent = anchobject.transform;
            cubo.transform.position = new Vector3(anchobject.transform.position.x, anchobject.transform.position.y, anchobject.transform.position.z + z);
            z = z + 0.25f;
            c = c + 1;
        }
        while (c < maximo);
        Debug.Log("Creada la anchura");
        c = 0;
        z = 0;
        do
        {
            GameObject cubo = Instantiate(anchobject);
            Debug.Log("Crear cubo " + c);
            cubo.transform.parent = largobject.transform;
            cubo.transform.position = new Vector3(largobject.transform.position.x + z, largobject.transform.position.y, largobject.transform.position.z);
            grilla.Add(cubo);
            z = z + 0.25f;
            c = c + 1;
        }
        while (c < maximo);
        // Reparenting and moving largobject places the finished grid at this object's position,
        // and Rotate then adds a fixed tilt of (16, 220, 13) degrees.
        largobject.transform.parent = gameObject.transform;
        largobject.transform.position = gameObject.transform.position;
        largobject.transform.Rotate(new Vector3(16, 220, 13));

        // Templates are hidden only after cloning; clones take the template's active state at
        // Instantiate time, so every clone starts active.
        altobject.SetActive(false);
        anchobject.SetActive(false);
        cube.SetActive(false);
    }

    public void setCubos(int cantAlto, int cantAncho, int cantLargo)
    {
        int i = 0;
        foreach (var largo in grilla)
        {
            // The first cantLargo layers, the first cantAncho columns in each and the first
            // cantAlto cubes in each column are turned on. For example (2, 3, 4) shows 4 × 3 × 2 =
            // 24 cubes. Cubes under a hidden column keep their own state but are hidden through
            // their parent.
            if (i < cantLargo)
            {
                largo.SetActive(true);
                int j = 0;
                foreach (Transform ancho in largo.transform)
                {
                    if (j < cantAncho)
                    {
                        ancho.gameObject.SetActive(true);
                        int z = 0;
                        foreach (Transform alto in ancho)
                        {
                            if (z < cantAlto)
                            {
                                alto.gameObject.SetActive(true);
                            }
                            else
                            {
                                alto.gameObject.SetActive(false);
                            }
                            z++;
                        }
                    }
                    else
                    {
                        ancho.gameObject.SetActive(false);
                    }
                    j++;
                }
            }
            else
            {
                largo.SetActive(false);
            }
            i++;
        }
    }

    public void updateGrilla()
    {
        // The cast truncates, so a slider value of 3.7 becomes 3.
        numAlto = (int)sliderAlto.value;
        numAncho = (int)sliderAncho.value;
        numLargo = (int)sliderLargo.value;
        setCubos(numAlto, numAncho, numLargo);
        ActualizarTexto();
    }

    public void pintarPrimero()
    {
        bool stop = false;
        Debug.Log(" Primero " + grilla[0].transform);
        // Applies textura to every cube in every column of the first layer; grilla must be
        // non-empty.
        foreach (Transform t in grilla[0].transform)
        {
            Debug.Log("Otra " + t);
            foreach (Transform t2 in t)
            {
                if (stop == true)
                    break;
                else
                {

                    // Sets the main texture on each renderer's material instance.
                    t2.gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex", textura);
                }

            }
        }
    }

    /// <summary>
    /// Sets every object in the list to the same active state.
    /// </summary>
    public void ActivateInList(List<GameObject> list, bool value)
    {
        foreach (GameObject i in list)
        {
            i.SetActive(value);
        }
    }

    // Use this for initialization
    void Start()
    {
        numAlto = 1;
        numLargo = 1;
        numAncho = 1;

        // Requires an object named "Text_Volumen" with a TextMeshProUGUI; it is found before the
        // first text update.
        textoTotalSize = GameObject.Find("Text_Volumen").GetComponent<TextMeshProUGUI>();
        ActualizarTexto();

        crearcubos();
        setCubos(numAlto, numAncho, numLargo);
    }

    public void setSize()
    {

    }

    void Update()
    {

    }

    private void ActualizarTexto()
    {
        string texto = "Volumen: ";
        // Volume is the product of the three counts; 2 × 3 × 4 gives "Volumen: 24" followed by the
        // unit, where <sup> is TextMeshPro rich text that superscripts the 3.
        texto += (numAlto * numAncho * numLargo).ToString();
        texto += " cm<sup>3";
        textoTotalSize.text = texto;
    }
}
