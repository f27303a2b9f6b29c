/*
 * Counts down from the Timer preference, given in whole seconds, and shows the time as mm:ss. When
 * it reaches zero it calls CrashMenu and LogScreen("Timeout") once. addMoreTime restarts the
 * countdown at 31 seconds and re-arms that one-shot.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    public static Timer instance;
    public Text text;
    private float timer;
    private string timerFormatted = string.Empty;
    private int showCounter;
    private bool logAnalyticsOnce;

    private void Awake()
    {
        instance = this;

        timer = PlayerPrefs.GetInt("Timer");

        TimeSpan duration = TimeSpan.FromSeconds(timer);
        timerFormatted = string.Format("{0:D2}:{1:D2}", duration.Minutes, duration.Seconds);
        text.text = timerFormatted;
    }

    void Update()
    {

        // The label is redrawn every 21st frame, when the counter passes 20 and is reset to 0; at
        // zero it stays capped at 25, so the timeout branch is checked every frame.
        if (showCounter < 25)
        {
            showCounter++;
        }

        // Clamping keeps the countdown between 0 and 1000 seconds.
        timer = Mathf.Clamp(timer - Time.deltaTime, 0, 1000);
 
        if (showCounter > 20)
        {
            if (timer > 0)
            {
                // Example: 75.8 seconds gives Minutes 1 and Seconds 15, shown as 01:15.
                TimeSpan duration = TimeSpan.FromSeconds(timer);
                timerFormatted = string.Format("{0:D2}:{1:D2}", duration.Minutes, duration.Seconds);

                text.text = timerFormatted;


                showCounter = 0;

            }else if (timer <= 0)
            {
                if (logAnalyticsOnce == false)
                {
                    logAnalyticsOnce = true;

                    InGameCanvasManager.instance.CrashMenu();

                    GoogleAnalyticsV4.instance.LogScreen("Timeout");
                }
            }

        }
    }

    public void addMoreTime()
    {
        timer = 31;
        logAnalyticsOnce = false;
    }
   
    public float getTimeLeft()
    {
        return timer;
    }

}
