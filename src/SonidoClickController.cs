/*
 * Plays this object's AudioSource on demand, stopping it first so each call restarts the sound
 * from the beginning.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SonidoClickController : MonoBehaviour
{
    private AudioSource audioSourceGameobject;

    private void Start()
    {
        audioSourceGameobject = GetComponent<AudioSource>();
    }

    public void PlaySonidoActual()
    {
        audioSourceGameobject.Stop();
        audioSourceGameobject.Play();
    }
}
