// Tests of the rules the jobs rest on, related cases grouped.
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Each test starts a fresh run with Play.New, sometimes seeding the prefs file, then drives the
/// game by command names. It checks saved prefs, static game values, shown objects or printed text.
/// Play.Career walks from the menu into a career level with the engine started, which most gameplay
/// tests use. Tests that vary a case loop and call Play.New on each pass, so no static value or
/// pref carries over.
/// </summary>
public class RuleTests
{
    [Fact]
    public void BuyingAllLevelsNeedsAPaidPurchaseThenUnlocksEveryLevel()
    {
        Play.New();
        // This press comes before Store.AnswerPaid(true), so BuyAllLevels must stay 0 and level
        // 9's first child must still be shown.
        Play.Do("PlayGame", "CarrierMode", "WeatherSet 0", "wait 0.1", "BuyAllLevelsButton");
        Assert.Equal(0, Play.Saved("BuyAllLevels"));
        Assert.True(Play.ChildShown("LevelSelected 9", 0));
        Store.AnswerPaid(true);
        Play.Do("BuyAllLevelsButton");
        Assert.Equal(1, Play.Saved("BuyAllLevels"));
        Assert.False(Play.Shown("BuyAllLevelsButton"));
        // After the paid press, the first child of each of the ten level buttons, 0 to 9, is
        // hidden.
        for (int level = 0; level < 10; level++)
            Assert.False(Play.ChildShown("LevelSelected " + level, 0));
        Play.Do("LevelSelected 7");
        Assert.Equal(7, GameContants.currentLevel);
    }

    [Fact]
    public void PurchasesNeedEnoughCoinsAndVehicleBrowsingStopsAtTheEnds()
    {
        // With 150 coins seeded, Purchase must leave UNLOCK_VEHICLE1 at 0 and the coin text at
        // 150, and GoToGameplay must stay on VehicleSelection.
        Play.New("COINS_IN_HAND=150", "CurrentVehicle=1");
        Play.Do("PlayGame", "CarrierMode", "WeatherSet 0", "SelectLevel", "SelectVehicle");
        Assert.Equal("MainMenu", Player.SceneName);
        Assert.Equal(150, GameContants.coinsInHand);
        Assert.True(Play.ChildShown("VehicleSelection", 2));
        Play.Do("key Escape", "BackToMAin", "PlayGame", "FreeMode", "WeatherSet 0", "wait 0.1", "NextVehicle", "Purchase", "GoToGameplay");
        Assert.Equal("VehicleSelection", Player.SceneName);
        Assert.Equal("150", Play.Text("Coins"));
        Assert.True(Play.Shown("Purchase"));
        Assert.Equal(0, Play.Saved("UNLOCK_VEHICLE1"));
        // The extra press in each direction checks the clamp: three NextVehicle presses end at 3,
        // and four PreviousVehicle presses end at 0.
        Play.Do("NextVehicle", "NextVehicle", "NextVehicle");
        Assert.Equal(3, Play.Get<vehicleSelection>().vehiclenum);
        Play.Do("PreviousVehicle", "PreviousVehicle", "PreviousVehicle", "PreviousVehicle");
        Assert.Equal(0, Play.Get<vehicleSelection>().vehiclenum);
        Assert.True(Play.Shown("GoToGameplay"));
    }

    [Fact]
    public void ReplaysAndTheLastLevelUnlockNothing()
    {
        Play.New("UNLOCK_LEVEL=3");
        // With UNLOCK_LEVEL=3, three PrevLevel presses pick an earlier level, so completing it is
        // a replay: RateUsDialog shows and UnlockedLevel stays 3.
        Play.Do("PlayGame", "CarrierMode", "WeatherSet 0", "PrevLevel", "PrevLevel", "PrevLevel", "SelectLevel", "SelectVehicle", "wait 1.1");
        Play.Get<HUD>().showLevelCompleteDialog();
        Assert.True(Play.Find("RateUsDialog").activeSelf);
        Assert.Equal(3, GameContants.UnlockedLevel);
        // At UNLOCK_LEVEL=9 the career level is the last one, so completing it shows
        // LevelCompleteDialog and UnlockedLevel stays 9.
        Play.New("UNLOCK_LEVEL=9");
        Play.Career();
        Play.Get<HUD>().showLevelCompleteDialog();
        Assert.True(Play.Find("LevelCompleteDialog").activeSelf);
        Assert.Equal(9, GameContants.UnlockedLevel);
    }

