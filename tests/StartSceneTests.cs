using Xunit;

public class StartSceneTests : Play
{
    [Fact]
    public void StartUpWithStoredConsentReachesTheMenu()
    {
        Start();

        Assert.Contains("GA: screen 15062016", Output);
        Assert.Contains("FB: app activated", Output);
        Assert.Contains("Ads: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID request npa=1, loaded", Output);
        Assert.Contains("Ads: rewarded video YOUR_REWARDED_AD_UNIT_ID request npa=1, loaded", Output);
        Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }
}
