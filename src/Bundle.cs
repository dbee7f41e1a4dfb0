using System;

/// <summary>
/// An activity's bundle URL per platform. Field names are the JSON keys.
/// </summary>
[Serializable]
public class Bundle
{
    public string windows;
    public string macosx;
    public string linux;
}
