/*
 * Animates a floating text popup. The lowercase start is not a Unity message, so something must
 * call it to begin. It records the colors and scale and then runs ScaleUp. ScaleUp grows and lifts
 * the text until its x scale reaches 2, then drifts it upward for two seconds while FadeOut clears
 * its alpha, and finally destroys the object.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class TextMeshController : MonoBehaviour
{
    internal Vector3 startingSize;
    public string myText;

    Color32 _faceColor;
    Color32 _outlineColor;

    public void start()
    {
        _faceColor = GetComponent<TextMeshPro>().color;
        _outlineColor = GetComponent<TextMeshPro>().outlineColor;

        startingSize = transform.localScale;
        StartCoroutine(ScaleUp());
    }

    IEnumerator ScaleUp()
    {
        GetComponent<TextMeshPro>().text = myText;

        //Scale
        while(transform.localScale.x < 2f)
        {
            // Only x and y grow; from a scale of 1 this takes 23 frames (1 + 23 × 0.045 = 2.035).
            transform.localScale = new Vector3(transform.localScale.x + 0.045f, transform.localScale.y + 0.045f, transform.localScale.z);
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.025f, transform.position.z);
            yield return 0;
        }

        //Move + fade
        float timeTillFade = 2f;

        // FadeOut runs alongside the drift loop below on the same object.
        StartCoroutine(FadeOut());

        while (timeTillFade > 0)
        {
            timeTillFade -= Time.deltaTime;
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.01f, transform.position.z);

            if(timeTillFade <= 0)
            {
                // Destroy takes effect at frame end; this coroutine yields once more and then ends
                // with the object.
                Destroy(gameObject);
            }

            yield return 0;
        }
    }

    IEnumerator FadeOut()
    {
        byte alpha = 255;

        while(alpha > 0)
        {
            // Steps of 3 from 255 reach exactly 0 after 85 frames, so the byte never wraps.
            alpha -= 3;
            _faceColor.a = alpha;
            _outlineColor.a = alpha;
            GetComponent<TextMeshPro>().faceColor = _faceColor;
            GetComponent<TextMeshPro>().outlineColor = _outlineColor;
            yield return 0;
        }
    }
}
