using System;

/// <summary>
/// One document of an activity. Field names are the JSON keys.
/// </summary>
[Serializable]
public class BotonPDF
{
    public string url;
    public string nombrecorto;
    public string nombre;
}
