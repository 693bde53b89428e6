/*
 * Clicking it opens the Book scene through PauseManager's end-game scene change and logs a
 * Firebase Analytics event.
 */
using UnityEngine;
using Firebase.Analytics;

public class WinScreenOpenBook : MonoBehaviour
{
    void OnMouseDown()
    {
        GameObject.Find("PauseBtn").GetComponent<PauseManager>().ChangeSceneEndGame("Book");
        FirebaseAnalytics.LogEvent("Enter_To_Book_From_Career_Mode");
    }    
}
