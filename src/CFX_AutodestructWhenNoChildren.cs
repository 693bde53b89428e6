using UnityEngine;

/// <summary>Just destroys the gameobject when it has no children</summary>
public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
    private void Update()
    {
        // Checked every frame, so an object spawned with no children is destroyed on its first
        // Update.
        if (transform.childCount == 0)
            Destroy(gameObject);
    }
}
