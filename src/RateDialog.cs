/*
 * Decides on load whether to show a rating prompt from integer flags kept in PlayerPrefs, and
 * handles the prompt's buttons. Awake shows it only when it has not been shown, has not been
 * hidden for good and PlayCounter is at least 1, picking the yes/no page or the main page from the
 * odabranYes flag. Rate, Never and No set RateDialogHide so Awake skips it afterwards, Later only
 * closes it, and Yes switches to the main page and records odabranYes.
 */
using UnityEngine;

public class RateDialog : MonoBehaviour
{
    public GameObject rateDialog;
    public GameObject yesNoDialog;
    public GameObject mainDialog;
    private int showRateDialog;
    private int hideRateDialog;
    private int playCounter;
    private int odabraniYes;
    public string urlString = "market://details?id=com.examplestudio.truckhero3d";


    private void Awake()
    {
        // A missing key reads as 0, so a fresh install counts as never shown, never hidden and no
        // plays yet.
        showRateDialog = PlayerPrefs.GetInt("RateDialog");
        hideRateDialog = PlayerPrefs.GetInt("RateDialogHide");
        playCounter = PlayerPrefs.GetInt("PlayCounter");
        odabraniYes = PlayerPrefs.GetInt("odabranYes");
        if (showRateDialog == 0 && hideRateDialog == 0 && playCounter >= 1)
        {
            rateDialog.gameObject.SetActive(true);
            if (odabraniYes == 0)
            {
                yesNoDialog.gameObject.SetActive(true);
                mainDialog.gameObject.SetActive(false);
            }
            else
            {
                yesNoDialog.gameObject.SetActive(false);
                mainDialog.gameObject.SetActive(true);
            }
            // Setting RateDialog to 1 here means Awake shows the prompt at most once, even if the
            // user only picks Later.
            PlayerPrefs.SetInt("RateDialog", 1);
        }
    }

    public void RateButton()
    {
        Application.OpenURL(urlString);
        PlayerPrefs.SetInt("RateDialogHide", 1);
        rateDialog.gameObject.SetActive(false);
        GoogleAnalyticsV4.instance.LogScreen("RateRateButton");

    }
    public void NeverButton()
    {
        PlayerPrefs.SetInt("RateDialogHide", 1);
        rateDialog.gameObject.SetActive(false);
        GoogleAnalyticsV4.instance.LogScreen("RateNeverButton");
    }
    public void LaterButton()
    {
        rateDialog.gameObject.SetActive(false);
        GoogleAnalyticsV4.instance.LogScreen("RateLaterButton");
    }
    public void NoButton()
    {
        PlayerPrefs.SetInt("RateDialogHide", 1);
        rateDialog.gameObject.SetActive(false);
        GoogleAnalyticsV4.instance.LogScreen("RateNoButton");
    }
    public void YesButton()
    {
        yesNoDialog.gameObject.SetActive(false);
        mainDialog.gameObject.SetActive(true);
        PlayerPrefs.SetInt("odabranYes",1);
        GoogleAnalyticsV4.instance.LogScreen("RateYesButton");
    }
}
