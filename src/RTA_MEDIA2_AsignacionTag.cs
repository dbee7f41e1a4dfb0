/*
 * Sets this object's tag to Tag in Awake, in Start, or, when both flags are false, after doInTime
 * seconds through asignTag; with both flags set it is assigned twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RTA_MEDIA2_AsignacionTag : MonoBehaviour
{
    public bool doInAwake = true;
    public bool doInStart;
    public float doInTime;
    public string Tag;
    private void Awake()
    {
        if (doInAwake)
        {
            gameObject.tag = Tag;
        }
    }
    private void Start()
    {
        if (doInStart)
        {
            gameObject.tag = Tag;
        }
        if (!doInAwake && !doInStart)
        {
            StartCoroutine(asignTag(doInTime));
        }
    }

   public IEnumerator asignTag(float time)
    {
        yield return new WaitForSeconds(time);
        gameObject.tag = Tag;
    }

}