    [Fact]
    public void RestartAfterADirectStartStaysInGameplay()
    {
        // Career via GoToLevelPlay and free mode via GoToGameplay each get the same pause and
        // restart steps.
        foreach (string start in new[] { "PlayGame,CarrierMode,WeatherSet 0,GoToLevelPlay", "PlayGame,FreeMode,WeatherSet 0,wait 0.1,GoToGameplay" })
        {
            Play.New();
            Play.Do(start.Split(','));
            Play.Do("wait 2.1", "StartVehicleEngine", "showLevelPausedDialogWithDelay 0", "gameRestart", "wait 1.1");
            Assert.Equal(1, Play.Printed("Scene Loading loaded"));
            Assert.Equal("Gameplay", Player.SceneName);
        }
    }

    [Fact]
    public void ParkingWaitsForAllFourContacts()
    {
        Play.New();
        Play.Career();
        Collider lot = Play.Find("Lot1").GetComponent<Collider>();
        Collider[] bus = Play.Find("Colliders").transform.Cast<Transform>().Select(t => t.GetComponent<Collider>()).ToArray();
        // Three of the four bus colliders touch the lot, so after 3 s the bus is still not
        // kinematic and the parking sprite stays hidden.
        foreach (Collider c in bus.Take(3))
            Player.Enter(lot, c);
        Play.Do("wait 3");
        Assert.False(Play.Find("Bus1").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Play.Get<HUD>().parkingSprite.gameObject.activeSelf);
        // The fourth contact starts the wait. At 4.9 s the bus is still not kinematic, and at 5.1
        // s it is.
        Player.Enter(lot, bus[3]);
        Play.Do("wait 4.9");
        Assert.False(Play.Find("Bus1").GetComponent<Rigidbody>().isKinematic);
        Play.Do("wait 0.2");
        Assert.True(Play.Find("Bus1").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public async Task EverySeatOfTheBusCanBeTaken()
    {
        Play.New();
        Play.Career();
        VehicleController bus = Play.Find("Bus1").GetComponent<VehicleController>();
        // The four calls run on a worker thread. A 5000 ms timeout means some call kept waiting
        // for a free seat.
        Task<SWS.PathManager[]> seats = Task.Run(() => Enumerable.Range(0, 4).Select(i => bus.getInSideTheVehiclePath()).ToArray());
        Assert.True(await Task.WhenAny(seats, Task.Delay(5000)) == seats, "a passenger found no free seat");
        Assert.Equal(4, (await seats).Distinct().Count());
    }

    [Fact]
    public void WeatherSetsSkyFogRainAndBusLight()
    {
        for (int weather = 0; weather < 4; weather++)
        {
            Play.New();
            Play.Career(weather);
            // Weather 0 is plain day, 1 adds fog and gray ambient light, 2 adds rain, and 3 uses
            // the night skybox. BusLight is on for 1 and 3.
            Assert.Equal(weather == 1, RenderSettings.fog);
            Assert.Equal(weather == 2, Play.Find("Rain").activeSelf);
            Assert.Equal(weather == 3 ? "NightSkybox" : "DaySkybox", RenderSettings.skybox.name);
            Assert.Equal(weather % 2 == 1, Play.Shown("BusLight"));
            if (weather < 3)
                Assert.Equal(weather == 1 ? Color.gray : Color.white, RenderSettings.ambientLight);
        }
    }
}
