/*
 * Logs one fixed screen name to Google Analytics when the object wakes.
 */
using UnityEngine;

public class Analytics : MonoBehaviour {

    private string levelName;
    public GoogleAnalyticsV4 googleAnalytics;
    private int levelNumber;
    private string levelNumberString;

    // Use this for initialization
    void Awake () {
        levelName = "15062016";
        googleAnalytics.LogScreen(levelName);
	}
	
	
}
