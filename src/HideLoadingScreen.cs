/*
 * On its first Update, finds the object tagged "loadingScreen" and deactivates its first child,
 * then does nothing further.
 */
using UnityEngine;

public class HideLoadingScreen : MonoBehaviour
{
    private bool _firstRun = true;
    
    private void Update()
    {
        if (_firstRun)
        {
            GameObject.FindGameObjectWithTag("loadingScreen").transform.GetChild(0).gameObject.SetActive(false);
            _firstRun = false;
        }
    }
}
