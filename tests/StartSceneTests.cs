/*
 * Exercises the start scene through the Play base. Each test launches with a JSON object of stored
 * prefs and served or refused server answers, may click UI controls, and then checks logged
 * output, stored prefs and the loaded scene index.
 */
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class StartSceneTests : Play
{
    [Fact]
    public void ConsentDialogAgreedStoresConsentAndLoadsTheGame()
    {
        Start("{}", Serve("{\"is_request_in_eea_or_unknown\":\"true\"}"));
        Assert.True(Active("Consent.dialogPanel"));
        Do("click Consent.openPolicy", "click Consent.openTOS", "click Consent.agreeButton");

        Assert.Contains("OpenURL https://tellario.com/legal/privacypolicy.html", Output);
        Assert.Contains("OpenURL https://tellario.com/legal/tos.html", Output);
        // Agreeing stores Consent as 1 and a non-empty date string, and then scene 1 loads.
        Assert.Equal(1, Pref("Consent"));
        Assert.NotEqual(string.Empty, PlayerPrefs.GetString("DateAndTime"));
        Assert.Equal(1, Scene);
    }

    /// <summary>
    /// An answer outside the EEA stores consent 2 and loads scene 1. A refused request or a
    /// non-JSON page stores nothing and keeps scene 0 with the dialog shown.
    /// </summary>
    [Theory]
    [InlineData("{\"is_request_in_eea_or_unknown\":\"false\"}", 2, 1)]
    [InlineData(null, 0, 0)]
    [InlineData("<html>sign in</html>", 0, 0)]
    public void ConsentServerAnswerShowsTheDialogOrLoads(string answer, int consent, int scene)
    {
        Start("{}", answer == null ? Refused : Serve(answer));

        Assert.Equal(consent, Pref("Consent"));
        Assert.Equal(scene, Scene);
        Assert.True(scene == 1 || Active("Consent.dialogPanel"));
        Assert.DoesNotContain("npa=1", Output);
    }

    [Fact]
    public void EveryLaunchResetsTheDialogFlagsAndAStoredConsentLoadsAtOnce()
    {
        // A stored consent of 2 skips the dialog. The three dialog flags drop to 0, and
        // RewardAdWatched goes from 2 to 1.
        Start("{\"Consent\":2,\"ShareDialogClosed\":1,\"InviteDialogClosed\":1,\"RateDialog\":1,\"RewardAdWatched\":2}");

        Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { Pref("ShareDialogClosed"), Pref("InviteDialogClosed"), Pref("RateDialog"), Pref("RewardAdWatched") });
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void StartUpRunsAnalyticsFacebookAndNonPersonalisedAds()
    {
        Start();

        Assert.Contains("GA: screen 15062016", Output);
        Assert.Contains("FB: app activated", Output);
        Assert.Contains("Ads: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID request npa=1, loaded", Output);
        Assert.Contains("Ads: rewarded video YOUR_REWARDED_AD_UNIT_ID request npa=1, loaded", Output);
        Assert.Equal(1, Scene);
        // Hiding the game sets the time scale to 0, and showing it again sets it back to 1.
        FB.ShowGame(false);
        Assert.Equal(0f, Time.timeScale);
        FB.ShowGame(true);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// A served "1" is stored as 1, a refused request stores 2, and an unparsable word stores 0.
    /// </summary>
    [Theory]
    [InlineData("1", 1)]
    [InlineData(null, 2)]
    [InlineData("often", 0)]
    public void AdSelectorStoresTheServedFrequency(string answer, int stored)
    {
        Start(adSelectorUrl: answer == null ? Refused : Serve(answer));

        Assert.Equal(stored, Pref("AdSelector"));
    }
}
