/*
 * Links the game to social pages and the store, and on load may offer a one-off Facebook share or
 * invite prompt. Awake shows a prompt only after at least one play. The share page comes first,
 * and the invite page appears only once sharing is done or its prompt was closed. Sharing or
 * inviting sets FacebookShared or FacebookInvited, and closing sets the matching Closed flag;
 * either flag stops that page from appearing again. Each link button opens its URL and logs a
 * named screen to analytics.
 */
using UnityEngine;
using Facebook.Unity;
/// <summary>
/// Social subscription script omogućava posjećivanje fb,yt,ig stranica
/// </summary>
public class SocialSubscription : MonoBehaviour
{
    public string moreGamesLink = "market://search?q=pub:ExampleStudio";
    public string facebookPageLink = "https://www.facebook.com/examplestudio";

    public string facebookPageIDLink = "fb://page/YOUR_FACEBOOK_PAGE_ID";
    public string youTubeLink = "https://www.youtube.com/channel/YOUR_YOUTUBE_CHANNEL_ID";
    public string instagramLink = "https://www.instagram.com/examplestudio";
    public string appStoreLink = "https://play.google.com/store/apps/details?id=com.examplegames.racingintruck";
    public GameObject fbDialog;
    public GameObject fbShareDialog;
    public GameObject fbInviteDialog;
    int playCounter;
    int shareDialogClosed;
    int inviteDialogClosed;

    void Awake() {
        playCounter = PlayerPrefs.GetInt("PlayCounter");
        shareDialogClosed = PlayerPrefs.GetInt("ShareDialogClosed");
        inviteDialogClosed = PlayerPrefs.GetInt("InviteDialogClosed");
        if (playCounter > 0)
        {
            // The else-if means a single load never shows both pages together.
            if (PlayerPrefs.GetInt("FacebookShared") == 0 && shareDialogClosed == 0)
            {
                fbDialog.gameObject.SetActive(true);
                fbShareDialog.gameObject.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("FacebookInvited") == 0 && inviteDialogClosed == 0)
            {
                fbDialog.gameObject.SetActive(true);
                fbInviteDialog.gameObject.SetActive(true);
            }
        }
    }
	/// <summary>
	/// poziva se kad korisnik klikne na fb dugme u social panelu
	/// koristi se facebook page id zbog što urineg dijela na androidu facebook app
	/// </summary>
	public void goToFacebookPage() {
        // Opens the page-ID link, not facebookPageLink.
        Application.OpenURL(facebookPageIDLink);
        GoogleAnalyticsV4.instance.LogScreen("FacebookButton");
    }

    /// <summary>
    /// The share flag is set inside ShareToFacebook before the share call, and closing also sets
    /// ShareDialogClosed. So the prompt stays hidden whatever the share's outcome; the invite
    /// button works the same way.
    /// </summary>
    public void shareToFacebookDialog() {
        ShareToFacebook();
        closeFbShareDialog();
    }
    public void inviteToFacebookDialog() {
        InviteToFacebook();
        closeFbInviteDialog();
    }
    public void closeFbShareDialog() {
        PlayerPrefs.SetInt("ShareDialogClosed", 1);
        fbDialog.gameObject.SetActive(false);
        fbShareDialog.gameObject.SetActive(false);
    }
    public void closeFbInviteDialog()
    {
        PlayerPrefs.SetInt("InviteDialogClosed", 1);
        fbDialog.gameObject.SetActive(false);
        fbInviteDialog.gameObject.SetActive(false);
    }
	/// <summary>
	/// isto kao i fb samo za yt
	/// </summary>
	public void goToYouTube() {
        Application.OpenURL(youTubeLink);
        GoogleAnalyticsV4.instance.LogScreen("YouTubeButton");
    }
	/// <summary>
	/// poziva se kad se klikne na IG ikonu u social panelu
	/// </summary>
	public void goToInstagram()
    {
        Application.OpenURL(instagramLink);
        GoogleAnalyticsV4.instance.LogScreen("InstagramButton");
    }
    public void goMoreGames() {
        Application.OpenURL(moreGamesLink);
        GoogleAnalyticsV4.instance.LogScreen("MoreGamesButton");
    }
    public void InviteToFacebook()
    {
        PlayerPrefs.SetInt("FacebookInvited",1);
        // Sends an app request carrying only a message. The callback only logs the raw result, and
        // FacebookInvited is already set whatever that result reports.
        FB.AppRequest(

            "Try this great game!",
            null,
            null,
            null,
            null,
            null,
            null,
            delegate (IAppRequestResult result) {
                Debug.Log(result.RawResult);
            }
            );
        GoogleAnalyticsV4.instance.LogScreen("FacebookInvite");
    }
    public void ShareToFacebook() {
        PlayerPrefs.SetInt("FacebookShared", 1);
       // Shares the store link with an empty title and description.
       FB.ShareLink(new System.Uri(appStoreLink),string.Empty,string.Empty);
        GoogleAnalyticsV4.instance.LogScreen("FacebookShare");
    }
}
