/*
 * Fetches webURL once when the object wakes and stores the response body, parsed as an integer, in
 * the AdSelector preference; a failed request stores 2 instead.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class AdSelector : MonoBehaviour
{

    public string webURL;

    public void Awake()
    {
        Debug.Log("ZAHTJEV ZA WEB FILE");
        StartCoroutine(Check());
    }

    IEnumerator Check()
    {
        WWW podatak = new WWW(webURL);
        // Yielding the WWW object suspends the coroutine until the download completes or fails.
        yield return podatak;
        if (podatak.error != null)
        {
            Debug.Log("NEMA KONEKCIJE");
            PlayerPrefs.SetInt("AdSelector", 2);
        }
        else
        {
            Debug.Log(int.Parse(podatak.text));
            PlayerPrefs.SetInt("AdSelector", int.Parse(podatak.text));
        }
    }
}
