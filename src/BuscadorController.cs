using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Search box over the cards a list hands it in ListaObjetos: buscar keeps shown the cards whose
/// title holds the text, ignoring case and accents, and hides the others; empty text shows all.
/// </summary>
public class BuscadorController : MonoBehaviour
{
    public List<GameObject> ListaObjetos = new List<GameObject>();

    public void buscar(string texto)
    {
        foreach (GameObject recuadro in ListaObjetos)
        {
            var completo = recuadro.GetComponent<RecuadroMASController>();
            var mini = recuadro.GetComponent<RecuadroMASMiniController>();
            string titulo = completo != null ? completo.titulo.text : mini.titulo.text;
            recuadro.SetActive(Simple(titulo).Contains(Simple(texto)));
        }
    }

    static string Simple(string texto)
    {
        string separado = (texto ?? "").Trim().ToLowerInvariant().Normalize(NormalizationForm.FormD);
        return new string(separado.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
    }
}
