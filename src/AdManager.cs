/*
 * Keeps one ad controller alive across scenes that loads, shows and reloads an interstitial and a
 * rewarded video through the Google Mobile Ads SDK. SDK callbacks only set boolean flags, and
 * Update reads those flags each frame and clears each one as it acts. In scene 1 the flags go to
 * RewardAdManager, and in scenes 2 to 6 they go to InGameCanvasManager. Start requests the
 * interstitial, and the first interstitial result, loaded or failed, triggers the first rewarded
 * request. Scene loads retry failed requests, and each request and outcome is logged to
 * GoogleAnalyticsV4.
 */
using UnityEngine;
using System.Collections;

using GoogleMobileAds.Api;


public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Singleton reference: the first instance to reach Awake is kept, and any later copy destroys
    /// itself.
    /// </summary>
    public static AdManager instance = null;

    private InterstitialAd amInterstitial;

    private RewardBasedVideoAd rewardBasedVideo;


    /// <summary>
    /// Set after the first interstitial result, so the rewarded video is requested from the
    /// interstitial handlers only once.
    /// </summary>
    private bool firstLoad = false;

    /// <summary>
    /// Set by a failed interstitial load and read by ExtraRequestInterstitial, which rebuilds the
    /// ad on the next gameplay scene load.
    /// </summary>
    private bool interstitialFailed = false;

    /// <summary>
    /// Raised when an interstitial closes, when one is asked for but not loaded, or when the
    /// connectivity check fails; Update turns it into a level load or restart.
    /// </summary>
    private bool restartGame = false;

    /// <summary>
    /// Both failure flags are set together on a failed video load: this one is consumed by Update
    /// to show the no-ad dialog, and rewardFailed is consumed by ExtraRequestReward to retry.
    /// </summary>
    public bool rewardFailedForButton = false;

    public bool rewardFailed = false;

    public bool rewardLoaded = false;

    public bool rewardLoading = false;

    public bool giveReward = false;
    int sceneIndex = 0;


    /// <summary>
    /// Read from PlayerPrefs only in Awake, so it is 0 when the key was never saved and later
    /// changes apply only after a restart.
    /// </summary>
    int consent;

    public string connectionLink = "https://connectivity.example/pubgames/and/checkconnection.txt";


    void Awake()
    {

        // Returning before subscribing matters because RewardBasedVideoAd.Instance is shared, so a
        // second subscription would run every handler twice.
        if (instance)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);

        rewardBasedVideo = RewardBasedVideoAd.Instance;


        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;


        consent = PlayerPrefs.GetInt("Consent");


    }

    void Start()
    {
        RequestInterstitial();

    }

    /// <summary>
    /// Example: on entering scene 1 with a video already loaded, rewardLoaded is set so the new
    /// scene's RewardAdManager gets loadedAd on the next Update. Only scenes 2 to 5 also retry the
    /// interstitial here.
    /// </summary>
    void OnLevelWasLoaded()
    {

         sceneIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

        if (sceneIndex == 1)
        {
            if (rewardBasedVideo.IsLoaded())
            {
                rewardLoaded = true;
            }
            ExtraRequestReward();


        }
        else if (sceneIndex == 2 || sceneIndex == 3 || sceneIndex == 4 || sceneIndex == 5)
        {
            ExtraRequestInterstitial();
            ExtraRequestReward();

        }


    }

    /// <summary>
    /// In gameplay scenes the loading, loaded and button-failure flags are cleared without any UI
    /// call, so a video closed in scene 3 does not show a loading state later in scene 1.
    /// </summary>
    void Update()
    {
        if (sceneIndex == 1)
        {

            if (giveReward)
            {
                giveReward = false;
                RewardAdManager.instance.giveReward();
            }

            if (rewardFailedForButton)
            {
                rewardFailedForButton = false;
                RewardAdManager.instance.showNoAdDialog();
            }

            if (rewardLoading)
            {
                rewardLoading = false;
                RewardAdManager.instance.loadingAd();
            }

            if (rewardLoaded)
            {
                rewardLoaded = false;
                RewardAdManager.instance.loadedAd();
            }



            if (restartGame)
            {
                restartGame = false;
                LevelLoader.instance.ActivateLevelLoad();
            }


        }


        else if (sceneIndex == 2 || sceneIndex == 3 || sceneIndex == 4 || sceneIndex == 5 || sceneIndex == 6)
        {

            if (giveReward)
            {
                giveReward = false;
                InGameCanvasManager.instance.respawnGame();
            }

            if (rewardFailedForButton)
            {
                rewardFailedForButton = false;
            }

            if (rewardLoading)
            {
                rewardLoading = false;
            }

            if (rewardLoaded)
            {
                rewardLoaded = false;
            }


            if (restartGame)
            {
                restartGame = false;
                InGameCanvasManager.instance.restartLevel();
            }


        }



    }

    public void RequestInterstitial()
    {
        Debug.Log("INTERSTITIAL Request");


        // A new ad object is built on each call, so callers first unsubscribe and destroy the
        // previous one (HandleAdClosed, ExtraRequestInterstitial) to keep old handlers from
        // firing.
        amInterstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");


        amInterstitial.OnAdLoaded += HandleAdLoaded;
        amInterstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
        amInterstitial.OnAdClosed += HandleAdClosed;


        // A consent value of 1 adds the npa=1 extra, which asks AdMob for non-personalized ads.
        // Any other value sends a plain request.
        if (consent == 1)
        {
            AdRequest request = new AdRequest.Builder()
                .AddExtra("npa", "1")
                .Build();
            amInterstitial.LoadAd(request);
        }
        else
        {
            AdRequest request = new AdRequest.Builder().Build();
            amInterstitial.LoadAd(request);
        }
        GoogleAnalyticsV4.instance.LogScreen("InterstitialRequested");

    }

    public void RequestRewardBasedVideo()
    {

        Debug.Log("REWARD REQUESTED");
        // Skips the request while a video is ready, so a loaded video is not replaced.
        if (!rewardBasedVideo.IsLoaded())
        {

            string adId = "YOUR_REWARDED_AD_UNIT_ID";


            if (consent == 1)
            {
                AdRequest request = new AdRequest.Builder()
                  .AddExtra("npa", "1")
                  .Build();

                rewardBasedVideo.LoadAd(request, adId);
            }
            else
            {
                AdRequest request = new AdRequest.Builder().Build();


                rewardBasedVideo.LoadAd(request, adId);
            }
            GoogleAnalyticsV4.instance.LogScreen("RewardRequested");

        }
    }



    private void HandleAdLoaded(object sender, System.EventArgs e)
    {
        interstitialFailed = false;
        // A failed first result also starts the rewarded request, so the video is not left waiting
        // on a successful interstitial.
        if (!firstLoad)
        {
            RequestRewardBasedVideo();
            firstLoad = true;
        }
        GoogleAnalyticsV4.instance.LogScreen("InterstitialLoaded");
    }

    private void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        interstitialFailed = true;
        if (!firstLoad)
        {
            RequestRewardBasedVideo();
            firstLoad = true;
        }
        GoogleAnalyticsV4.instance.LogScreen("InterstitialFailed");
        // The IF and RF prefixes tell interstitial failures from rewarded failures in the
        // exception log.
        string errorString = "IF:" + e.Message;
        GoogleAnalyticsV4.instance.LogException(errorString, false);


    }

    /// <summary>
    /// Destroys the shown ad, flags the game to continue through Update, then preloads the next
    /// interstitial.
    /// </summary>
    private void HandleAdClosed(object sender, System.EventArgs e)
    {

        amInterstitial.OnAdLoaded -= HandleAdLoaded;
        amInterstitial.OnAdFailedToLoad -= HandleAdFailedToLoad;
        amInterstitial.OnAdClosed -= HandleAdClosed;
        amInterstitial.Destroy();
        restartGame = true;
        RequestInterstitial();
        GoogleAnalyticsV4.instance.LogScreen("InterstitialClosed");
    }

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        rewardLoaded = true;
        rewardFailedForButton = false;
        rewardFailed = false;
        GoogleAnalyticsV4.instance.LogScreen("RewardLoaded");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        rewardFailedForButton = true;
        rewardFailed = true;
        rewardLoaded = false;
        GoogleAnalyticsV4.instance.LogScreen("RewardFailed");
        string errorString = "RF:" + args.Message;
        GoogleAnalyticsV4.instance.LogException(errorString, false);
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        // Lets scene 1 show a loading state while the next video is requested.
        rewardLoading = true;
        RequestRewardBasedVideo();
        GoogleAnalyticsV4.instance.LogScreen("RewardClosed");

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // The reward type and amount are not used; every reward grants the same action.
        giveReward = true;
        GoogleAnalyticsV4.instance.LogScreen("RewardRewarded");
    }



    /// <summary>
    /// When no interstitial is loaded, restartGame is set at once, so the game moves on without an
    /// ad.
    /// </summary>
    public void ShowInterstitialAd()
    {
        if (amInterstitial.IsLoaded())
        {

            amInterstitial.Show();
            GoogleAnalyticsV4.instance.LogScreen("InterstitialShown");
            // A failed connectivity request also sets restartGame, without depending on
            // HandleAdClosed.
            StartCoroutine(Check());
        }
        else
        {


            restartGame = true;


        }

    }

    public void ShowRewardAd()
    {

        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            GoogleAnalyticsV4.instance.LogScreen("RewardShown");
        }
    }

    /// <summary>
    /// Asks the SDK directly instead of reading rewardLoaded, which Update clears.
    /// </summary>
    public bool IsRewardLoaded()
    {
        if (rewardBasedVideo.IsLoaded())
        {

            return true;
        }

        return false;
    }


    public void ExtraRequestInterstitial()
    {


        // Only a failed interstitial is rebuilt here; a loaded one is kept for ShowInterstitialAd.
        if (interstitialFailed)
        {
            interstitialFailed = false;
            amInterstitial.OnAdLoaded -= HandleAdLoaded;
            amInterstitial.OnAdFailedToLoad -= HandleAdFailedToLoad;
            amInterstitial.OnAdClosed -= HandleAdClosed;
            amInterstitial.Destroy();
            RequestInterstitial();

        }


    }

    public void ExtraRequestReward()
    {


        if (rewardFailed)
        {
            rewardFailed = false;
            RequestRewardBasedVideo();

        }

    }


    IEnumerator Check()
    {

        WWW podatak = new WWW(connectionLink);
        yield return podatak;
        // A non-empty error after the download completes counts as having no connection.
        if (!string.IsNullOrEmpty(podatak.error))
        {

            restartGame = true;

            GoogleAnalyticsV4.instance.LogScreen("InterstitialNoConnection");
        }
    }



}
