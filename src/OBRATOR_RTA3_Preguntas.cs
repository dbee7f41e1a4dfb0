using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class OBRATOR_RTA3_Preguntas : ScriptableObject//Aqui voy a guardar las distintas preguntas que el jugador puede llegar a resolver
{
    public List<OBRATOR_RTA3_Fracciones> F_Fracciones;
    [Space]
    public List<int> I_Graduaciones;//Posible graduaciones 
    [Space]
    public List<int> I_GradCorr;//Graduacion Correcta
    [Space]
    public bool B_ExcepctionGrad = false;//excepcion para las grad con 2 posibilidades
    [Space]
    public List<OBRATOR_RTA3_PosCorr> I_PosCorr;//Orden de las fracciones en segun la graduacion 

}
[System.Serializable]
public class OBRATOR_RTA3_Fracciones
{
    public int Num;
    public int Den;
}
[System.Serializable]
public class OBRATOR_RTA3_PosCorr
{
    /// <summary>
    /// Holds one value per slot on the scale, and it must have the same length as the player's list
    /// for the given scale (3*scale+1) to ever match.
    /// </summary>
    public List<int> I_OrdenCorr;
}
