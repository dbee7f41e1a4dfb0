using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The balance: its pans (MEDIA_MAS2_Sostenedor, lado "izquierda" and "derecha") weigh their blocks
/// with valueToEvaluate as x; the heavier pan goes down and the beam (linea) turns toward it.
/// </summary>
public class MEDIA_MAS2_Balanza : MonoBehaviour
{
    public List<MEDIA_MAS2_Sostenedor> sostenedores = new List<MEDIA_MAS2_Sostenedor>();
    public GameObject linea;
    public float valueToEvaluate;
    public float valueIzq;
    public float valueDer;
    public float valueIzqOriginal;
    public float valueDerOriginal;
    public bool multiplicado;
    public float inclinacion = 15;
    public float desnivel = 0.5f;
    public float linRot;

    public void createBlockInBalanza(GameObject block, string lado){
        MEDIA_MAS2_Sostenedor sostenedor = sostenedores.Find(s => s.lado == lado);
        block.transform.SetParent(sostenedor.transform);
        sostenedor.addElement(block);
    }

    public void vaciar(){
        foreach (MEDIA_MAS2_Sostenedor s in sostenedores)
        {
            s.Vaciar();
        }
    }

    public void countBloques(){
        foreach (MEDIA_MAS2_Sostenedor s in sostenedores)
        {
            s.cantidadDeBloques = s.espaciosCheck.Count(c => c);
        }
    }

    // Each pan weighs its blocks and hands its value over, the balance stays as it is.
    public void asignar(){
        foreach (MEDIA_MAS2_Sostenedor s in sostenedores)
        {
            s.createEcuationNOequilibrar();
            s.sendToBalanza(s.lado, s.result);
        }
    }

    public void ecuacionEquilibrar(){
        foreach (MEDIA_MAS2_Sostenedor s in sostenedores)
        {
            s.createEcuationNOequilibrar();
        }
        equilibrar();
    }

    // The heavier pan goes down and the other up, level when both weigh the same; the beam turns
    // toward linRot frame by frame.
    public void equilibrar(){
        foreach (MEDIA_MAS2_Sostenedor s in sostenedores)
        {
            s.sendToBalanza(s.lado, s.result);
        }
        float lado = Mathf.Abs(valueIzq - valueDer) < 0.001f ? 0 : Mathf.Sign(valueIzq - valueDer);
        linRot = lado * inclinacion;
        foreach (MEDIA_MAS2_Sostenedor s in sostenedores)
        {
            if (s.lado == "izquierda")
            {
                s.bajar(lado * desnivel);
            }
            else
            {
                s.subir(lado * desnivel);
            }
        }
    }

    public void setOriginalValues(){
        valueIzqOriginal = valueIzq;
        valueDerOriginal = valueDer;
    }

    // Puts the beam at its tilt at once, as a new case starts.
    public void autosetlinRot(){
        linea.transform.rotation = Quaternion.Euler(0, 0, linRot);
    }

    void Update()
    {
        linea.transform.rotation = Quaternion.Lerp(linea.transform.rotation, Quaternion.Euler(0, 0, linRot), Time.deltaTime * 5);
    }
}
