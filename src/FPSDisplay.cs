/*
 * Shows frame time and frames per second in green at the top left, smoothing the frame time so the
 * numbers do not jitter.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    private float deltaTime = 0.0f;
    private void Start(){
		Application.targetFrameRate = 60;
	}
    void Update()
    {
        // Moves 10% of the way toward the latest frame time: from 0.020, a 0.030 frame makes it
        // 0.021.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // The label height is 2% of the screen height, using integer division, so 1080 gives 21.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = new Color(0.0f, 1.0f, 0.0f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
