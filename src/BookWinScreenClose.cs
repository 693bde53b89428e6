/*
 * Clicking this object hides its parent and logs an analytics event.
 */
using Firebase.Analytics;
using UnityEngine;

public class BookWinScreenClose : MonoBehaviour {
    void OnMouseDown() {
        this.transform.parent.gameObject.SetActive(false);
        FirebaseAnalytics.LogEvent("Close_New_Recipies_Win_Screen");
    }
}
