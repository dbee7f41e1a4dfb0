using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Carries the chosen level across scene loads; the level scene finds it by the "GM/General" tag.
/// </summary>
public class RTA_MEDIA2_GeneralGM : MonoBehaviour
{
    public int I_LevelSelected;

    // Start is called before the first frame update
    void Start()
    {
        // Stays alive across scene loads until BackToMenu destroys it.
        DontDestroyOnLoad(this.gameObject);
    }
}
