/*
 * Serializable activity list with the JSON version and date fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MASData
{
    public string jsonVersion;
    public string jsonFecha;
    public List<MAS> MAS = new List<MAS>();
}
