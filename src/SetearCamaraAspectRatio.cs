/*
 * At Start, letterboxes or pillarboxes the camera on this object so its viewport keeps a 16:9
 * shape.
 */
using UnityEngine;

public class SetearCamaraAspectRatio : MonoBehaviour
{
    public void Start()
    {
        setRatio();
    }

    public void setRatio()
    {
        float targetaspect = 16.0f / 9.0f;
        float windowaspect = (float)Screen.width / (float)Screen.height;
        float scaleheight = windowaspect / targetaspect;
        Camera camera = GetComponent<Camera>();

        // On a 4:3 screen, scaleheight is 1.333 / 1.778 = 0.75, so the viewport is 75% high with
        // 12.5% bars at top and bottom. Wider screens get side bars instead.
        if (scaleheight < 1.0f)
        {
            Rect rect = camera.rect;

            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;
        }
        else
        {
            float scalewidth = 1.0f / scaleheight;
            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }
    }
}
