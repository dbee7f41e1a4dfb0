using UnityEngine;

public class OBRATOR_RTA2_AsignacionTag : MonoBehaviour
{
    public string Tag;

    /// <summary>
    /// Set in Awake so lookups in other scripts' Start already see it. The tag must be defined in
    /// the project's tag list.
    /// </summary>
    void Awake()
    {
        gameObject.tag = Tag; //Tag que hay dentro del string
    }
}
