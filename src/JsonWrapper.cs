/*
 * Root of the local and online activity JSON files, read and written whole with JsonUtility,
 * including the MAS list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class JsonWrapper
{  
  public string jsonVersion;
  public int gestoractual;
  public string jsonFecha;
  public bool primeruso;
  public string urljson;
  public List<string> funados = new List<string>();
  public List<MAS> MAS = new List<MAS>();
}
