/*
 * Loads a level in two steps. LevelSceneName stores the scene index, shows a canvas whose image
 * fades from 0.6 to full alpha over 0.4 seconds, and requests an interstitial ad.
 * ActivateLevelLoad then waits the same 0.4 seconds and passes the stored index to
 * LoadingScreenManager.LoadScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour
{    

    public static LevelLoader instance;

    public GameObject levelSelectionButtons;

    private int sceneID2;

     public Canvas canvas;
     public Image image;

    private void Awake()
    {
        instance = this;
    }
    
     public void LevelSceneName (int sceneID)
     {
        sceneID2 = sceneID;
        canvas.gameObject.SetActive(true);

        image.canvasRenderer.SetAlpha(0.6f);
        image.CrossFadeAlpha(1f, 0.4f, true);

        AdManager.instance.ShowInterstitialAd();
    }

    public void LevelID (int oznakaLevel)
    {
        PlayerPrefs.SetInt("LevelID", oznakaLevel);
    }

    public void Exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Uses the index from the last LevelSceneName call, which is 0 if LevelSceneName has not been
    /// called.
    /// </summary>
    public void ActivateLevelLoad()
    {
        StartCoroutine(FadeOut(sceneID2));
    }

    IEnumerator FadeOut(int sceneID2)
    {
        yield return new WaitForSeconds(0.4f);

        LoadingScreenManager.LoadScene(sceneID2);
    }
}
