/*
 * Repositions target objects to make up for the screen's aspect ratio differing from a reference
 * ratio, running once each time the update flag is ticked.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;

public class Scaler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public Vector2 screenRatio = new Vector2(16, 9);

    public bool update = false;

    public Rect windowSize;

    public float sizeScale = 0.0f;

    public GameObject[] windowTargets;

    // Update is called once per frame
    void Update()
    {
        if (update)
        {
            update = false;
            RotateAndScale();
            Debug.Log(transform.position);
        }
    }

    public void RotateAndScale()
    {

        float idealRatio = screenRatio.x / screenRatio.y;
        float windowRatio = (float) Screen.width / Screen.height;

        Debug.Log(idealRatio);
        Debug.Log(windowRatio);

        float scaleX = idealRatio / windowRatio;
        float scaleY = windowRatio / idealRatio;

        foreach (GameObject el in windowTargets)
        {
            // Scales each axis around -1: with a 16:9 ideal on a 4:3 screen, scaleX is 1.333 and x
            // 0 becomes 0.333, while z is always forced to 2.
            el.transform.position = new Vector3(scaleX * (el.transform.position.x + 1) - 1,
                scaleY * (el.transform.position.y + 1) - 1, 2f);
        }
    }

}
