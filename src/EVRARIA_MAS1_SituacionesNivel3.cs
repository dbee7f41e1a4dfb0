using UnityEngine;

/// <summary>
/// One situation of level 3, on the object that shows it: the grid the player must build, one colour
/// a square in the grid's order.
/// </summary>
public class EVRARIA_MAS1_SituacionesNivel3 : MonoBehaviour
{
    public EVRARIA_MAS1_CasillaGrilla.ColorCasilla[] respuestaCorrecta;
}
