/*
 * Clicking this object unpauses through the PauseManager on its grandparent's first child.
 */
using UnityEngine;

public class PauseClickOutside : MonoBehaviour
{
    private void OnMouseDown()
    {
        transform.parent.parent.GetChild(0).GetComponent < PauseManager > ().UnPause();
    }
}
