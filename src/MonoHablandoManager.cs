using UnityEngine;

/// <summary>
/// Plays clips on the AudioSource found on the same object in Awake.
/// </summary>
public class MonoHablandoManager : MonoBehaviour
{
    AudioSource auSource;

    [SerializeField] AudioClip[] clipsParaUsar;

    private void Awake()
    {
        auSource = GetComponent<AudioSource>();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Assigning the clip before Play replaces any clip that is already sounding.
    /// </summary>
    void PlayClipAudio(AudioClip clipToPlay)
    {
        auSource.clip = clipToPlay;
        auSource.Play();
    }
    public void PlayClipAudipUno()
    {
        PlayClipAudio(clipsParaUsar[0]);
    }
}
