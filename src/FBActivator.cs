/*
 * Starts the Facebook SDK, or reports app activation if it is already running. The game pauses
 * while Facebook hides Unity.
 */
using UnityEngine;

public class FBActivator : MonoBehaviour {


    void Awake()
    {
       

        if (!Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            Facebook.Unity.FB.ActivateApp();
        }
    }
    void InitCallback()
    {
        if (Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.ActivateApp();
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }
    /// <summary>
    /// A timeScale of 0 freezes time-scaled gameplay until Facebook reports the game shown again.
    /// </summary>
    void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
}
