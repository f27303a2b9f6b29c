/*
 * Checks the main menu: screen switching, the vehicle shop and bonus truck, level selection, key
 * entry, settings, the reward ladder, rate, social, cookie and info dialogs, resolution, sounds
 * and model rotation. Tests start the game, sometimes with stored prefs given as JSON, and send
 * click, type and drag commands through Do. They check screens, labels, stored prefs and logged
 * lines. Restart relaunches with the stored prefs, so a test can check what persists between
 * launches.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Gives five menu screens as 1/0 flags in a fixed order, so "0,1,0,0,0" means only vehicle
    /// selection is showing.
    /// </summary>
    string Screens() => string.Join(",", new[] { "mainMenu", "vehicleSelection", "keyGenerationCanvas", "levelSelection", "settings" }
        .Select(f => Active("MenuManager." + f) ? 1 : 0));

    [Fact]
    public void MenuButtonsSwitchScreensAndNextOpensTheLevelList()
    {
        Start();
        Assert.Equal("1,0,0,0,0", Screens());
        Do("click MenuManager.goVehicleSelect");
        Assert.Equal("0,1,0,0,0", Screens());
        Do("click MenuManager.goKeyGenerator");
        Assert.Equal("0,0,1,0,0", Screens());
        // The key generator screen hides both vehicle models.
        Assert.False(Active("MenuManager.mainVehicle") || Active("MenuManager.selectionVehicle"));
        Do("click MenuManager.goLevelSelect");
        Assert.Equal("0,0,0,1,0", Screens());
        Do("click MenuManager.goSettings");
        Assert.Equal("0,0,0,0,1", Screens());
        Do("click MenuManager.goMainMenu", "click MenuManager.activateExitPanel");
        Assert.Equal("1,0,0,0,0", Screens());
        Assert.True(Active("MenuManager.exitPanel") && !Active("MenuManager.mainPanel"));
        Do("click MenuManager.deactivateExitPanel");
        Assert.True(!Active("MenuManager.exitPanel") && Active("MenuManager.mainPanel"));

        // Returning from a level opens level selection with the LevelSelect animation and resets
        // NextLevel to 0.
        EarnInLevel(10);
        Assert.Equal("0,0,0,1,0", Screens());
        Assert.Equal("LevelSelect", Get("AnimationManager.animator.playing"));
        Assert.Equal(0, Pref("NextLevel"));
    }

    [Fact]
    public void VehicleShopBuysWithEarnedMoneySelectsAndShowsGiftProgress()
    {
        Start();
        Do("click MenuManager.goVehicleSelect", "click VehicleSelection.goLeft");
        Assert.Equal("PRICE: $3000", Get("VehicleSelection.priceText.text"));
        // Two steps right from the $3000 entry reach vehicle 1. Without money, buying opens the
        // no-money dialog and the vehicle stays locked.
        Do("click VehicleSelection.goRight", "click VehicleSelection.goRight", "click VehicleSelection.closeNoMoneyDialog", "click VehicleSelection.buyVehicle");
        Assert.True(Active("VehicleSelection.noMoneyDialog"));
        Assert.Equal("EARN: $150+", Get("VehicleSelection.cargoValueText.text"));
        Assert.Equal(0, Pref("Vehicle1Unlocked"));

        Do("click VehicleSelection.goLeft", "click VehicleSelection.selectVehicle");
        // 400 plus the 100 transport money of the selected first vehicle makes 500. Buying vehicle
        // 1 leaves 0, so it costs all 500, and vehicle 1 then stores a transport money of 150.
        EarnInLevel(400);
        Do("click MenuManager.goVehicleSelect", "click VehicleSelection.goRight", "click VehicleSelection.buyVehicle", "click VehicleSelection.selectVehicle");
        Assert.Equal(new[] { 0, 1, 1, 150 }, new[] { Pref("Money"), Pref("Vehicle1Unlocked"), Pref("SelectedVehicle"), Pref("TransportMoney") });
        Assert.True(Active("VehicleSelection.selectButton") && !Active("VehicleSelection.buyButton") && !Active("VehicleSelection.lockIcon"));

        // With no gifts, driving the bonus truck shows 0/5 and its dialog. Buying the licence
        // without money opens the no-money dialog.
        Do("click VehicleSelection.closeDriveCarDialog", "click VehicleSelection.driveVehicle");
        Assert.Equal("0/5", Get("VehicleSelection.eggText.text"));
        Assert.True(Active("VehicleSelection.driveCarDialog"));
        Do("click VehicleSelection.closeNoMoneyDialog", "click VehicleSelection.buyDriveLicence");
        Assert.True(Active("VehicleSelection.noMoneyDialog"));
        Assert.Equal(0, Pref("Vehicle5Unlocked"));
    }

    [Fact]
    public void DriveLicenceOrFiveGiftsUnlockTheBonusTruck()
    {
        Start();
        // No vehicle is selected, so 5100 is paid in full. The licence leaves 100, unlocks vehicle
        // 5, selects it and sets a transport money of 400.
        EarnInLevel(5100);
        Do("click MenuManager.goVehicleSelect", "click VehicleSelection.buyDriveLicence", "click VehicleSelection.driveVehicle");
        Assert.Equal(new[] { 100, 1, 5, 400 }, new[] { Pref("Money"), Pref("Vehicle5Unlocked"), Pref("SelectedVehicle"), Pref("TransportMoney") });
        Assert.False(Active("VehicleSelection.driveCarDialog"));

        // The second part reaches the unlock through gifts instead: four gifts show 4/5, and the
        // fifth unlocks and selects vehicle 5.
        Start();
        PlayLevel();
        Do("trigger TriggerDetector Egg1", "trigger TriggerDetector Egg2", "trigger TriggerDetector Egg3", "trigger TriggerDetector Egg4", "click InGameCanvasManager.goNextLevel", "wait 0.1");
        Do("click MenuManager.goVehicleSelect", "click VehicleSelection.driveVehicle");
        Assert.Equal("4/5", Get("VehicleSelection.eggText.text"));
        PlayLevel();
        Do("trigger TriggerDetector Egg5", "click InGameCanvasManager.goNextLevel", "wait 0.1", "click VehicleSelection.driveVehicle");
        Assert.Equal(new[] { 1, 5 }, new[] { Pref("Vehicle5Unlocked"), Pref("SelectedVehicle") });
    }

    [Fact]
    public void LevelListUnlocksFromProgressPagesAndStoresTheLevel()
    {
        Start();
        EarnInLevel(10, level: 502);
        // With progress at 502, button 1 gets the orange override sprite and button 2 has none.
        Assert.Equal("orange", Get("LevelSelection.button.1.image.overrideSprite.name"));
        Assert.Equal("null", Get("LevelSelection.button.2.image.overrideSprite"));

        // Left from the first page shows the page with button 19. Two steps right reach a page
        // with button 9 but neither button 0 nor button 19.
        Do("click LevelSelection.goLeft");
        Assert.True(Active("LevelSelection.button.19") && !Active("LevelSelection.button.9") && !Active("LevelSelection.firstButton"));
        Do("click LevelSelection.goRight", "click LevelSelection.goRight");
        Assert.True(Active("LevelSelection.button.9") && !Active("LevelSelection.button.19") && !Active("LevelSelection.button.0"));
        // A click command followed by a number stores that value as Timer, LevelMoney and
        // MapSection.
        Do("click LevelSelection.setTimer 90", "click LevelSelection.setLevelMoney 70", "click LevelSelection.setMapSection 21");
        Assert.Equal(new[] { 90, 70, 21 }, new[] { Pref("Timer"), Pref("LevelMoney"), Pref("MapSection") });
    }

    [Fact]
    public void LevelButtonFadesShowsTheInterstitialThenLoads()
    {
        Start();
        // The interstitial is shown and the fade image is opaque while still in scene 1. Half a
        // second later scene 3 is loaded and LevelID is stored.
        Do("click LevelLoader.LevelID 503", "click LevelLoader.LevelSceneName 3");
        Assert.Contains("Ads: interstitial shown", Output);
        Assert.Equal("1", Get("LevelLoader.image.canvasRenderer.alpha"));
        Assert.Equal(1, Scene);
        Do("wait 0.5");
        Assert.Equal(3, Scene);
        Assert.Equal(503, Pref("LevelID"));
    }

    [Fact]
    public void ExitQuits()
    {
        Start();
        Do("click LevelLoader.Exit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ThreeGoodKeysUnlockTheBonusTruckForDrivingAtOnce()
    {
        Start();
        Do("click MenuManager.goKeyGenerator");
        UnlockBonusTruck();
        // The key shown on screen is the generiraniKey stored in PlayerPrefs.
        Assert.Equal(PlayerPrefs.GetString("generiraniKey"), Get("KeyGeneratorManager.textGumba.text"));
        Assert.Equal("BONUS TRUCK IS UNLOCKED!", Get("KeyGeneratorManager.textTest.text"));
        Assert.Equal(1, Pref("Vehicle5Unlocked"));

        // With the bonus truck unlocked, driving it selects vehicle 5 and goes straight to level
        // selection.
        Do("click MenuManager.goVehicleSelect", "click VehicleSelection.driveVehicle");
        Assert.Equal(5, Pref("SelectedVehicle"));
        Assert.True(Active("MenuManager.levelSelection"));
    }

    [Fact]
    public void KeyChecksRunInOrderAndTheKeptKeyStays()
    {
        // Prefs passed to Start as JSON make the stored key already present. Generiraj then keeps
        // that key instead of replacing it.
        Start("{\"Consent\":1,\"generiraniKey\":\"GASPOL\"}");
        Assert.Equal("GASPOL", Get("KeyGeneratorManager.textGumba.text"));
        Do("click KeyGeneratorManager.Generiraj");
        Assert.Equal("GASPOL", PlayerPrefs.GetString("generiraniKey"));

        // Try types three keys, submits them and returns the message.
        string Try(string a, string b, string c)
        {
            Do("type KeyGeneratorManager.input1 " + a, "type KeyGeneratorManager.input2 " + b, "type KeyGeneratorManager.input3 " + c, "click KeyGeneratorManager.Unos");
            return Get("KeyGeneratorManager.textTest.text");
        }
        // The checks run in order: an empty field, then the player's own key, then a repeated key,
        // then validity. Each input passes every check before the one it fails, and nothing
        // unlocks.
        Assert.Equal("YOU NEED TO ENTER ALL THREE KEYS!", Try("", "GASPOL", "GASPOL"));
        Assert.Equal("YOU CAN'T USE YOUR GENERATED KEY!", Try("JBJFFR", "GASPOL", "JBJFFR"));
        Assert.Equal("YOU CAN'T USE SAME KEY FOR TWO OR MORE INPUT FIELDS!", Try("JBJFFR", "ZZZZZZ", "JBJFFR"));
        Assert.Equal("ONE OR MORE KEYS ARE INVALID!", Try("JBJFFR", "ZZZZZZ", "QQKVVF"));
        Assert.Equal(0, Pref("Vehicle5Unlocked"));
    }

    [Fact]
    public void SettingsFlipStoreShowAndSurviveARestart()
    {
        Start();
        string[] options = { "Fog", "SideObjects", "Fps", "Vsync", "Vegetation", "GearMode", "ColorFX", "Asphalt", "Controls", "MultiGrass", "Sound" };
        // Each option is clicked once, storing 1 in every matching pref. Sound off sets the
        // listener volume to 0.
        Do(options.Select(o => "click SettingsMenu." + o).ToArray());
        Assert.Equal("1,1,1,1,1,1,1,1,1,1,1", string.Join(",", new[] { "FogOnOFF", "SideObjects", "FpsLock", "Vsync", "VegetationOnOFF", "GearMode", "ColorFX", "Asphalt", "ControlType", "Grass", "SoundCheck" }.Select(Pref)));
        Assert.Equal(0f, AudioListener.volume);

        Restart();
        string[] labels = { "fogButtonText", "sideobjectsButtonText", "fpsButtonText", "vsyncButtonText", "terrainButtonText", "gearButtonText", "colorFXText", "asphaltText", "ControlsButtonText", "grassText", "SoundButtonText" };
        // After a Restart, every label reflects the stored value.
        Assert.Equal("OFF,OFF,60,ON,OFF,SEMI - AUTOMATIC,OFF,NO BUG,STEERING WHEEL,HIGH,OFF", string.Join(",", labels.Select(l => Get("SettingsMenu." + l + ".text"))));
        Assert.Equal(0f, AudioListener.volume);
        Do("click SettingsMenu.Sound", "click SettingsMenu.Fog");
        // Sound toggles between 1 and 2 while Fog toggles between 1 and 0. Sound back on restores
        // volume 1.
        Assert.Equal(new[] { 2, 0 }, new[] { Pref("SoundCheck"), Pref("FogOnOFF") });
        Assert.Equal(1f, AudioListener.volume);

        Do("click SettingsMenu.openPrivacy");
        Assert.True(Active("SettingsMenu.privacyPanel"));
        Do("click SettingsMenu.closePrivacy", "click SettingsMenu.openPrivacyPolicy", "click SettingsMenu.openTOS");
        // Closing hides the privacy panel. Each policy button logs an OpenURL line.
        Assert.False(Active("SettingsMenu.privacyPanel"));
        Assert.Contains("OpenURL https://examplestudio.example/legal/privacypolicy.html", Output);
        Assert.Contains("OpenURL https://examplestudio.example/legal/tos.html", Output);
    }

    [Fact]
    public void ControlsAndGrassCycleAndWrap()
    {
        Start("{\"Consent\":1,\"ControlType\":3}");
        // ControlType cycles 1 to 3 and wraps, so the stored 3 goes to 1. Grass cycles 0 to 3 and
        // wraps to 0 after 3.
        int[] controls = Enumerable.Range(0, 4).Select(i => { Do("click SettingsMenu.Controls"); return Pref("ControlType"); }).ToArray();
        int[] grass = Enumerable.Range(0, 5).Select(i => { Do("click SettingsMenu.MultiGrass"); return Pref("Grass"); }).ToArray();

        Assert.Equal(new[] { 1, 2, 3, 1 }, controls);
        Assert.Equal(new[] { 1, 2, 3, 0, 1 }, grass);
    }

    [Fact]
    public void RewardLadderPaysR1R2ThenR3AndResumesAfterARestart()
    {
        Start();
        Assert.Equal("WATCH VIDEO AD TO GET $100", Get("RewardAdManager.rewardButtonText.text"));
        int[] money = Enumerable.Range(0, 4).Select(i => { Do("click RewardAdManager.showRewardAd"); return Pref("Money"); }).ToArray();
        // The rewards are 100, 200 and 300, then 300 again: 100, 300, 600, 900.
        Assert.Equal(new[] { 100, 300, 600, 900 }, money);
        Assert.Equal("WATCH VIDEO AD TO GET $300", Get("RewardAdManager.rewardButtonText.text"));
        // The vehicle shop's money text follows the new balance.
        Assert.Equal("900", Get("VehicleSelection.money"));

        Restart();
        // After a Restart the offer is $200, paying 900 + 200 = 1100.
        Assert.Equal("WATCH VIDEO AD TO GET $200", Get("RewardAdManager.rewardButtonText.text"));
        Do("click RewardAdManager.showRewardAd");
        Assert.Equal(1100, Pref("Money"));
    }

    [Fact]
    public void NoLoadedRewardAdSaysTryLater()
    {
        Start(ads: false);
        // With no reward ad loaded, the button says so, and clicking it pays nothing.
        Assert.Equal("NO VIDEO AD, TRY AGAIN LATER", Get("RewardAdManager.rewardButtonText.text"));
        Do("click RewardAdManager.showRewardAd");
        Assert.Equal("NO VIDEO AD, TRY AGAIN LATER", Get("RewardAdManager.rewardButtonText.text"));
        Assert.Equal(0, Pref("Money"));
    }

    [Fact]
    public void RatePromptShowsOnceALaunchAfterAPlay()
    {
        Start();
        // RateDialog stays 0 until a level has been played in this launch.
        Assert.Equal(0, Pref("RateDialog"));
        Assert.False(Active("RateDialog.rateDialog"));
        EarnInLevel(10);
        Assert.Equal(1, Pref("RateDialog"));
        Assert.True(Active("RateDialog.rateDialog") && Active("RateDialog.yesNoDialog") && !Active("RateDialog.mainDialog"));
        Do("click RateDialog.YesButton");
        Assert.True(!Active("RateDialog.yesNoDialog") && Active("RateDialog.mainDialog"));
        // Later closes the dialog without setting RateDialogHide.
        Do("click RateDialog.LaterButton");
        Assert.False(Active("RateDialog.rateDialog"));
        Assert.Equal(0, Pref("RateDialogHide"));

        Restart();
        // On the next launch the main dialog shows directly. Rating opens the store page and sets
        // RateDialogHide, after which RateDialog stays 0.
        Assert.True(!Active("RateDialog.yesNoDialog") && Active("RateDialog.mainDialog"));
        Do("click RateDialog.RateButton");
        Assert.Contains("OpenURL market://details?id=com.examplestudio.truckhero3d", Output);
        Assert.Equal(1, Pref("RateDialogHide"));
        Restart();
        Assert.Equal(0, Pref("RateDialog"));
    }

    [Fact]
    public void SocialSharesInvitesAndOpensLinks()
    {
        Start();
        Assert.False(Active("SocialSubscription.fbDialog") || Active("SocialSubscription.fbShareDialog") || Active("SocialSubscription.fbInviteDialog"));
        EarnInLevel(10);
        // After the first level only the share dialog shows. Sharing stores both flags and closes
        // it.
        Assert.True(Active("SocialSubscription.fbDialog") && Active("SocialSubscription.fbShareDialog") && !Active("SocialSubscription.fbInviteDialog"));
        Do("click SocialSubscription.shareToFacebookDialog");
        Assert.Contains("FB: share link https://play.google.com/store/apps/details?id=com.examplegames.racingintruck", Output);
        Assert.Equal(new[] { 1, 1 }, new[] { Pref("FacebookShared"), Pref("ShareDialogClosed") });
        Assert.False(Active("SocialSubscription.fbShareDialog") || Active("SocialSubscription.fbDialog"));

        EarnInLevel(10);
        // After the second level the invite dialog replaces the share dialog. The invite text is
        // logged twice.
        Assert.True(Active("SocialSubscription.fbInviteDialog") && !Active("SocialSubscription.fbShareDialog"));
        Do("click SocialSubscription.inviteToFacebookDialog");
        Assert.Equal(2, Count("Try this great game!"));
        Assert.Equal(new[] { 1, 1 }, new[] { Pref("FacebookInvited"), Pref("InviteDialogClosed") });

        Do("click SocialSubscription.goToFacebookPage", "click SocialSubscription.goToYouTube", "click SocialSubscription.goToInstagram", "click SocialSubscription.goMoreGames");
        foreach (string link in new[] { "fb://page/YOUR_FACEBOOK_PAGE_ID", "https://www.youtube.com/channel/YOUR_YOUTUBE_CHANNEL_ID", "https://www.instagram.com/examplestudio", "market://search?q=pub:ExampleStudio" })
        {
            Assert.Contains("OpenURL " + link, Output);
        }
    }

    [Fact]
    public void CookieBannerHidesForGoodOnceAgreed()
    {
        Start();
        // More info logs the policy link, and Agree hides the banner, which stays hidden after a
        // Restart.
        Do("click Cookies.CookieMoreInfo", "click Cookies.Agree");
        Assert.Contains("OpenURL http://tellario.com/policy.html", Output);
        Assert.False(Active("Cookies.cookies"));
        Restart();
        Assert.False(Active("Cookies.cookies"));
    }

    [Fact]
    public void InfoDialogShowsUntilClosedOnce()
    {
        Start();
        Assert.True(Active("InfoDialogManager.infoDialog"));
        // Once closed, the info dialog stays hidden on later launches.
        Do("click InfoDialogManager.closeInfoDialog");
        Restart();
        Assert.False(Active("InfoDialogManager.infoDialog"));
    }

    [Fact]
    public void ResolutionLabelFromTheScreenOrTheStoredChoice()
    {
        Start();
        // With nothing stored, the label shows the screen size, 2560 x 1440.
        Assert.Equal("2560 x 1440", Get("ResolutionPicker.resolutionButtonText.text"));

        // With a stored choice, the label still reads 2560 x 1440, while the stored width and
        // height become 1920 x 1080.
        Start("{\"Consent\":1,\"Resolution\":1,\"ResolutionWidth\":2560,\"ResolutionHeight\":1440}");
        Assert.Equal("2560 x 1440", Get("ResolutionPicker.resolutionButtonText.text"));
        Assert.Equal(new[] { 1920, 1080 }, new[] { Pref("ResolutionWidth"), Pref("ResolutionHeight") });
    }

    [Fact]
    public void MenuMusicFadesOutInALevelWhereAmbientSoundFadesIn()
    {
        Start();
        Assert.Equal("True", Get("MainMenuMusicFade.mainMenuMusicAudioSource.isPlaying"));
        Do("click SoundManagerInterface.ButtonClickSound");
        Assert.Equal("buttonSound", Get("SoundManager.audioSource1.lastOneShot.name"));

        // In the level, after 2.5 seconds the menu music instance is gone and the ambient source
        // plays at volume 0.5.
        PlayLevel();
        Do("wait 2.5");
        Assert.True(MainMenuMusicFade.instance == null);
        Assert.Equal("True", Get("SoundManager.audioSource1.isPlaying"));
        Assert.Equal("0.5", Get("SoundManager.audioSource1.volume"));
        Do("click SoundManagerInterface.PickupSound");
        Assert.Equal("pickupSound", Get("SoundManager.audioSource1.lastOneShot.name"));
    }

    [Fact]
    public void DragTurnsTheModelAndTheSpinnerTurnsByItself()
    {
        Start();
        Do("drag MouseRotateObject 2");
        // A drag of 2 turns the model to 358.55 degrees, that is 1.45 degrees back past zero.
        Assert.Equal(358.55f, float.Parse(Get("MouseRotateObject.transform.eulerAngles.y")), 1);
        float z = float.Parse(Get("Rotator.transform.eulerAngles.z"));
        Do("wait 1");
        // The spinner turns about 32 degrees in one second on its own.
        Assert.Equal(32f, float.Parse(Get("Rotator.transform.eulerAngles.z")) - z, 1);
    }
}
