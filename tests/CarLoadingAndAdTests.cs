/*
 * Checks, through scripted play, the level where three cars are loaded onto a truck and how
 * rewarded and interstitial ads fit into the level flow. Each test calls Start, opens a level with
 * PlayLevel using a level ID, money and scene where given, and sends text commands through Do. It
 * then reads state back as text through Get, as flags through Active, as stored integers through
 * Pref, and through Count and Output over the logged lines.
 */
using UnityEngine;
using Xunit;

public class CarLoadingAndAdTests : Play
{
    /// <summary>
    /// Get returns the controller's canControl flag as text, so only the exact string "True" counts
    /// as controllable.
    /// </summary>
    bool Controls(string car) => Get("ParkingManager." + car + ".RCC_CarControllerV3.canControl") == "True";

    [Fact]
    public void ThreeCarsParkedInTurnFinishTheLevel()
    {
        Start();
        PlayLevel(529, money: 80, scene: 6);
        Assert.True(Controls("car1") && !Controls("car2") && !Controls("car3"));
        Assert.Equal("car1", Get("RCC_Camera.playerCar.name"));
        Assert.Equal("PARK THIS CARS ON TRUCK", Get("ParkingManager.infoText.text"));

        Do("trigger ParkingDetector Egg1");
        Assert.Equal("GREAT JOB!", Get("ParkingManager.infoText.text"));
        Assert.False(Active("ParkingManager.parkPosition1"));
        // Handing over to the next car is delayed. Only after this 2.1 second wait do the asserts
        // expect car1 to lose control and car2 to gain it, with its planks and park position
        // shown.
        Do("wait 2.1");
        Assert.True(!Controls("car1") && Controls("car2") && Active("ParkingManager.planks2") && Active("ParkingManager.parkPosition2"));
        Assert.Equal("car2", Get("RCC_Camera.playerCar.name"));

        Do("trigger ParkingDetector Egg2", "wait 2.1");
        Assert.True(!Controls("car2") && Controls("car3") && Active("ParkingManager.parkPosition3"));
        Do("trigger ParkingDetector Egg3", "wait 1.9");
        // Money is still 0 at 1.9 seconds after the third car parks. It is 80 at 2.1 seconds, so
        // the payout lands between those two times.
        Assert.Equal(0, Pref("Money"));
        Do("wait 0.2");
        Assert.Equal(new[] { 80, 529 }, new[] { Pref("Money"), Pref("FinishedLevelID") });
        Assert.Equal("GREAT! YOU EARNED: $80", Get("InGameCanvasManager.pauseText.text"));
    }

    [Fact]
    public void RewardedContinueAfterACrashLetsTheLevelFinishAndPay()
    {
        Start();
        PlayLevel(money: 50);
        Do("trigger TriggerDetector Crash", "wait 1", "click InGameCanvasManager.watchRewardAd", "trigger TriggerDetector Checkpoint1", "trigger TriggerDetector Parking");
        Assert.Equal(50, Pref("Money"));
        Assert.Equal("GREAT! YOU EARNED: $50", Get("InGameCanvasManager.pauseText.text"));

        Do("click InGameCanvasManager.goNextLevel", "wait 0.1");
        PlayLevel(529, money: 80, scene: 6);
        // A TrafficCar hit on the ParkingDetector does not end the level. A Cargo hit does.
        Do("collide ParkingDetector TrafficCar");
        Assert.False(Active("InGameCanvasManager.finishCanvas"));
        Do("collide ParkingDetector Cargo");
        Assert.Equal("OOPS, GAME OVER!", Get("InGameCanvasManager.pauseText.text"));
        Do("wait 1", "click InGameCanvasManager.watchRewardAd", "trigger ParkingDetector Egg1", "wait 2.1", "trigger ParkingDetector Egg2", "wait 2.1", "trigger ParkingDetector Egg3", "wait 2.1");
        Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", Get("LifeManager.hearth0.color"));
        // 130 is the 50 paid by the first level plus the 80 of level 529. The rewarded continue
        // adds no money itself.
        Assert.Equal(130, Pref("Money"));
        Assert.Equal("GREAT! YOU EARNED: $80", Get("InGameCanvasManager.pauseText.text"));
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void FailedLoadsAreRetriedOnTheNextLevelAndTheRewardReachesIt()
    {
        Start(ads: false);
        // With ads off at start, both the interstitial load and the rewarded load log a No fill
        // exception.
        Assert.Contains("GA: exception IF:No fill", Output);
        Assert.Contains("GA: exception RF:No fill", Output);
        Do("ads on");
        PlayLevel();
        Assert.Equal(2, Scene);
        Assert.DoesNotContain("interstitial shown", Output);
        // Once ads are on, entering the level retries both loads, so exactly two loaded events are
        // counted between them.
        Assert.Equal(2, Count("GA: screen InterstitialLoaded") + Count("GA: screen RewardLoaded"));

        Do("trigger TriggerDetector Checkpoint1", "trigger TriggerDetector Parking");
        Assert.True(Active("InGameCanvasManager.rewardButtonFinish"));
        Do("click InGameCanvasManager.watchRewardAd");
        // The default level pays 50, and the rewarded button on the finish screen doubles it to
        // 100.
        Assert.Equal(100, Pref("Money"));
    }

    [Fact]
    public void MainMenuWithAnInterstitialStaysInTheMenu()
    {
        Start();
        PlayLevel();
        Do("click InGameCanvasManager.goMainMenu", "click InGameCanvasManager.showAdRestart", "wait 1");

        Assert.Equal(1, Scene);
        Assert.Equal(1, Count("GA: screen 15062016"));
        // The count of two covers every interstitial shown in the whole run, not only the one from
        // the main-menu click.
        Assert.Equal(2, Count("Ads: interstitial shown"));
    }
}
