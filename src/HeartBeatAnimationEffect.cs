/*
 * Scales the object about its Awake-time scale by 1 + size·sin(time·speed); with the defaults it
 * swings between 0.9 and 1.1 times.
 */
using UnityEngine;

/// <summary>
/// Pulses its object's scale while enabled.
/// </summary>
public class HeartBeatAnimationEffect : MonoBehaviour
{
    public float speed = 6f;
    public float size = 0.1f;
    private Vector3 _startScale;
    private float _time;

    void Awake()
    {
        _startScale = transform.localScale;
    }

    void Update()
    {
        _time += Time.deltaTime;
        transform.localScale = _startScale * (1f + size * Mathf.Sin(_time * speed));
    }
}
