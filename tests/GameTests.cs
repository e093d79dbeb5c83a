/*
 * Checks the game's scripts on the laid-out scene: before each test the constructor clears prefs,
 * the ad result and the static unlock counters, then builds a fresh scene with Program.Layout. A
 * test then taps buttons by object and method name, advances the clock with Engine.Run, and reads
 * positions, active flags, texts and prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time on the engine's static scene.
public class GameTests
{
    /// <summary>
    /// The clearing must come before Layout, because the scripts wake inside Layout's Load and may
    /// read prefs and the static counters there.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Advertisement.Result = ShowResult.Finished;
        AdManager.LevelsUnlocked = AdManager.UpgradeUnlocked = 0;
        Program.Layout();
    }

    static GameObject Find(string name) => Program.Find(name);

    static bool Active(string name) => Find(name).activeSelf;

    [Fact]
    public void GameModesPageSlidesInAndUnlocksEachModeOnce()
    {
        PlayerPrefs.SetInt("LevelsUnlcoked_Circuit", 2);
        Program.Tap("GameModeSelection", "Open");
        Engine.Run(2);
        Assert.Equal("(-594, 310, 0)", Find("BackBtn").transform.localPosition.ToString());
        Assert.Equal(-417, Find("GameMode1").transform.localPosition.x);
        Assert.Equal(428, Find("GameMode2").transform.localPosition.x);
        Assert.Equal(24, Find("GameMode3").transform.localPosition.y);
        // With Circuit progress alone both modes stay locked and no popup opens.
        Assert.True(Active("TimeTrialLockObj") && Active("EliminationLockObj") && !Active("GameModeUnlockPop"));

        // After this pref the next Open unlocks Time Trial: its lock and unlock text hide and the
        // popup opens with that name.
        PlayerPrefs.SetInt("LevelsUnlcoked_LapKnockOut", 3);
        Program.Tap("GameModeSelection", "Open");
        Engine.Run(2);
        Assert.False(Active("TimeTrialLockObj") || Active("TimeTrialModeUnlockTxt"));
        Assert.True(Active("EliminationLockObj") && Active("GameModeUnlockPop"));
        Assert.Equal("Time Trial", Find("GameModeUnlockPop").GetComponent<Text>().text);

        // A third Open leaves the popup hidden, and after a fresh Layout the lock is off straight
        // after Open, with no clock run, so the unlock is kept in prefs or statics, which Layout
        // does not clear.
        Program.Tap("GameModeSelection", "Open");
        Engine.Run(2);
        Assert.False(Active("GameModeUnlockPop"));
        Program.Layout();
        Program.Tap("GameModeSelection", "Open");
        Assert.False(Active("TimeTrialLockObj"));

        PlayerPrefs.SetInt("LevelsUnlcoked_CheckPoints", 5);
        Program.Tap("GameModeSelection", "Open");
        Engine.Run(2);
        Assert.False(Active("EliminationLockObj") || Active("EliminationModeUnlockTxt"));
        Assert.Equal("Elimination", Find("GameModeUnlockPop").GetComponent<Text>().text);
    }

    [Fact]
    public void UnlockAllSetsProgressAndToastsASecondLater()
    {
        // The unlock writes its prefs at once, checked before any clock run: every car key 1 and
        // every level key TotalLvls.
        Program.Tap("FakeUnlockGame", "UnlockAllLevelsAndCars");
        for (int i = 1; i <= RGSK.MenuManager.TotalCars; i++) Assert.Equal(1, PlayerPrefs.GetInt("CarsUnlcoked_" + i, 0));
        foreach (var type in new[] { "Circuit", "LapKnockOut", "CheckPoints" })
            Assert.Equal(RGSK.MenuManager.TotalLvls, PlayerPrefs.GetInt("LevelsUnlcoked_" + type, 0));
        // The toast is still hidden after 45 steps (0.9 s) and shown after 55 (1.1 s), so it comes
        // about a second after the tap.
        Engine.Run(0.9f);
        Assert.False(Active("Toast"));
        Engine.Run(0.2f);
        Assert.Equal("All Levels and Autos are Unlocked", Find("Toast").GetComponent<Text>().text);
        Assert.True(Active("Toast") && !Active("FakeUnlockGame"));
    }

    [Fact]
    public void UnlockAllOfferHidesItselfWhenLevelsAndUpgradesAreFree()
    {
        // No Run follows this Layout, so the offer is hidden while the scripts wake.
        AdManager.LevelsUnlocked = AdManager.UpgradeUnlocked = 1;
        Program.Layout();
        Assert.False(Active("FakeUnlockGame"));
    }

    [Fact]
    public void UpgradePageShowsCoinsAndOfferAndPagesThroughCars()
    {
        StoreManager.AddCoins(50);
        Program.Tap("UpgradePage", "Open");
        Assert.Equal("50", Find("UpgradePage").GetComponent<UpgradePageHandler>().coinsTxt.text);
        Assert.True(Active("UnlockAll"));
        // Each row taps a button, runs one second, then expects the car named "down" at -5.64 and
        // "up" at 0.2: Next from Car1 raises Car2, Next again Car3, Prev back to Car2.
        foreach (var (tap, down, up) in new[] { ("Next", 1, 2), ("Next", 2, 3), ("Prev", 3, 2) })
        {
            Program.Tap("UpgradePage", tap + "BtnClick");
            Engine.Run(1);
            Assert.Equal(-5.64f, Find("Car" + down).transform.localPosition.y);
            Assert.Equal(0.2f, Find("Car" + up).transform.localPosition.y);
        }
    }

    [Fact]
    public void UpgradePageWithAllCarsUnlockedHidesOfferOnLastCar()
    {
        Program.Tap("FakeUnlockGame", "UnlockAllLevelsAndCars");
        Program.Tap("UpgradePage", "Open");
        Assert.False(Active("UnlockAll"));
        Program.Tap("UpgradePage", "PrevBtnClick");
        // With all cars unlocked, one Prev lands on index 3 of 0 to 4, the index just before the
        // last car.
        Assert.Equal(RGSK.MenuManager.TotalCars - 2, Find("UpgradePage").GetComponent<UpgradePageHandler>().SelectedCarIndex);
    }

    [Fact]
    public void WatchVideoAddsCoinsOnlyWhenWatchedToTheEnd()
    {
        Program.Tap("UpgradePage", "Open");
        // A skipped video leaves coins at 0 and shows no toast; a finished one adds 200, refreshes
        // the text, shows "Coins Added" and plays the button sound.
        Advertisement.Result = ShowResult.Skipped;
        Program.Tap("UpgradePage", "WatchVideoBtnClick");
        Assert.True(StoreManager.GetCoins() == 0 && !Active("Toast"));
        Advertisement.Result = ShowResult.Finished;
        Program.Tap("UpgradePage", "WatchVideoBtnClick");
        Assert.Equal("200", Find("UpgradePage").GetComponent<UpgradePageHandler>().coinsTxt.text);
        Assert.Equal("Coins Added", Find("Toast").GetComponent<Text>().text);
        Assert.True(Active("Toast") && Find("Sound_Button").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void StopAllSoundsStopsEverySource()
    {
        Program.Tap("Sound_Manager", "Stop_AllSounds");
        // The six children are the AudioSources Add made from Sound_Manager's fields, including
        // the two Layout set playing.
        for (int i = 0; i < 6; i++) Assert.False(Find("Sound_Manager").transform.GetChild(i).GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ArrowPanelsScrollBothWaysAndReset()
    {
        float Offset(string name) => Find(name).GetComponent<Renderer>().material.mainTextureOffset.x;
        // At speed 2 for 350 × 0.02 = 7 s the offset would reach 14; ending near 4 within the 0 to
        // 10.05 band fits one return to zero on passing 10 (14 − 10 = 4), mirrored for the left
        // arrow.
        for (int i = 0; i < 350; i++)
        {
            Engine.Run(0.02f);
            Assert.InRange(Offset("ArrowRight"), 0, 10.05f);
            Assert.InRange(Offset("ArrowLeft"), -10.05f, 0);
        }
        Assert.InRange(Offset("ArrowRight"), 3.9f, 4.1f);
        Assert.InRange(Offset("ArrowLeft"), -4.1f, -3.9f);
    }

    [Fact]
    public void WayPointsFollowTheCarEachDelay()
    {
        // Markers are clones of the hidden WayPointObject, named as Instantiate names them.
        GameObject[] Markers() => Engine.scene.Where(g => g.name == "WayPointObject(Clone)").ToArray();
        Program.Tap("WayPoints", "StartGeneratePoints");
        // The first marker appears between 0.98 and 1.02 s after the start, the second between
        // 2.98 and 3.02 s, two seconds (delayTime) apart.
        Engine.Run(0.98f);
        Assert.Empty(Markers());
        Engine.Run(0.04f);
        Assert.Equal("(0, 0.3, 0)", Markers().Single().transform.position.ToString());
        // A marker takes the car's position when it appears, raised 0.3 in y: (5, 0, 7) gives (5,
        // 0.3, 7).
        Find("PlayerCar").transform.position = new Vector3(5, 0, 7);
        Engine.Run(1.96f);
        Assert.Single(Markers());
        Engine.Run(0.04f);
        Assert.Equal("(5, 0.3, 7)", Markers()[1].transform.position.ToString());
    }
}
