/*
 * One activity entry as JsonUtility reads it: codigo names its folder, bundle and icon files,
 * scene names the scene to open, and extras only counts the extra bundles, which are loaded by
 * position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MAS
{
    public string codigo;
    public string nombre;
    public bool animacion;
    public string contenido;
    public string descripcioncorta;
    public string descripcionlarga;
    public string tipo;
    public int version;
    public int gestorversion;
    public string fecha;
    public string curso;
    public string ejecurricular;
    public string nivel;
    public Bundle bundle;
    public string[] resources;
    public string[] extras;
    public string icono;
    public string[] capturas;
    public string[] scripts;
    public string scene;
    public List<BotonPDF> documentos = new List<BotonPDF>();
}
