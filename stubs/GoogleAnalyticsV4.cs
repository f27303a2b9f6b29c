// Stand-in for the Google Analytics v4 plug-in: a behaviour kept across scenes that prints each hit
// instead of sending it. Only what the game's scripts call.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static GoogleAnalyticsV4 instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LogScreen(string title) => Debug.Log("GA: screen " + title);

    public void LogException(string exceptionDescription, bool isFatal) => Debug.Log("GA: exception " + exceptionDescription + (isFatal ? " (fatal)" : string.Empty));
}
