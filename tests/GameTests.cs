/*
 * Drives the whole game through text commands, as a player would, and checks what each scene
 * leaves behind. The constructor resets every static and saved setting the tests read, captures
 * console output, then calls Player.Boot. Each test feeds "load", "wait", "click" and "drag"
 * commands to Player.Run in order. It then checks objects found by name in Engine.objects, the
 * PlayerPrefs values and the lines written to the console. Tests change shared statics and the
 * process-wide console writer, so the assembly attribute below turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the console start, as a player would, from fresh prefs and state.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Collects everything written to the console during one test; Count and Scene parse it line by
    /// line.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Runs before each test so no state carries over from an earlier test.
    /// </summary>
    public GameTests()
    {
        // Set before Boot, so anything Boot or later commands print lands in output.
        Console.SetOut(output);
        // Every test starts from empty prefs; the refused-purchase test relies on this when it
        // expects PlayerPrefs.all to stay empty.
        PlayerPrefs.DeleteAll();
        // Purchases are refused unless a test turns this on, as PaidProductsUnlockAndStopAds does.
        GoogleIAB.paysForTests = false;
        // The 1280×800 size is the one the loading-screen rect and the Hud position and throttle
        // asserts expect; ScreenFitWidensAt16By9 overrides it.
        Screen.width = 1280;
        Screen.height = 800;
        Menu.goPlane = false;
        // The chained assignment zeroes all three fields at once.
        MenuPage.lvlscore = MenuPage.currentLevel = MenuPage.planenumber = 0;
        MenuPage.lvlcoins = 0;
        MenuPage.fromlvlpage = false;
        AudioListener.volume = 1;
        // Boot comes last, after every reset it might read.
        Player.Boot();
    }

    /// <summary>
    /// Commands run strictly in sequence, so a "wait" placed before a "click" gives the scene time
    /// to tween in before the press.
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (var command in commands) Player.Run(command);
    }

    /// <summary>
    /// First throws if no object has that name and returns the earliest match when names repeat.
    /// </summary>
    static GameObject Obj(string name) => Engine.objects.First(g => g.name == name);
    static Vector3 At(string name) => Obj(name).transform.position;
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// Matches whole trimmed lines exactly, so a trailing "\r" from Windows line ends does not
    /// spoil a match.
    /// </summary>
    int Count(string line) => output.ToString().Split('\n').Count(l => l.Trim() == line);
    /// <summary>
    /// Takes the last line beginning with "scene " and cuts off those six characters, so "scene
    /// Store\r" yields "Store"; this throws if no scene line has been printed yet.
    /// </summary>
    string Scene => output.ToString().Split('\n').Last(l => l.StartsWith("scene ")).Trim().Substring(6);

    [Fact]
    public void MenuTweensInAsksForOneAdAndScrollsClouds()
    {
        // The store button starts at scale zero and is tweened in during the waits that follow.
        Assert.Equal(0, Obj("storebtn").transform.localScale.x);
        Play("wait 0.9");
        // At 0.9 s no interstitial has been asked for yet; by 2.9 s exactly one has.
        Assert.Equal(0, Count("[ad] interstitial"));
        Play("wait 2");
        Assert.Equal(1, Count("[ad] interstitial"));
        Assert.Equal(new Vector3(0, -0.02f), At("Aeroplane"));
        Assert.Equal(1, Obj("title2").GetComponent<Renderer>().material.color.a);
        Assert.Equal(0.95f, Obj("playbtn").transform.localScale.y, 0.001);
        Assert.Equal(1.5f, Obj("moregamesbtn").transform.localScale.x, 0.001);
        // The cloud texture scroll is expected to track Time.time × 0.02.
        Assert.Equal(Time.time * 0.02f, Obj("cloudes1").GetComponent<Renderer>().material.mainTextureOffset.x, 0.001);
    }

    [Fact]
    public void MenuButtonsActAfterTheirPress()
    {
        Play("wait 2", "click playbtn", "wait 0.8");
        Assert.InRange(At("Aeroplane").x, -10, -1);
        Assert.InRange(At("Aeroplane").y, 0, 1);
        Play("wait 0.5");
        Assert.Equal("Selectlevel", Scene);
        // Each pass goes from the scene just reached, so the order of pairs matters: storebtn and
        // settingsbtn are clicked from the menu.
        foreach (var (button, scene) in new[] { ("homebtn", "Menu"), ("storebtn", "Store"), ("homebtn", "Menu"), ("settingsbtn", "Settings") })
        {
            Play("wait 2", "click " + button, "wait 0.6");
            Assert.Equal(scene, Scene);
        }
        Play("wait 2", "click moregamesbtn", "wait 0.6");
        Assert.Equal(1, Count("[ad] more games page"));
    }

    [Fact]
    public void LevelSelectOpensOnlyUnlockedLevels()
    {
        Play("load Selectlevel");
        Assert.False(Obj("arrowright").activeSelf);
        Assert.Equal(1, Count("[ad] our own promotion"));
        // With fresh prefs level 2 is locked, so clicking it leaves the scene unchanged.
        Play("wait 2", "click level2");
        Assert.True(Obj("arrowright").activeSelf);
        Assert.False(Obj("arrowleft").activeSelf);
        Assert.Equal("Selectlevel", Scene);
        // Level 1 passes through the Loading scene once on its way to plane selection.
        Play("click level1", "wait 0.2");
        Assert.Equal(1, MenuPage.currentLevel);
        Assert.Equal("LEVEL1", selectlevel.selectedLevelName);
        Assert.Equal(1, Count("scene Loading"));
        Assert.Equal("TruckSelection", Scene);
    }

    [Fact]
    public void LoadingStretchesItsScreenAndLoadsTheTarget()
    {
        Loading.levelName = "Store";
        Play("load Loading");
        // The loading texture is stretched to the 1280×800 screen set in the constructor.
        Assert.Equal(new Rect(0, 0, 1280, 800), Obj("LoadingScreen").guiTexture.pixelInset);
        Play("wait 0.1");
        Assert.Equal("Store", Scene);
    }

    [Fact]
    public void PlaneSelectStartsTheRememberedLevelWithTheChosenPlane()
    {
        Play("load Selectlevel", "wait 2", "click level1", "wait 2");
        // The default plane count leaves plane 3 locked.
        Assert.True(Obj("lockTex3").activeSelf);
        Assert.False(Obj("sharebtn").activeSelf);
        Play("click arrowrighttsel", "wait 1.2", "click flightupg2", "wait 0.2");
        Assert.Equal(2, MenuPage.planenumber);
        Assert.Equal("LEVEL1", Scene);
        Play("load TruckSelection");
        // The share button is forced active here so the click can be tested; pressing it raises
        // Totalflights to 2.
        Obj("sharebtn").SetActive(true);
        Play("wait 2", "click sharebtn", "wait 0.6");
        Assert.Equal(2, Pref(GameEnums.Totalflights));
    }

    [Fact]
    public void LevelShowsTheChosenPlaneCameraAndControls()
    {
        MenuPage.planenumber = 2;
        Play("load LEVEL4", "wait 0.1");
        Assert.False(Obj("flight").activeSelf);
        Assert.True(Obj("flight2").activeSelf);
        Assert.Equal("Player", Obj("flight2").tag);
        Assert.Equal("Finish", Obj("flight").tag);
        Assert.Equal("flight2", planeactive.planename);
        Assert.Equal(At("cam"), At("Main Camera"));
        // 0.3827 is sin 22.5°, the quaternion y of a 45° turn about the y axis.
        Assert.Equal(0.3827f, Obj("Main Camera").transform.localRotation.y, 0.001);
        Assert.Equal(new Rect(0, 0, 85, 85), Obj("AccelerationKey").guiTexture.pixelInset);
        Play("drag GearBox 50");
        // A 50-pixel drag moves the throttle knob to 581 at this screen size.
        Assert.Equal(581, Obj("GearBox").guiTexture.pixelInset.y, 0.01);
        Assert.Equal(new Vector3(4, 4), At("Hud"));
    }

    [Fact]
    public void LevelCompleteBanksAdvancesAndGoesBackToMenu()
    {
        PlayerPrefs.SetInt(GameEnums.Totalscore, 10);
        PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 2);
        MenuPage.currentLevel = 2;
        MenuPage.lvlscore = 30;
        MenuPage.lvlcoins = 7;
        Play("load Levelcomplete", "wait 0.9");
        // The saved 10 plus the level's 30 gives 40.
        Assert.Equal(40, Pref(GameEnums.Totalscore));
        // Clearing level 2 with 2 unlocked raises the unlocked count to 3.
        Assert.Equal(3, Pref(GameEnums.TotalUnlockedLevs));
        Assert.Equal("30", Obj("lvlScoreTxt").GetComponent<TextMesh>().text);
        Assert.Equal("40", Obj("totalScoreTxt").GetComponent<TextMesh>().text);
        Assert.Equal(0, Count("[ad] interstitial"));
        // The interstitial comes only after about 2 s in total, not at 0.9 s.
        Play("wait 1.1");
        Assert.Equal(1, Count("[ad] interstitial"));
        Assert.True(Obj("cloudes3").GetComponent<Renderer>().material.mainTextureOffset.x > 0.1f);
        Play("click nextbtn", "wait 0.7");
        Assert.Equal("Menu", Scene);
        Assert.True(MenuPage.fromlvlpage);
        Assert.Equal(0, MenuPage.lvlcoins);
    }

    [Fact]
    public void LevelFailBanksAndRetriesTheSameLevel()
    {
        PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 2);
        MenuPage.currentLevel = 3;
        MenuPage.lvlscore = 5;
        Play("load Levelfail", "wait 2");
        // A fail at level 3 still raises the unlocked count from 2 to 3 and banks the 5 points.
        Assert.Equal(3, Pref(GameEnums.TotalUnlockedLevs));
        Assert.Equal(5, Pref(GameEnums.Totalscore));
        Assert.Equal(1, Count("[ad] interstitial"));
        Play("click retrybtn", "wait 0.7");
        Assert.Equal("LEVEL3", Scene);
        // Retry clears the level score before reloading the same level.
        Assert.Equal(0, MenuPage.lvlscore);
    }

    [Fact]
    public void GameWinBanksAdvancesAndTweensIn()
    {
        MenuPage.currentLevel = 10;
        MenuPage.lvlscore = 12;
        Play("load Gamewin");
        Assert.Equal(15, Obj("Mater").GetComponent<GUIText>().fontSize);
        Assert.Equal("12", Obj("totalScoreTxt").GetComponent<TextMesh>().text);
        // Winning at level 10 sets the unlocked count to 11.
        Assert.Equal(11, Pref(GameEnums.TotalUnlockedLevs));
        Assert.Equal(15, Obj("homebtn").transform.localPosition.z);
        Play("wait 2");
        Assert.Equal(0, Obj("homebtn").transform.localPosition.z);
        Assert.Equal(1, Obj("Title").GetComponent<Renderer>().material.color.a);
    }

    [Fact]
    public void StorePurchaseIsRefusedAndUnlocksNothing()
    {
        // Without payment one refusal line is printed for the planes product, Restore runs, and
        // nothing at all is saved.
        Play("load Store", "wait 2", "click unlockplanesbtn", "click unlockall2", "click noadsbtn", "click Restore", "wait 1");
        Assert.Equal(1, Count("purchase of YOUR_UNLOCKPLANES_PRODUCT_ID refused: not paid"));
        Assert.Equal(1, Count("in Restore"));
        Assert.Empty(PlayerPrefs.all);
    }

    [Fact]
    public void PaidProductsUnlockAndStopAds()
    {
        GoogleIAB.paysForTests = true;
        Play("load Store", "wait 2", "click unlockplanesbtn", "wait 1");
        // The planes product sets Totalflights to 5 and leaves levels untouched.
        Assert.Equal(5, Pref(GameEnums.Totalflights));
        Assert.Equal(0, Pref(GameEnums.TotalUnlockedLevs));
        Play("click unlockall2", "wait 1");
        Assert.Equal(11, Pref(GameEnums.TotalUnlockedLevs));
        Play("click noadsbtn", "wait 1");
        // ShowAd is called directly after the no-ads purchase and prints no interstitial.
        GameConfigs.Instance.ShowAd();
        Assert.Equal(0, Count("[ad] interstitial"));
    }

    [Fact]
    public void SoundButtonTogglesAndTheScreenStartsAsSaved()
    {
        Play("load Settings", "wait 2", "click soundbtn");
        Assert.Equal("muted", Obj("soundbtn").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("true", PlayerPrefs.GetString("muteon"));
        Assert.Equal(0, AudioListener.volume);
        // Reloading the scene shows the muted sprite again, read from the saved "muteon".
        Play("load Settings", "wait 2");
        Assert.Equal("muted", Obj("soundbtn").GetComponent<SpriteRenderer>().sprite.name);
        Play("click soundbtn");
        Assert.Equal("soundon", Obj("soundbtn").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("false", PlayerPrefs.GetString("muteon"));
        Assert.Equal(1, AudioListener.volume);
        Play("click soundbtn");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void MoreGamesOpensOnlyOnItsOwnTexture()
    {
        // A click on another texture must not open the more-games page.
        Play("load LEVEL1", "click GearRodKey");
        Assert.Equal(0, Count("[ad] more games page"));
        Play("click MoreGames");
        Assert.Equal(1, Count("[ad] more games page"));
    }

    [Fact]
    public void LevelLocksAndPadlocksFollowTheUnlockedCount()
    {
        PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 4);
        Play("load Selectlevel", "wait 2");
        // With 4 unlocked, only levels above 4 show padlocks and refuse to load.
        Assert.False(Obj("lock4").activeSelf);
        Assert.True(Obj("lock5").activeSelf);
        Play("click level5");
        Assert.Equal("Selectlevel", Scene);
        Play("click level4", "wait 0.2");
        Assert.Equal(4, MenuPage.currentLevel);
        Assert.Equal("TruckSelection", Scene);
    }

    [Fact]
    public void PlaneLocksFollowTheFlightCountAndLevels()
    {
        PlayerPrefs.SetInt(GameEnums.Totalflights, 2);
        PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 5);
        Play("load TruckSelection", "wait 2");
        Assert.False(Obj("lockTex3").activeSelf);
        Assert.True(Obj("lockTex4").activeSelf);
        // Three right pages reach plane 4, which stays locked while Totalflights is 2.
        Play("click arrowrighttsel", "wait 1.2", "click arrowrighttsel", "wait 1.2", "click arrowrighttsel", "wait 1.2", "click flightupg4", "wait 0.2");
        Assert.Equal("TruckSelection", Scene);
        // Raising Totalflights to 4 lets the same button start plane 4 without reloading.
        PlayerPrefs.SetInt(GameEnums.Totalflights, 4);
        Play("click flightupg4", "wait 0.2");
        Assert.Equal(4, MenuPage.planenumber);
        PlayerPrefs.SetInt(GameEnums.Totalflights, 2);
        Play("load TruckSelection", "wait 2", "click arrowrighttsel", "wait 1.2", "click arrowrighttsel", "wait 1.2", "click flightupg3", "wait 0.2");
        Assert.Equal(3, MenuPage.planenumber);
        // Loading plane selection with 8 levels unlocked unlocks plane 5 and saves Totalflights as
        // 5.
        PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 8);
        Play("load TruckSelection");
        Assert.False(Obj("lockTex5").activeSelf);
        Assert.Equal(5, Pref(GameEnums.Totalflights));
    }

    [Fact]
    public void ResultsUnlockNothingBelowTheUnlockedCount()
    {
        PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 5);
        MenuPage.currentLevel = 1;
        // Level complete moves currentLevel from 1 to 2 and Gamewin from 2 to 3; Levelfail keeps
        // it. An unlocked count of 5 is never lowered.
        Play("load Levelcomplete");
        Assert.Equal(2, MenuPage.currentLevel);
        Play("load Levelfail", "load Gamewin");
        Assert.Equal(3, MenuPage.currentLevel);
        Assert.Equal(5, Pref(GameEnums.TotalUnlockedLevs));
    }

    [Fact]
    public void ThrottleKnobIsHeldBetweenItsLines()
    {
        Play("load LEVEL1", "drag GearBox 300");
        // The knob is clamped at 640 on an upward drag and at 416 on a downward one at this screen
        // size.
        Assert.Equal(640, Obj("GearBox").guiTexture.pixelInset.y, 0.01);
        Play("drag GearBox -400");
        Assert.Equal(416, Obj("GearBox").guiTexture.pixelInset.y, 0.01);
    }

    [Fact]
    public void PagingArrowsStopAtBothEnds()
    {
        Play("load Selectlevel", "wait 2", "click arrowright", "wait 1");
        // One page moves the level strip 15 units left; the second left click at page 0 has no
        // effect.
        Assert.Equal(-15, At("Bikes").x);
        Assert.False(Obj("arrowright").activeSelf);
        Play("click arrowleft", "wait 1", "click arrowleft", "wait 1");
        Assert.Equal(0, At("Bikes").x);
        Play("load TruckSelection", "wait 2");
        // The strip stops at −60 (four pages of 15), so the fifth right click finds its arrow
        // hidden.
        for (int i = 0; i < 5; i++) Play("click arrowrighttsel", "wait 1.2");
        Assert.Equal(-60, At("Bikes").y);
        Assert.False(Obj("arrowrighttsel").activeSelf);
        Play("click arrowlefttsel", "wait 1.2");
        Assert.Equal(-45, At("Bikes").y);
        Assert.True(Obj("arrowrighttsel").activeSelf);
    }

    [Fact]
    public void SettingsStartFromASavedFalse()
    {
        PlayerPrefs.SetString("muteon", "false");
        // A saved "false" restores full volume even though volume starts at 0 here.
        AudioListener.volume = 0;
        Play("load Settings", "wait 2");
        Assert.Equal(1, AudioListener.volume);
        Play("click soundbtn");
        Assert.Equal("true", PlayerPrefs.GetString("muteon"));
    }

    [Fact]
    public void ScreenFitWidensAt16By9()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Play("load LEVEL1");
        // At 16:10 the Hud sits at x 4; 4 × (16/9) / (16/10) gives 4.444, and the width scale 2
        // becomes 2.222 by the same ratio.
        Assert.Equal(4.444f, At("Hud").x, 0.001);
        Assert.Equal(2.222f, Obj("Hud").transform.localScale.x, 0.001);
        Assert.Equal(2, Obj("Hud").transform.localScale.y);
        Assert.Equal(2.222f, Obj("HudXY").transform.localScale.y, 0.001);
    }
}
