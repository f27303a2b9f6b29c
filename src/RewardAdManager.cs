/*
 * Tracks a three-tier rewarded-video payout. Counter 0, 1 or 2 selects rewardMoney1, rewardMoney2
 * or rewardMoney3, and the tier is stored in PlayerPrefs under RewardAdWatched so it survives
 * restarts. giveReward moves up a tier, adds the money, saves it and copies the total to
 * VehicleSelection. The other methods only set the button text around AdManager's load and show
 * states.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardAdManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; VehicleSelection uses it to push its balance here.
    /// </summary>
    public static RewardAdManager instance;

    public Button rewardButton;
    public Text rewardButtonText;
    public Text moneyText;

    public GameObject noAdToWatchDialog;

    public int rewardMoney1;
    public int rewardMoney2;
    public int rewardMoney3;

    /// <summary>
    /// Public copy of the balance. VehicleSelection overwrites it in showVehicle, and giveReward
    /// copies it back there.
    /// </summary>
    public int money;
    /// <summary>
    /// Reward tier index: 0, 1 or 2 from the saved value, then raised by each giveReward with no
    /// upper limit.
    /// </summary>
    private int counter;
    private int rewardAdWatchedPref;

    private void Awake()
    {
        instance = this;

        money = PlayerPrefs.GetInt("Money");
        rewardAdWatchedPref = PlayerPrefs.GetInt("RewardAdWatched");

        // A stored value outside 0 to 2 matches no branch, so counter stays at its default 0 and
        // the button text is left unchanged.
        if (rewardAdWatchedPref == 0)
        {
            rewardButtonText.text = "LOADING VIDEO AD FOR $" + rewardMoney1;
            counter = 0;
        }
        else if (rewardAdWatchedPref == 1)
        {
            rewardButtonText.text = "LOADING VIDEO AD FOR $" + rewardMoney2;
            counter = 1;
        }
        else if (rewardAdWatchedPref == 2)
        {
            rewardButtonText.text = "LOADING VIDEO AD FOR $" + rewardMoney3;
            counter = 2;
        }
    }

    /// <summary>
    /// Example: with tier 1 saved and rewardMoney2 = 200, a balance of 500 becomes 700,
    /// RewardAdWatched becomes 2, and the button shows rewardMoney3. From the third payout on,
    /// every reward pays rewardMoney3 and the saved tier stays at 2.
    /// </summary>
    public void giveReward()
    {
        counter += 1;

        if (counter == 1)
        {
            money = money + rewardMoney1;

            PlayerPrefs.SetInt("Money", money);
            PlayerPrefs.SetInt("RewardAdWatched", 1);

            rewardButtonText.text = "= $" + rewardMoney2;
            moneyText.text = "$" + money;
            // VehicleSelection keeps its own balance and saves it on purchase, so it must receive
            // the new total here.
            VehicleSelection.instance.money = money;
        }
        else if (counter == 2)
        {
            money = money + rewardMoney2;

            PlayerPrefs.SetInt("Money", money);
            PlayerPrefs.SetInt("RewardAdWatched", 2);

            rewardButtonText.text = "= $" + rewardMoney3;
            moneyText.text = "$" + money;
            VehicleSelection.instance.money = money;
        }
        else if (counter >= 3)
        {
            money = money + rewardMoney3;

            PlayerPrefs.SetInt("Money", money);

            moneyText.text = "$" + money;
            VehicleSelection.instance.money = money;
        }
    }

    /// <summary>
    /// Showing the ad pays nothing; money is added only when giveReward is called.
    /// </summary>
    public void showRewardAd()
    {
        if (AdManager.instance.IsRewardLoaded())
        {
            rewardButtonText.text = "OPENING VIDEO AD...";
            AdManager.instance.ShowRewardAd();
        }
        else
        {
            rewardButtonText.text = "NO VIDEO AD, TRY AGAIN LATER";
        }
    }

    public void loadingAd()
    {
        rewardButtonText.text = "LOADING VIDEO AD...";
    }

    /// <summary>
    /// The text names the reward the next giveReward pays: counter 0 gives rewardMoney1, 1 gives
    /// rewardMoney2, and 2 or more gives rewardMoney3.
    /// </summary>
    public void loadedAd()
    {
        if (counter == 0)
        {
            rewardButtonText.text = "WATCH VIDEO AD TO GET $" + rewardMoney1;
        }
        else if (counter == 1)
        {
            rewardButtonText.text = "WATCH VIDEO AD TO GET $" + rewardMoney2;
        }
        else if (counter >= 2)
        {
            rewardButtonText.text = "WATCH VIDEO AD TO GET $" + rewardMoney3;
        }
    }

    /// <summary>
    /// Sets the same text as showRewardAd's unavailable case but does not open noAdToWatchDialog.
    /// </summary>
    public void showNoAdDialog()
    {
        rewardButtonText.text = "NO VIDEO AD, TRY AGAIN LATER";
    }

    public void closeNoAdDialog()
    {
        noAdToWatchDialog.gameObject.SetActive(false);
    }

}
