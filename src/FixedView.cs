/*
 * Enlarges an orthographic camera's view on screens narrower than 16:9, so the horizontal extent
 * of a 16:9 view stays visible.
 */
using UnityEngine;

public class FixedView : MonoBehaviour
{
    private const float TargetAspect = 16.0f / 9.0f;
    private void Start()
    {
        float windowaspect = (float)Screen.width / Screen.height;

        float scaleheight = windowaspect / TargetAspect;
        Camera camera = GetComponent<Camera>();
        // A 4:3 screen gives 0.75, so the size grows by a third; ratios of 0.95 or more leave the
        // size unchanged.
        if (scaleheight < 0.95f)
        {
            camera.orthographicSize = camera.orthographicSize / scaleheight;
        }
    }
}
