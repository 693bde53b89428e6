using UnityEngine;

/// <summary>Rotates a gameobject to make it more alive.</summary>
public class CFX_AutoRotate : MonoBehaviour
{
    /// <summary>How many degrees to rotate around the axis per second.</summary>
    public Vector3 rotation;
    /// <summary>Local or world space axis.</summary>
	public Space space = Space.Self;
	
	void Update ()
    {
		// Scaling by deltaTime makes the rotation degrees per second at any frame rate.
		transform.Rotate(rotation * Time.deltaTime, space);
	}
}
