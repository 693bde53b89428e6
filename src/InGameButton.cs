/*
 * Clicking it has PauseBtn's PauseManager change the scene to Book.
 */
using UnityEngine;

public class InGameButton : MonoBehaviour
{
    void OnMouseDown()
    {
        GameObject.Find("PauseBtn").GetComponent<PauseManager>().ChangeScene("Book");
    }    
}
