/*
 * Checks one level from entry to end: checkpoint and parking triggers, payouts and stored
 * progress, pause and restart, interstitial frequency, rewarded continues, lives and rewind, the
 * countdown, vehicle and cargo choice, map sections, settings, controls, gifts, getting in and out
 * of vehicles, fades and camera interpolation. Each test opens a level with PlayLevel, passing a
 * level ID, money, timer, section and controls choice where needed. It drives the level with Do
 * commands and compares the results as formatted text, stored integers or logged lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// Every end state writes to this one label: the paused, game-over, shortcut and earnings
    /// texts.
    /// </summary>
    const string Screen = "InGameCanvasManager.pauseText.text";

    [Fact]
    public void FinishThroughCheckpointPaysRaisesProgressAndCountsOnce()
    {
        Start();
        Do("click VehicleSelection.selectVehicle");
        PlayLevel(501, money: 50);
        // The Crash trigger after Parking must leave the finished result alone. The asserts expect
        // payment and PlayCounter counted once.
        Do("trigger TriggerDetector Checkpoint1", "trigger TriggerDetector Parking", "trigger TriggerDetector Crash");

        // With a vehicle selected, the payout is the level money plus that vehicle's transport
        // money: 50 + 100 = 150. A default level with no vehicle selected pays only its 50.
        Assert.Equal(new[] { 150, 501, 1 }, new[] { Pref("Money"), Pref("FinishedLevelID"), Pref("PlayCounter") });
        Assert.Equal("GREAT! YOU EARNED: $150", Get(Screen));
        Assert.True(Active("InGameCanvasManager.finishCanvas") && Active("InGameCanvasManager.nextLevelButton") && Active("InGameCanvasManager.rewardButtonFinish"));
    }

    [Theory]
    [InlineData("Parking", "SHORTCUTS AREN'T ALLOWED!")]
    [InlineData("Crash", "OOPS, GAME OVER!")]
    public void NoCheckpointIsAShortcutAndACrashEndsTheLevel(string tag, string screen)
    {
        Start();
        PlayLevel();
        // Parking before the checkpoint, or a crash first, ends the level. The later Checkpoint1
        // and Parking triggers then pay nothing and store no progress.
        Do("trigger TriggerDetector " + tag, "trigger TriggerDetector Checkpoint1", "trigger TriggerDetector Parking");

        Assert.Equal(screen, Get(Screen));
        Assert.Equal(new[] { 0, 0 }, new[] { Pref("Money"), Pref("FinishedLevelID") });
        Assert.False(Active("InGameCanvasManager.nextLevelButton"));
    }

    [Fact]
    public void Level530PaysNoTransportMoneyAndKeepsProgress()
    {
        Start();
        Do("click VehicleSelection.selectVehicle");
        EarnInLevel(10, level: 501);
        PlayLevel(530, money: 20);
        Do("trigger TriggerDetector Checkpoint1", "trigger TriggerDetector Parking");

        // Level 501 paid 10 + 100 = 110, and level 530 adds only its bare 20, giving 130.
        // FinishedLevelID stays at 501.
        Assert.Equal(new[] { 130, 501 }, new[] { Pref("Money"), Pref("FinishedLevelID") });
    }

    [Fact]
    public void PauseResumeRestartAndMainMenu()
    {
        Start();
        PlayLevel();
        Do("click InGameCanvasManager.PauseMenu");
        Assert.Equal("GAME PAUSED", Get(Screen));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("InGameCanvasManager.resumeButton"));
        Do("click InGameCanvasManager.resumeLevel");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("InGameCanvasManager.finishCanvas"));

        Do("click InGameCanvasManager.restartLevel", "wait 0.1");
        // A restart reloads scene 2 and counts a second play.
        Assert.Equal(new[] { 2, 2 }, new[] { Scene, Pref("PlayCounter") });
        // After goMainMenu, the same restartLevel button leads to the menu scene 1 instead of
        // replaying.
        Do("click InGameCanvasManager.goMainMenu", "click InGameCanvasManager.restartLevel", "wait 0.1");
        Assert.Equal(1, Scene);
    }

    [Theory]
    [InlineData("1", false, new[] { 1, 0, 1 }, new[] { 1, 1, 1 })]
    [InlineData("2", true, new[] { 1, 1, 1 }, new[] { 2, 2, 2 })]
    public void RestartShowsTheInterstitialEveryOtherTimeOrEveryTime(string selector, bool offline, int[] shown, int[] plays)
    {
        // The served selector chooses how often interstitials are shown on restart. The offline
        // row also makes the connectivity URL refuse connections.
        Start(adSelectorUrl: Serve(selector), connectivityUrl: offline ? Refused : null);
        PlayLevel();
        // Three restarts in a row. Each records how many interstitials it added and how many plays
        // it added to PlayCounter.
        int[][] seen = Enumerable.Range(0, 3).Select(i =>
        {
            int ads = Count("Ads: interstitial shown");
            int played = Pref("PlayCounter");
            Do("click InGameCanvasManager.showAdRestart", "wait 0.1");
            return new[] { Count("Ads: interstitial shown") - ads, Pref("PlayCounter") - played };
        }).ToArray();

        // A shown interstitial restarts on closing; offline, the failed connection check restarts again.
        Assert.Equal(shown, seen.Select(s => s[0]));
        // With selector "1", restarts alternate between showing and skipping the interstitial (1,
        // 0, 1). With selector "2" every restart shows one, and in the offline row each restart
        // counts two plays.
        Assert.Equal(plays, seen.Select(s => s[1]));
        Assert.Equal(offline, Output.Contains("GA: screen InterstitialNoConnection"));
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void RewardedContinueDoublesOnceRevivesAndAddsTime()
    {
        Start();
        PlayLevel(money: 50);
        // The second watchRewardAd click adds nothing: 50 is doubled only once to 100, and the
        // label changes from GREAT to NICE.
        Do("trigger TriggerDetector Checkpoint1", "trigger TriggerDetector Parking", "click InGameCanvasManager.watchRewardAd", "click InGameCanvasManager.watchRewardAd");
        Assert.Equal(100, Pref("Money"));
        Assert.Equal("NICE! YOU EARNED: $100", Get(Screen));

        // The crash reward button is checked only after the TrafficCar hit and a one-second wait.
        Do("click InGameCanvasManager.restartLevel", "wait 0.1", "collide TriggerDetector TrafficCar", "wait 1");
        Assert.True(Active("InGameCanvasManager.rewardButtonCrash"));
        Do("click InGameCanvasManager.watchRewardAd");
        Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", Get("LifeManager.hearth0.color"));
        Assert.Equal(1f, Time.timeScale);

        Do("click InGameCanvasManager.goNextLevel", "wait 0.1");
        // A one-second timer with a two-second wait runs out. Only the time reward button shows,
        // not the crash one.
        PlayLevel(timer: 1);
        Do("wait 2");
        Assert.True(Active("InGameCanvasManager.rewardButtonTime") && !Active("InGameCanvasManager.rewardButtonCrash"));
        Do("click InGameCanvasManager.watchRewardAd");
        // Watching the time reward leaves about 31 seconds on the clock, compared to one decimal
        // place, and time runs at normal speed again.
        Assert.Equal(31f, Timer.instance.getTimeLeft(), 1);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NoRewardAdNoRewardButtonsOnTheEndScreens()
    {
        Start(ads: false);
        PlayLevel();
        Do("trigger TriggerDetector Checkpoint1", "trigger TriggerDetector Parking");
        Assert.Equal("GREAT! YOU EARNED: $50", Get(Screen));
        Assert.False(Active("InGameCanvasManager.rewardButtonFinish"));

        Do("click InGameCanvasManager.restartLevel", "wait 0.1", "trigger TriggerDetector Crash");
        Assert.False(Active("InGameCanvasManager.rewardButtonCrash") || Active("InGameCanvasManager.rewardButtonTime"));
    }

    [Fact]
    public void SnapshotEveryFiveSecondsHeartsAfterTheFirstCrashAndRewind()
    {
        Start();
        PlayLevel();
        // A snapshot is taken during the five-second wait, catching the truck at 5,0,0 and the
        // cargo at 7,0,0. The moves made after the wait must not reach it.
        Do("set LifeManager.truck.transform.position 5,0,0", "set LifeManager.cargo.0.transform.position 7,0,0", "wait 5",
            "set LifeManager.truck.transform.position 9,0,0", "set LifeManager.cargo.0.transform.position 8,0,0");
        Assert.Equal("(5.00, 0.00, 0.00)", Get("LifeManager.truckPastLocation.transform.position"));

        // The first crash ends the level at once, and the first heart stays white.
        Do("collide TriggerDetector TrafficCar");
        Assert.Equal("OOPS, GAME OVER!", Get(Screen));
        Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", Get("LifeManager.hearth0.color"));
        // After resetLifes and resume, truck and cargo are rewound to the snapshot positions.
        Do("click LifeManager.resetLifes", "click InGameCanvasManager.resumeLevel");
        Assert.Equal("(5.00, 0.00, 0.00)", Get("LifeManager.truck.transform.position"));
        Assert.Equal("(7.00, 0.00, 0.00)", Get("LifeManager.cargo.0.transform.position"));

        // After the rewind, these two hits turn the first heart red, leave the second white and
        // keep the level going. The next TrafficCar hit brings up the finish canvas again.
        Do("collide TriggerDetector TrafficCar", "collide CargoCollisionDetector Cargo");
        Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", Get("LifeManager.hearth1.color"));
        Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", Get("LifeManager.hearth0.color"));
        Assert.False(Active("InGameCanvasManager.finishCanvas"));
        Do("collide TriggerDetector TrafficCar");
        Assert.True(Active("InGameCanvasManager.finishCanvas"));
    }

    [Fact]
    public void CountdownShowsTimeAndOpensTheCrashScreenOnceAtZero()
    {
        Start();
        // Without a controls pick, the clock stands at 65 seconds, shown as 01:05.
        PlayLevel(timer: 65, pickControls: false);
        Assert.Equal("01:05", Get("Timer.text.text"));
        Do("click ControlsDialogManager.selectArrows", "wait 4.5");
        // 65 − 4.5 = 60.5 seconds is shown as 01:00, so fractional seconds are dropped.
        Assert.Equal("01:00", Get("Timer.text.text"));

        Do("click InGameCanvasManager.goNextLevel", "wait 0.1");
        PlayLevel(timer: 2);
        // The clock stays at zero for about two seconds, yet Timeout and Crash are each logged
        // only once.
        Do("wait 4");
        Assert.Equal("OOPS, GAME OVER!", Get(Screen));
        Assert.Equal(1, Count("GA: screen Timeout"));
        Assert.Equal(1, Count("GA: screen Crash"));
    }

    [Fact]
    public void CargoFollowsTheBoughtVehicle()
    {
        Start();
        EarnInLevel(1000);
        // Two steps right from the first vehicle reach index 2. It is bought with the 1000 earned
        // and then selected.
        Do("click MenuManager.goVehicleSelect", "click VehicleSelection.goRight", "click VehicleSelection.goRight", "click VehicleSelection.buyVehicle", "click VehicleSelection.selectVehicle");
        PlayLevel();

        Assert.True(Active("CargoActivator.Cargo2") && Active("CargoActivator.Cargo2Static") && !Active("CargoActivator.Cargo0"));
        // The picked cargo reads 2, while the logged screen name is Cargo3.
        Assert.Equal("2", Get("LifeManager.pickedCargo"));
        Assert.Contains("GA: screen Cargo3", Output);
    }

    [Fact]
    public void BonusTruckSwapsTheTruckForTheRaceCarToWalkToAndDrive()
    {
        Start();
        UnlockBonusTruck();
        Do("click VehicleSelection.driveVehicle");
        PlayLevel();
        // With the bonus truck, the main truck and truckWB are hidden and the race car is shown
        // and followed by the camera.
        Assert.True(!Active("CargoActivator.maintruck") && Active("CargoActivator.raceCar") && !Active("PLayerToCarSwitcher.truckWB"));
        Assert.Equal("raceCar", Get("RCC_Camera.playerCar.name"));

        Do("click PLayerToCarSwitcher.driveTruck");
        Assert.Equal("True", Get("PLayerToCarSwitcher.redCarController.canControl"));
        // Getting out at speed 2 stops the engine. In the truck test a speed of 10 keeps it
        // running and a speed of 1 stops it.
        Do("set PLayerToCarSwitcher.redCarController.Rigidbody.velocity 0,0,2", "click PLayerToCarSwitcher.exitFromTruck");
        Assert.Equal("False", Get("PLayerToCarSwitcher.redCarController.engineRunning"));
        Assert.Equal(Get("PLayerToCarSwitcher.getOutPositionRedCar.transform.position"), Get("PLayerToCarSwitcher.character.transform.position"));
    }

    [Fact]
    public void MapSectionMovesTheLevelToItsMarkers()
    {
        Start();
        // Section 42 moves each object to its 4_2 marker, except the checkpoint, which goes to its
        // 4_1 marker.
        PlayLevel(section: 42);
        foreach (string pair in new[] { "truckAndCargo:truckPosition4_2", "character:characterPosition4_2", "checkpoint1:checkpoint1Position4_1", "parking:parkingPosition4_2", "finish:finishPosition4_2" })
        {
            string[] names = pair.Split(':');
            Assert.Equal(Get("ObjectRelocation." + names[1] + ".position"), Get("ObjectRelocation." + names[0] + ".position"));
        }
        // The truck must not sit on the 4_1 marker, which shows the section picks the marker set.
        Assert.NotEqual(Get("ObjectRelocation.truckPosition4_1.position"), Get("ObjectRelocation.truckAndCargo.position"));
    }

    /// <summary>
    /// First throws when no component's GameObject is named myPrefab(Clone).
    /// </summary>
    GameObject SideObjects() => Engine.Components().First(c => c.gameObject.name == "myPrefab(Clone)").gameObject;

    [Fact]
    public void StoredSettingsApplyInTheLevel()
    {
        Start();
        // Every option is toggled once, except MultiGrass, which is clicked twice.
        Do("click SettingsMenu.Fog", "click SettingsMenu.SideObjects", "click SettingsMenu.Fps", "click SettingsMenu.Vsync", "click SettingsMenu.Vegetation",
            "click SettingsMenu.ColorFX", "click SettingsMenu.MultiGrass", "click SettingsMenu.MultiGrass", "click SettingsMenu.Sound");
        PlayLevel();

        Assert.Equal((false, 60, 2, 0f), (RenderSettings.fog, Application.targetFrameRate, QualitySettings.vSyncCount, AudioListener.volume));
        // Vegetation off sets the tree distance and detail density to 0, and ColorFX off disables
        // amplifyColor.
        Assert.Equal("0,0,False", Get("OptimizationManager.terrain.treeDistance") + "," + Get("OptimizationManager.terrain.detailObjectDensity") + "," + Get("OptimizationManager.amplifyColor.enabled"));
        Assert.Equal(new Color(1f, 1f, 1f), RenderSettings.ambientLight);
        Assert.False(SideObjects().activeSelf);
        Assert.False(SoundManager.instance.audioSource1.isPlaying);
    }

    [Fact]
    public void DefaultSettingsApplyInTheLevel()
    {
        Start();
        PlayLevel();

        Assert.Equal((true, 30, 0, 1f), (RenderSettings.fog, Application.targetFrameRate, QualitySettings.vSyncCount, AudioListener.volume));
        // The default terrain values are a tree distance of 230, a detail density of 0.7 and a
        // detail distance of 50.
        Assert.Equal("230,0.7,50,True", string.Join(",", new[] { "treeDistance", "detailObjectDensity", "detailObjectDistance" }.Select(m => Get("OptimizationManager.terrain." + m))) + "," + Get("OptimizationManager.amplifyColor.enabled"));
        Assert.Equal(1.05f, RenderSettings.ambientIntensity);
        Assert.True(SideObjects().activeSelf);
        Assert.True(SoundManager.instance.audioSource1.isPlaying);
    }

    [Fact]
    public void ControlsDialogStopsTimeOnTheFirstPlayUntilAControlIsPicked()
    {
        Start();
        PlayLevel(pickControls: false);
        // On the first play the dialog holds time at 0 until a control is picked.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("ControlsDialogManager.controlsDialog"));
        Do("click ControlsDialogManager.selectSteeringWheel");
        // The steering wheel stores ControlType 1 and the accelerometer stores 2. Each turns on
        // its own steering flag and turns the other off.
        Assert.Equal((1f, 1, true, false), (Time.timeScale, Pref("ControlType"), RCC_Settings.instance.useSteeringWheelForSteering, RCC_Settings.instance.useAccelerometerForSteering));
        Do("click ControlsDialogManager.selectAccelerometer");
        Assert.Equal((2, false, true), (Pref("ControlType"), RCC_Settings.instance.useSteeringWheelForSteering, RCC_Settings.instance.useAccelerometerForSteering));

        // After a restart the dialog stays closed and time runs.
        Do("click InGameCanvasManager.restartLevel", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("ControlsDialogManager.controlsDialog"));
    }

    [Fact]
    public void SteeringChosenInSettingsReachesTheCarInLaterLevelsAndLaunches()
    {
        Start();
        PlayLevel(pickControls: false);
        // Picking the steering wheel in the level means the next settings Controls click moves on
        // to the accelerometer.
        Do("click ControlsDialogManager.selectSteeringWheel", "click InGameCanvasManager.goNextLevel", "wait 0.1", "click SettingsMenu.Controls");
        Assert.Equal("ACCELEROMETER", Get("SettingsMenu.ControlsButtonText.text"));
        string Steering() => Get("RCC_Settings.instance.useAccelerometerForSteering") + "," + Get("RCC_Settings.instance.useSteeringWheelForSteering");
        PlayLevel(pickControls: false);
        // The accelerometer choice reaches the car in the next level and again after a full
        // Restart.
        Assert.Equal("True,False", Steering());

        Restart();
        PlayLevel(pickControls: false);
        Assert.Equal("True,False", Steering());
    }

    [Fact]
    public void GiftsArePickedUpRememberedAndHidden()
    {
        Start();
        PlayLevel();
        // Picking up gift 3 stores Egg3 as 1, hides the gift and plays the pickup sound. The gift
        // text then shows for about five seconds.
        Do("trigger TriggerDetector Egg3");
        Assert.Equal(1, Pref("Egg3"));
        Assert.True(!Active("EasterEggManager.eggObject3") && Active("EasterEggManager.giftText"));
        Assert.Equal("pickupSound", Get("SoundManager.audioSource1.lastOneShot.name"));
        Do("wait 5.1");
        Assert.False(Active("EasterEggManager.giftText"));

        // The on-foot message replaces the gift text for five seconds, then the text reverts to
        // the found-gift message.
        Do("click EasterEggManager.CantPickupEggWithCharacter");
        Assert.Equal("CAN BE COLLECTED ONLY BY VEHICLE", Get("EasterEggManager.giftText.text"));
        Do("wait 5.1");
        Assert.Equal("YOU FOUND A GIFT", Get("EasterEggManager.giftText.text"));

        Do("click InGameCanvasManager.restartLevel", "wait 0.1");
        // After a restart, the gift already taken stays hidden while gift 1 is still shown.
        Assert.True(!Active("EasterEggManager.eggObject3") && Active("EasterEggManager.eggObject1"));
    }

    [Fact]
    public void FinalGoalReplacesTheParkingWithAHint()
    {
        Start();
        PlayLevel();
        Assert.False(Active("FinishManager.finish"));
        Do("click FinishManager.ActivateFinish");
        Assert.True(Active("FinishManager.finish") && !Active("FinishManager.parking") && Active("FinishManager.finishInfoText"));
        // Any literal backslash-n in the read text is turned into a newline before comparing.
        Assert.Equal("STOP VEHICLE HERE\nRUN TO YOUR HOUSE", Get("FinishManager.finishInfoText.text").Replace("\\n", "\n"));
        // The hint hides again after about three seconds.
        Do("wait 3.1");
        Assert.False(Active("FinishManager.finishInfoText"));
    }

    [Fact]
    public void WalkToTheTruckDriveAndGetOut()
    {
        Start();
        PlayLevel();
        Assert.Equal("False", Get("PLayerToCarSwitcher.truckController.canControl"));
        Do("click PLayerToCarSwitcher.driveTruck", "click ModelSwitcher.CabinView");
        // The truck gets control, its engine and low beams are on, and the camera mode still reads
        // TPS after CabinView.
        Assert.Equal("True,True,True,TPS", string.Join(",", new[] { "truckController.canControl", "truckController.engineRunning", "truckController.lowBeamHeadLightsOn", "rccCamera.cameraMode" }.Select(m => Get("PLayerToCarSwitcher." + m))));
        Assert.True(!Active("PLayerToCarSwitcher.character") && Active("PLayerToCarSwitcher.truckUI") && !Active("PLayerToCarSwitcher.characterUI"));
        Assert.True(Active("ModelSwitcher.cabinObject"));

        // Getting out at speed 10 leaves the engine running. The camera switches to CHARACTER and
        // the character is placed at the truck's get-out point.
        Do("set PLayerToCarSwitcher.truckController.Rigidbody.velocity 0,0,10", "click PLayerToCarSwitcher.exitFromTruck");
        Assert.Equal("True,CHARACTER,(0.00, 1.25, -0.70)", Get("PLayerToCarSwitcher.truckController.engineRunning") + "," + Get("PLayerToCarSwitcher.rccCamera.cameraMode") + "," + Get("PLayerToCarSwitcher.cameraSettings.transform.localPosition"));
        Assert.Equal(Get("PLayerToCarSwitcher.getOutPositionTruck.transform.position"), Get("PLayerToCarSwitcher.character.transform.position"));
        Assert.True(Active("PLayerToCarSwitcher.character") && !Active("ModelSwitcher.cabinObject"));

        // At speed 1, getting back in and out stops the engine.
        Do("set PLayerToCarSwitcher.truckController.Rigidbody.velocity 0,0,1", "click PLayerToCarSwitcher.driveTruck", "click PLayerToCarSwitcher.exitFromTruck");
        Assert.Equal("False", Get("PLayerToCarSwitcher.truckController.engineRunning"));
    }

    [Fact]
    public void LevelFadesInFromBlackAndFadesOnDemand()
    {
        Start();
        PlayLevel();
        Assert.True(Active("FadeInOutManager.fadeImage"));
        // The fade image is active at level start, and its renderer alpha reads 0. It is disabled
        // after 1.1 seconds.
        Assert.Equal("0", Get("FadeInOutManager.fadeImage.canvasRenderer.alpha"));
        Do("wait 1.1");
        Assert.False(Active("FadeInOutManager.fadeImage"));
        Do("click FadeInOutManager.FadeIn");
        Assert.True(Active("FadeInOutManager.fadeImage"));
        Assert.Equal("1", Get("FadeInOutManager.fadeImage.canvasRenderer.alpha"));
    }

    [Fact]
    public void HitsCrashOrCostALifeAndOtherTagsDoNothing()
    {
        Start();
        PlayLevel();
        // These three tag and detector pairs do nothing. Only Cargo on the CargoCollisionDetector
        // ends the level here.
        Do("trigger TriggerDetector Untagged", "collide TriggerDetector Cargo", "collide CargoCollisionDetector TrafficCar");
        Assert.False(Active("InGameCanvasManager.finishCanvas"));
        Do("collide CargoCollisionDetector Cargo");
        Assert.Equal("OOPS, GAME OVER!", Get(Screen));
        Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", Get("LifeManager.hearth0.color"));
    }

    [Fact]
    public void ChassisCameraTurnsInterpolationOffForAPhysicsStep()
    {
        Start();
        PlayLevel(pickControls: false);
        Do("set RCC_ChasisCamera.Rigidbody.interpolation Interpolate", "wait 0.1");
        Assert.Equal("Interpolate", Get("RCC_ChasisCamera.Rigidbody.interpolation"));
        // Picking a control sets the chassis camera's interpolation to None.
        Do("click ControlsDialogManager.selectArrows");
        Assert.Equal("None", Get("RCC_ChasisCamera.Rigidbody.interpolation"));
        // After 0.02 seconds, one physics step at Unity's default fixed time step, interpolation
        // is back to Interpolate.
        Do("wait 0.02");
        Assert.Equal("Interpolate", Get("RCC_ChasisCamera.Rigidbody.interpolation"));
    }
}
