/*
 * Scrolls the main texture vertically, offset growing by 5 per elapsed second.
 */
using UnityEngine;

public class TextureScroller : MonoBehaviour
{
    private float _offset;
    const float Damper = 5.0f;

    void LateUpdate ()
    {
        _offset += Damper * Time.deltaTime;
        GetComponent<MeshRenderer>().material.SetTextureOffset ("_MainTex", new Vector2(0, _offset));
    }
}
