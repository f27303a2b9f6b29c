/*
 * Decides at startup whether the consent dialog must be shown before the four inspector-assigned
 * objects are enabled. Awake resets three dialog preferences and turns a RewardAdWatched value of
 * 2 into 1. A stored consent of 1 or 2 loads at once; otherwise a region query runs. An answer of
 * "true", a failed request or an unparsable body shows the dialog, and agreeButton then stores
 * consent and loads; any other answer stores 2 and loads.
 */
using UnityEngine;
using System;
using System.Collections;

public class Consent : MonoBehaviour {

    public string policyLink = "https://tellario.com/legal/privacypolicy.html";
    
    public string tosLink = "https://tellario.com/legal/tos.html";

    //0 - consent default, not given (show consent until user interacts)
    //1 - Consent given
    //2 - Consent not needed for that region

    private int consent;

    

    private string dateAndTime;

    public string json;
    public string jsonLink = "http://adservice.google.com/getconfig/pubvendors";
    public string isEEA;

    //Consent Dialog components

    public GameObject dialogPanel;

    //Loadables 

    public GameObject gav4;
    public GameObject facebookactivator;
    public GameObject admanager;
    public GameObject mainmenuloader;

    [System.Serializable]
    public class Response
    {
        public string is_request_in_eea_or_unknown;
    }

    void Awake()
    {
        PlayerPrefs.SetInt("ShareDialogClosed", 0);
        PlayerPrefs.SetInt("InviteDialogClosed", 0);
        PlayerPrefs.SetInt("RateDialog", 0);

        if(PlayerPrefs.GetInt("RewardAdWatched") == 2)
        {
            PlayerPrefs.SetInt("RewardAdWatched", 1);
        }

        consent = PlayerPrefs.GetInt("Consent");

       

        // Zero, which is what a missing key reads as, and any other value fall through to the
        // region request.
        if (consent == 1 || consent == 2)
        {
            loadGame();
        }
        else
        {
            StartCoroutine(getJson());
        }

    }


    public void agreeButton()
    {
        // The timestamp uses the device's local time, not UTC.
        dateAndTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        PlayerPrefs.SetString("DateAndTime", dateAndTime);

        PlayerPrefs.SetInt("Consent", 1);

        dialogPanel.gameObject.SetActive(false);

        loadGame();
    }

    public void loadGame()
    {
        gav4.gameObject.SetActive(true);
        facebookactivator.gameObject.SetActive(true); //FB
        admanager.gameObject.SetActive(true); //ADS
        mainmenuloader.gameObject.SetActive(true); //MAINMENU

    }

    public void openPolicy()
    {
        Application.OpenURL(policyLink);
    }

    public void openTOS()
    {
        Application.OpenURL(tosLink);
    }

   
        IEnumerator getJson()
    {
        WWW www = new WWW(jsonLink);
        yield return www;

        if (www.error == null)
        {
            json = www.text;

            Response response;
            try
            {
                response = JsonUtility.FromJson<Response>(json);
            }
            catch (ArgumentException)
            {
                // A body that is not JSON, such as a network's sign-in page, is handled like a
                // failed request.
                dialogPanel.gameObject.SetActive(true);
                yield break;
            }

            isEEA = response.is_request_in_eea_or_unknown;

            // This is an exact, case-sensitive match; a missing key leaves isEEA null, so the
            // dialog is skipped.
            if (isEEA == "true")
            {
                dialogPanel.gameObject.SetActive(true);

            }
            else
            {


                // Storing 2 makes every later launch skip the request.
                PlayerPrefs.SetInt("Consent", 2);

                loadGame();
            }
        }
        else
        {
           
            // No consent value is stored on this path, so the request runs again next launch
            // unless the user agrees.
            dialogPanel.gameObject.SetActive(true);
        }
       
    }



}
