using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Axis filter over the cards a list hands it in ListaObjetos: UpdateEjes shows only the cards of
/// the chosen axis (ejeSeleccionado, a raw ejecurricular value), or every card when none is chosen.
/// </summary>
public class EjesCurricularesController : MonoBehaviour
{
    public List<GameObject> ListaObjetos = new List<GameObject>();
    public string ejeSeleccionado = "";

    public void seleccionarEje(string eje)
    {
        ejeSeleccionado = eje;
        UpdateEjes();
    }

    public void UpdateEjes()
    {
        foreach (GameObject recuadro in ListaObjetos)
        {
            var completo = recuadro.GetComponent<RecuadroMASController>();
            string eje = completo != null ? completo.ejecurricular : recuadro.GetComponent<RecuadroMASMiniController>().ejecurricular;
            recuadro.SetActive(ejeSeleccionado == "" || eje == ejeSeleccionado);
        }
    }
}
