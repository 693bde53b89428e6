// Stand-in for Firebase Analytics (not the Firebase SDK): nothing is sent; each event is written
// to the log.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) => Debug.Log("analytics event: " + name);
    }
}
