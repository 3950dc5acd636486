// One test for each thing a player does, played through the start's scenes and commands.
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Each test starts from Play.New, which takes saved values as key=value strings. It then drives
/// the game with Play.Do command strings and checks scenes, shown objects, texts, sounds and saved
/// values.
/// </summary>
public class JobTests
{
    /// <summary>
    /// These are read through SoundManager.Instance on every use, so after a scene change they
    /// point at whichever instance is current then.
    /// </summary>
    static AudioSource Music { get { return SoundManager.Instance.musicAudioSource; } }
    static AudioSource Sounds { get { return SoundManager.Instance.soundAudioSource; } }

    [Fact]
    public void MenuOpensWithLoadingImageThenIconsMusicAndSavedProgress()
    {
        // The loading image is expected to stay up to just before 3 seconds and to be gone at 3.0,
        // with the icons appearing at that moment.
        Play.New("UNLOCK_LEVEL=3", "UNLOCK_VEHICLE2=1", "COINS_IN_HAND=250");
        Play.Do("wait 2.9");
        Assert.True(Play.Shown("LoadingImage"));
        Assert.False(Play.Shown("MoreGamesIcon1"));
        Play.Do("wait 0.1");
        Assert.False(Play.Shown("LoadingImage"));
        Assert.True(Play.Shown("MoreGamesIcon1"));
        Assert.Equal("MenuMusic", Music.clip.name);
        Assert.Equal(3, GameContants.UnlockedLevel);
        // Index 0 is unlocked with no saved value and index 2 is unlocked by UNLOCK_VEHICLE2=1, so
        // UNLOCK_VEHICLEn maps to index n. That gives {true, false, true, false}.
        Assert.Equal(new[] { true, false, true, false }, GameContants.UnlockedVehiclesStatus);
        Assert.Equal("250", Play.Text("Coins"));
        // The saved coins are printed with a trailing space, and only once during menu start-up.
        Assert.Equal(1, Play.Printed("score 250 "));

        // The saved value changes after the menu has loaded. After a round trip to
        // VehicleSelection and back, UnlockedLevel still reads 3, so the new value is not read
        // again on return.
        PlayerPrefs.SetInt("UNLOCK_LEVEL", 5);
        Play.Do("PlayGame", "FreeMode", "WeatherSet 0", "wait 0.1", "BackToMain", "wait 0.1");
        Assert.Equal("MainMenu", Player.SceneName);
        Assert.Equal(3, GameContants.UnlockedLevel);
    }

