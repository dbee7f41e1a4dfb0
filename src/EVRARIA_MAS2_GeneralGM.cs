using UnityEngine;

/// <summary>
/// Survives scene loads so the level chosen in the activity menu is still known in later scenes.
/// </summary>
public class EVRARIA_MAS2_GeneralGM : MonoBehaviour
{
    public int I_LevelSelected; //Aqui se sabe que nivel se selecciona en el menu de actividades
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
