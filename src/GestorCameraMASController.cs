using UnityEngine;

/// <summary>
/// On the launcher's Main Camera. Once an activity's scene is in, SetCamera fits the activity's
/// cameras to this one: each takes its full and reduced rects from this camera again and shows the
/// one it has chosen.
/// </summary>
public class GestorCameraMASController : MonoBehaviour
{
    public void SetCamera()
    {
        foreach (MASCameraController camara in FindObjectsOfType<MASCameraController>())
        {
            camara.Awake();
            if (camara.localCamera)
            {
                camara.checkScreen();
            }
        }
    }
}