    [Fact]
    public void ModeAndWeatherAreSavedAndLeadToLevelsOrVehicles()
    {
        Play.New();
        Play.Do("wait 3", "PlayGame");
        Assert.False(Play.Shown("MoreGamesIcon1"));
        Assert.True(Play.Shown("EnvironmentSelection"));
        // CarrierMode saves Mode 0 and opens level selection in the same scene. FreeMode, at 481,
        // saves Mode 1 and loads the VehicleSelection scene instead. WeatherSet saves its argument
        // as Weather.
        Play.Do("CarrierMode", "WeatherSet 2");
        Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
        Assert.Equal(2, PlayerPrefs.GetInt("Weather"));
        Assert.True(Play.Shown("LevelSelection"));
        Play.Do("BackToMAin", "PlayGame", "FreeMode", "WeatherSet 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
        Assert.Equal("VehicleSelection", Player.SceneName);
    }

    [Fact]
    public void MenuLevelsWrapShowTheLockAndRefuseLockedOnes()
    {
        // Trace of the level browser: NextLevel moves from 1 to 2, which is locked, so child 2
        // (the lock) shows and SelectLevel is refused. Three PrevLevel steps go 2, 1, 0, 9, so
        // there are ten levels and they wrap. NextLevel then goes from 9 back to 0, which is
        // unlocked and shows LevelImage1.
        Play.New("UNLOCK_LEVEL=1", "CurrentVehicle=1");
        Play.Do("PlayGame", "CarrierMode", "WeatherSet 0", "NextLevel");
        Assert.Equal(2, GameContants.currentLevel);
        Assert.True(Play.ChildShown("LevelBrowser", 2));
        Play.Do("SelectLevel");
        Assert.False(Play.Shown("VehicleSelection"));
        Play.Do("PrevLevel", "PrevLevel", "PrevLevel");
        Assert.Equal(9, GameContants.currentLevel);
        Play.Do("NextLevel");
        Assert.Equal(0, GameContants.currentLevel);
        Assert.False(Play.ChildShown("LevelBrowser", 2));
        Assert.Equal("LevelImage1", Play.Sprite("LevelImage"));
        Play.Do("SelectLevel");
        Assert.True(Play.Shown("VehicleSelection"));
        Assert.False(Play.Shown("LevelSelection"));
        // Child 2 of the vehicle panel is expected to show because saved vehicle 1 is not
        // unlocked; index 1 is false by default, as at 460.
        Assert.True(Play.ChildShown("VehicleSelection", 2));
    }

    [Fact]
    public void MenuVehicleIsBoughtThenPlayedThroughLoading()
    {
        Play.New("COINS_IN_HAND=300");
        // ActiveBuss 1 in the free-mode vehicle scene makes vehicle 1 current before the
        // carrier-mode run reaches vehicle selection.
        Play.Do("PlayGame", "FreeMode", "WeatherSet 0", "wait 0.1", "ActiveBuss 1", "BackToMain", "wait 0.1", "PlayGame", "CarrierMode", "WeatherSet 0", "SelectLevel");
        Assert.True(Play.ChildShown("VehicleSelection", 2));
        // The first SelectVehicle buys the locked vehicle: 300 - 200 = 100 coins, matching the
        // price of 200 checked at 559. Only the second SelectVehicle goes on to loading.
        Play.Do("SelectVehicle");
        Assert.Equal(100, Play.Saved("COINS_IN_HAND"));
        Assert.False(Play.ChildShown("VehicleSelection", 2));
        Play.Do("SelectVehicle");
        Assert.Equal("Loading", Player.SceneName);
        // Ten single frames are stepped, and the dots text is read after each. At least two
        // different dot strings must appear, so the text changes within ten frames.
        string[] dots = Enumerable.Range(0, 10).Select(i => { Player.Frame(); return Play.Text("Dots"); }).ToArray();
        Assert.Contains(" . ", dots);
        Assert.Contains(" .  . ", dots);
        Play.Do("wait 1");
        Assert.Equal("Gameplay", Player.SceneName);
        Assert.True(Play.Shown("Bus2"));

        // After a restart, the purchase and the lower coin count are still there, so both were
        // saved.
        Play.Restart();
        Assert.True(GameContants.UnlockedVehiclesStatus[1]);
        Assert.Equal(100, GameContants.coinsInHand);
    }

    [Fact]
    public void LevelGridShowsLocksAndLoadsVehicleSelectionAfterFourSeconds()
    {
        Play.New();
        Play.Do("PlayGame", "CarrierMode", "WeatherSet 0", "wait 0.1");
        // Child 0 of each grid button is its lock: hidden for level 0, shown for level 1 when
        // nothing is saved.
        Assert.False(Play.ChildShown("LevelSelected 0", 0));
        Assert.True(Play.ChildShown("LevelSelected 1", 0));
        Play.Do("LevelSelected 1");
        Assert.True(Play.Shown("LevelSelection"));
        Play.Do("BackToMAin");
        Assert.False(Play.Shown("LevelSelection"));
        Assert.True(Play.Shown("MainMenu"));
        Play.Do("PlayGame", "CarrierMode", "WeatherSet 0", "LevelSelected 0");
        Assert.True(Play.Shown("LoadingImage"));
        Assert.False(Play.Shown("LevelSelection"));
        // The scene is still MainMenu at 3.9 seconds and is VehicleSelection by 4.1 seconds, so
        // the load falls between them.
        Play.Do("wait 3.9");
        Assert.Equal("MainMenu", Player.SceneName);
        Play.Do("wait 0.2");
        Assert.Equal("VehicleSelection", Player.SceneName);
    }

    [Fact]
    public void VehicleSelectionBuysSavesAndPaintsTheBus()
    {
        Play.New("COINS_IN_HAND=500", "UNLOCK_VEHICLE2=1");
        Play.Do("PlayGame", "FreeMode", "WeatherSet 0", "wait 0.1");
        Assert.Equal("500", Play.Text("Coins"));
        // NextVehicle moves from vehicle 0 to 1, shown by Bus2. Colour index 1 paints that bus's
        // material blue.
        Play.Do("NextVehicle", "ChangeCurrentVehicleColour 1");
        Assert.Equal(Color.blue, Play.Find("Bus2").GetComponent<SetColorInGameplay>().carRenderer.material.color);
        Assert.Equal("200", Play.Text("Price"));
        Assert.False(Play.Shown("GoToGameplay"));
        // The purchase takes 500 - 200 = 300 coins and saves both the coins and UNLOCK_VEHICLE1.
        // GoToGameplay then shows for the now-owned vehicle.
        Play.Do("Purchase");
        Assert.Equal("300", Play.Text("Coins"));
        Assert.Equal(300, Play.Saved("COINS_IN_HAND"));
        Assert.Equal(1, Play.Saved("UNLOCK_VEHICLE1"));
        Assert.True(Play.Shown("GoToGameplay"));
        Play.Do("NextVehicle");
        // Vehicle 2 was unlocked by UNLOCK_VEHICLE2=1, so GoToGameplay shows without a purchase.
        Assert.True(Play.Shown("GoToGameplay"));
        // ActiveBuss saves CurrentVehicle, and ChangeCurrentVehicleColour saves Colour. The
        // redcolor command then puts the material named Red on Bus2.
        Play.Do("ActiveBuss 1", "ChangeCurrentVehicleColour 3", "redcolor");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentVehicle"));
        Assert.Equal(3, PlayerPrefs.GetInt("Colour"));
        Assert.Equal("Red", Play.Find("Bus2").GetComponent<SetColorInGameplay>().carRenderer.material.name);
        Play.Do("GoToGameplay", "wait 0.1");
        Assert.Equal("Gameplay", Player.SceneName);
        Assert.True(Play.Shown("Bus2"));
    }

    [Fact]
    public void SettingsToggleSoundAndSetTheControls()
    {
        Play.New();
        // A single press of the music button is expected to set the music volume to 0 and swap the
        // button's sprite to MusicOff.
        Play.Do("showSettingMenu", "MusicOnOffBTN true");
        Assert.True(Play.Shown("Settings"));
        Assert.Equal(0, Music.volume);
        Assert.Equal("MusicOff", Play.Sprite("MusicOnOffBTN true"));
        Play.Do("MusicOnOffBTN true", "SoundOnOffBTN true");
        // Two calls are made straight on MainMenus with false. The expected end state is music
        // back at volume 1 with the MusicOn sprite, and sound off with the SoundOff sprite.
        Play.Get<MainMenus>().MusicOnOffBTN(false);
        Play.Get<MainMenus>().SoundOnOffBTN(false);
        Assert.Equal(1, Music.volume);
        Assert.Equal("MusicOn", Play.Sprite("MusicOnOffBTN true"));
        Assert.False(SoundManager.Instance.isSoundOnOff());
        Assert.Equal("SoundOff", Play.Sprite("SoundOnOffBTN true"));
        // Control mode 0 is the steering wheel and mode 1 the accelerometer; mode 2 turns both
        // off.
        for (int mode = 0; mode < 3; mode++)
        {
            Play.Do("ChangeVehicleControls " + mode);
            Assert.Equal(mode == 0, RCC_Settings.Instance.useSteeringWheelForSteering);
            Assert.Equal(mode == 1, RCC_Settings.Instance.useAccelerometerForSteering);
            // The first child image is enabled on every button except the chosen one. For mode 1,
            // the images of buttons 0 and 2 are on and button 1's is off.
            for (int button = 0; button < 3; button++)
                Assert.Equal(button != mode, Play.Find("ChangeVehicleControls " + button).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled);
        }
        Assert.False(Play.Shown("CommonBG"));
        // SwitchMenuMode shows the common background and stops the main camera's Animator.
        Play.Do("SwitchMenuMode");
        Assert.True(Play.Shown("CommonBG"));
        Assert.False(Camera.main.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void BackKeyClosesTheTopmostPanelThenQuits()
    {
        Play.New();
        // The 3-second wait lets the loading image go before Escape is tested. Escape then closes
        // only the settings panel and does not quit.
        Play.Do("wait 3", "showSettingMenu", "key Escape");
        Assert.False(Play.Shown("Settings"));
        Assert.False(Player.Quitting);
        // Each Escape steps back one panel: vehicle selection to level selection, then to the main
        // menu with its icons. Only the Escape at 621, with no panel left open, sets
        // Player.Quitting.
        Play.Do("PlayGame", "CarrierMode", "WeatherSet 0", "SelectLevel", "key Escape");
        Assert.True(Play.Shown("LevelSelection"));
        Assert.False(Play.Shown("VehicleSelection"));
        Play.Do("key Escape");
        Assert.True(Play.Shown("MainMenu"));
        Assert.True(Play.Shown("MoreGamesIcon1"));
        Assert.False(Play.Shown("ModeSelection"));
        Assert.False(Player.Quitting);
        Play.Do("key Escape");
        Assert.True(Player.Quitting);
    }

    [Fact]
    public void StoreLinksOpenTheDeveloperAndMarketPages()
    {
        Play.New();
        Play.Do("MoreGames", "RateUs");
        Assert.Equal(1, Play.Printed("Open URL: " + GameContants.MoreGames));
        Assert.Equal(1, Play.Printed("Open URL: market://details?id=" + GameContants.RateUS));
        Play.Career();
        Play.Get<HUD>().showLevelRateUsDialogWithDelay(0);
        Play.Do("wait 0.1", "RateUs RateUsDialog");
        Assert.False(Play.Shown("RateUsDialog"));
        Assert.Equal(2, Play.Printed("Open URL: market://details?id=" + GameContants.RateUS));
    }

    [Fact]
    public void RemoveAdsAndCoinPacksChangeNothingUnpaidAndAreSavedWhenPaid()
    {
        Play.New();
        // Unpaid, RemoveAds and BuyCoins100 each print "not paid", giving 2. Coins, the saved
        // RemoveAds flag and the RemoveAds button all stay as they were.
        Play.Do("RemoveAds", "CoinsPurchase", "BuyCoins100");
        Assert.Equal(2, Play.Printed("not paid"));
        Assert.True(Play.Shown("RemoveAds"));
        Assert.Equal(0, GameContants.coinsInHand);
        Assert.Equal(0, Play.Saved("RemoveAds"));
        // A second CoinsPurchase closes the coins panel opened at 643, so it is opened again at
        // 652 before buying.
        Play.Do("CoinsPurchase");
        Assert.False(Play.Shown("CoinsPanel"));

        // Once payments are answered as paid, the packs add up to 100 + 250 = 350 coins, both held
        // and saved. RemoveAds is saved as 1, its button hides, and showAdds then prints no "Ad
        // shown".
        Store.AnswerPaid(true);
        Play.Do("RemoveAds", "CoinsPurchase", "BuyCoins100", "BuyCoins250");
        Assert.False(Play.Shown("RemoveAds"));
        Assert.Equal(1, Play.Saved("RemoveAds"));
        Assert.Equal(350, Play.Saved("COINS_IN_HAND"));
        Assert.Equal(350, GameContants.coinsInHand);
        Play.Get<AdsCallingManager>().showAdds();
        Assert.Equal(0, Play.Printed("Ad shown"));
    }

    [Fact]
    public void GameplayStartsWithTheSavedBusAtTheLevelSpawn()
    {
        // Saved CurrentVehicle=2 selects Bus3 and leaves Bus1 inactive. Colour=3 gives that bus
        // the Silver material.
        Play.New("UNLOCK_LEVEL=2", "UNLOCK_VEHICLE2=1", "CurrentVehicle=2", "Colour=3");
        Play.Career(3);
        Transform bus = Play.Find("Bus3").transform;
        Assert.True(bus.gameObject.activeSelf);
        Assert.False(Play.Find("Bus1").activeSelf);
        Assert.Equal(Play.Find("Spawn3").transform.position, bus.position);
        // The bus is expected at Spawn3 facing a yaw of 90 degrees. The driver stands 8 units
        // along world x from the bus.
        Assert.Equal(90, bus.eulerAngles.y, 2);
        Assert.Equal(bus.position + new Vector3(8, 0, 0), Play.Find("Driver").transform.position);
        Assert.NotNull(Play.Find("Level3(Clone)"));
        Assert.Equal("GameplayMusic", Music.clip.name);
        // The timer reads minutes:seconds.tenths and starts between 8:10 and 8:19.9. That fits the
        // 497-second run at 686 ending in 0:x.x, followed by failure within 1.5 seconds more.
        Assert.Matches(@"^8:1\d\.\d$", Play.Text("Timer"));
        Assert.Equal("/2", Play.Text("PassengerTarget"));
        Assert.True(Play.Find("Minimap").GetComponent<MapCanvasController>().enabled);
        Assert.Equal("Silver", bus.GetComponent<SetColorInGameplay>().carRenderer.material.name);
        Assert.Same(bus.GetComponent<RCC_CarControllerV3>(), Play.Get<HUD>().currentVehicle);
    }

    [Fact]
    public void CareerCountdownFailsOnceAndFreeModeHasNone()
    {
        Play.New();
        Play.Career();
        Play.Do("wait 497");
        Assert.Matches(@"^0:\d\.\d$", Play.Text("Timer"));
        Assert.False(Play.Shown("LevelFailedDialog"));
        Play.Do("wait 1.5");
        Assert.True(Play.Shown("LevelFailedDialog"));
        // The count of printed "Ad shown" lines is taken at failure and must not grow over the
        // next 5 seconds, so failure is handled once.
        int ads = Play.Printed("Ad shown");
        Assert.True(ads > 0);
        Play.Do("wait 5");
        Assert.Equal(ads, Play.Printed("Ad shown"));

        Play.New();
        // In free mode, 600 seconds pass with an empty timer and no failure. The bus stays at
        // FreeModeSpawn and no level prefab is made.
        Play.Do("PlayGame", "FreeMode", "WeatherSet 0", "wait 0.1", "GoToGameplay", "wait 600");
        Assert.Equal("", Play.Text("Timer"));
        Assert.False(Play.Shown("LevelFailedDialog"));
        Assert.Equal(Play.Find("FreeModeSpawn").transform.position, Play.Find("Bus1").transform.position);
        Assert.Null(Play.Find("Level1(Clone)"));
    }

    [Fact]
    public void DriveControlsPauseResumeAndDialogs()
    {
        Play.New();
        Play.Career();
        Assert.True(Play.Find("Bus1").GetComponent<RCC_CarControllerV3>().enabled);
        Assert.False(Play.Shown("StartVehicleEngine"));
        Assert.True(Play.Shown("VehicleControls"));
        // While paused, the timer text must not change over 2 seconds. After gameResumed it must
        // change within 1 second, and the dialog panel must close.
        Play.Do("showLevelPausedDialogWithDelay 0", "wait 0.1");
        Assert.True(Play.Shown("PausedDialog"));
        string time = Play.Text("Timer");
        Play.Do("wait 2");
        Assert.Equal(time, Play.Text("Timer"));
        Play.Do("gameResumed", "wait 1");
        Assert.NotEqual(time, Play.Text("Timer"));
        Assert.False(Play.Shown("DialogPanel"));
        Play.Do("showLevelObjectiveDialogWithDelay 0");
        Assert.Equal("Obj 01", Play.Text("Objective"));
        Play.Get<HUD>().showLevelRateUsDialog();
        // The rate dialog closes while the objective dialog stays open. The horn becomes the
        // current sound clip, and CloseAnimation hides itself while the joystick shows.
        Play.Do("CloseCurrentDialog RateUsDialog", "playHorn 5", "wait 0.1", "CloseAnimation");
        Assert.False(Play.Shown("RateUsDialog"));
        Assert.True(Play.Shown("ObjectiveDialog"));
        Assert.Equal("Horn", Sounds.clip.name);
        Assert.True(Play.Shown("JoyStick"));
        Assert.False(Play.Shown("CloseAnimation"));
    }

    [Fact]
    public void ParkingBoardsPassengersPaysCoinsAndCompletesOnTheLastLot()
    {
        Play.New("UNLOCK_LEVEL=2");
        Play.Career();
        GameObject bus = Play.Find("Bus1");
        UnityEngine.UI.Image fill = Play.Get<HUD>().parkingSprite;
        // The parking image's fill is read twice, 0.2 seconds apart, and must grow between them.
        Play.Do("drive Lot1", "wait 0.2");
        float filled = fill.fillAmount;
        Play.Do("wait 0.2");
        Assert.True(fill.fillAmount > filled);
        // About 5 seconds into the lot, the bus is held kinematic and its front door runs the
        // DoorOpenFront controller.
        Play.Do("wait 4.7");
        Assert.True(bus.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("DoorOpenFront", bus.GetComponent<VehicleController>().doors[0].GetComponent<Animator>().runtimeAnimatorController.name);
        // After the first lot, one passenger has boarded, 100 coins are saved and Lot2 shows.
        // Passenger1 sits two levels below an object named Colliders.
        Play.Do("wait 6");
        Assert.Equal("1", Play.Text("Passengers"));
        Assert.Equal(100, Play.Saved("COINS_IN_HAND"));
        Assert.True(Play.Shown("Lot2"));
        Assert.Equal("Colliders", Play.Find("Passenger1").transform.parent.parent.name);
        Play.Do("wait 7");
        Assert.False(bus.GetComponent<Rigidbody>().isKinematic);
        // Leaving the lot after 1 second hides the fill image. The next full stop at Lot2
        // completes the level with 2 passengers and no further coins saved, still 100.
        Play.Do("drive Lot2", "wait 1", "leave");
        Assert.False(fill.gameObject.activeSelf);
        Play.Do("wait 2", "drive Lot2", "wait 16");
        Assert.Equal("LevelLoader", Play.Find("Passenger1").transform.parent.name);
        Assert.Equal("2", Play.Text("Passengers"));
        Assert.Equal(100, Play.Saved("COINS_IN_HAND"));
        Assert.True(Play.Shown("LevelCompleteDialog"));
        Play.Do("showHomeScreen", "wait 0.1");
        Assert.Equal("100", Play.Text("Coins"));
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextLevelAndGoesOn()
    {
        Play.New();
        Play.Career();
        // This run completes on Lot1 within 15 seconds, showing the rate dialog and an ad. It
        // saves UNLOCK_LEVEL 1, and showNextLevel then loads Level2 through the Loading scene.
        Play.Do("drive Lot1", "wait 15");
        Assert.True(Play.Shown("LevelCompleteDialog"));
        Assert.True(Play.Shown("RateUsDialog"));
        Assert.True(Play.Printed("Ad shown") > 0);
        Assert.Equal(1, Play.Saved("UNLOCK_LEVEL"));
        Play.Do("showNextLevel");
        Assert.Equal("Loading", Player.SceneName);
        Play.Do("wait 3.2");
        Assert.NotNull(Play.Find("Level2(Clone)"));
        // Restarting from the pause dialog reloads Gameplay on the same level, Level2. Home from
        // pause at 780 returns to MainMenu.
        Play.Do("StartVehicleEngine", "showLevelPausedDialogWithDelay 0", "gameRestart", "wait 1.1");
        Assert.Equal("Gameplay", Player.SceneName);
        Assert.NotNull(Play.Find("Level2(Clone)"));
        Play.Do("wait 2.1", "StartVehicleEngine", "showLevelPausedDialogWithDelay 0", "showHomeScreen", "wait 0.1");
        Assert.Equal("MainMenu", Player.SceneName);
    }

    [Fact]
    public void TrafficComesNearThePlayerAndTheBusStopsForIt()
    {
        Play.New();
        Play.Do("PlayGame", "FreeMode", "WeatherSet 0", "wait 0.1", "GoToGameplay", "wait 2.1", "StartVehicleEngine");
        Transform player = Play.Find("LevelLoader").transform, walker = Play.Find("Pedestrian1").transform;
        // Every pedestrian and car starts 10 to 50 units from LevelLoader. After the player is
        // moved to x = -500, the pedestrian is again 10 to 50 units away within 5 seconds.
        foreach (Transform t in Play.Find("Pedestrians").transform.Cast<Transform>().Concat(Play.Find("Cars").transform.Cast<Transform>()))
            Assert.InRange(Vector3.Distance(t.position, player.position), 10, 50);
        Vector3 before = walker.position;
        Play.Do("wait 1");
        // The pedestrian is expected to cover 1 to 3 units in one second.
        Assert.InRange(Vector3.Distance(before, walker.position), 1, 3);
        player.position = new Vector3(-500, 0, 0);
        Play.Do("wait 5");
        Assert.InRange(Vector3.Distance(walker.position, player.position), 10, 50);

        Transform traffic = Play.Find("TrafficBus").transform;
        Assert.True(traffic.position.z > 50);
        // Driving into the traffic bus holds its z still over 3 seconds. After leave, it moves on
        // within 16 seconds.
        Play.Do("drive TrafficBus", "wait 0.1");
        float stopped = traffic.position.z;
        Play.Do("wait 3");
        Assert.Equal(stopped, traffic.position.z);
        Play.Do("leave", "wait 16");
        Assert.True(traffic.position.z > stopped);
    }

    [Fact]
    public void MinimapCameraFollowsTheBusAndItsHeading()
    {
        Play.New();
        Play.Career();
        Transform radar = Play.Find("MinimapCamera").transform, bus = Play.Find("Bus1").transform;
        Play.Do("wait 5");
        // After 5 seconds, the minimap camera matches the bus's 90-degree heading and sits over
        // the bus in x and z. Its height is 20 to 23.1, and it keeps tracking z once the bus
        // drives to Lot1.
        Assert.Equal(90, radar.eulerAngles.y, 0);
        Assert.Equal(bus.position.x, radar.position.x, 1);
        Assert.Equal(bus.position.z, radar.position.z, 1);
        Assert.InRange(radar.position.y, 20, 23.1);
        Play.Do("drive Lot1", "wait 0.1");
        Assert.Equal(bus.position.z, radar.position.z, 1);
    }

    [Fact]
    public void OneSoundManagerLivesOnAndResultSoundsMuteTheMusic()
    {
        Play.New();
        SoundManager first = SoundManager.Instance;
        Play.Do("PlayGame", "FreeMode", "WeatherSet 0", "wait 0.1", "BackToMain", "wait 0.1");
        Assert.Equal("MainMenu", Player.SceneName);
        // After a round trip through scenes, only one SoundManager and one AdsCallingManager are
        // live, and the instance is the first one.
        Assert.Single(Player.Live(), g => g.GetComponent<SoundManager>() != null);
        Assert.Single(Player.Live(), g => g.GetComponent<AdsCallingManager>() != null);
        Assert.Same(first, SoundManager.Instance);
        // Result sounds mute the music: sound 2 plays LevelComplete, PlayMusic(0) unmutes, and
        // sound 1 mutes again with no wait in between.
        SoundManager.Instance.PlaySound(2);
        Play.Do("wait 0.1");
        Assert.True(Music.mute);
        Assert.Equal("LevelComplete", Sounds.clip.name);
        SoundManager.Instance.PlayMusic(0);
        Assert.False(Music.mute);
        SoundManager.Instance.PlaySound(1);
        Assert.True(Music.mute);
    }
}
