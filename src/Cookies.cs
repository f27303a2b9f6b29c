/*
 * Shows the cookie notice until Agree stores Cookies = 1; from then on Awake hides it on every
 * load, and CookieMoreInfo opens the policy page.
 */
using UnityEngine;

public class Cookies : MonoBehaviour {

    public GameObject cookies;

    private void Awake()
    {
            if (PlayerPrefs.GetInt("Cookies") == 1)
            {
                cookies.gameObject.SetActive(false);
            }
    }

    public void Agree()
    {
        PlayerPrefs.SetInt("Cookies", 1);
        cookies.gameObject.SetActive(false);
    }

    public void CookieMoreInfo()
    {
        Application.OpenURL("http://tellario.com/policy.html");
    }

}
