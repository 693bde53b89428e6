using UnityEngine;

/// <summary>
/// On Fade: a black sprite over the scene that fades in (direction 1) or out (direction -1).
/// </summary>
public class FadeEffect : MonoBehaviour
{
    public float fadeTime = 0.5f;
    public float alpha = 1f;
    private int _direction = -1;

    void Update()
    {
        alpha = Mathf.Clamp01(alpha + _direction * Time.deltaTime / fadeTime);
        GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, alpha);
    }

    /// <summary>
    /// Returns the fade's length in seconds.
    /// </summary>
    public float BeginFade(int direction)
    {
        _direction = direction;
        return fadeTime;
    }
}
