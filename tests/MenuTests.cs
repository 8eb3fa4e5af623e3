/*
 * Drives the main menu scene. Level locks follow the saved unlocklevel value, and buttons move
 * between pages and dialogs with a click sound. The mode buttons, name input, country choice and
 * level and difficulty buttons save PlayerPrefs and load the ground scene, while the rewarded
 * video and purchases unlock content. Game.New starts a fresh launch with the given saved prefs,
 * and Game.Relaunch restarts while keeping them, so progress persistence is checked across
 * launches.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// A level counts as open when its Lock overlay is inactive.
    /// </summary>
    static bool Open(int level) { return !Game.Find("Lock" + level).activeSelf; }
    /// <summary>
    /// Child 1 of a locked level's overlay is the badge. The tests show it only on the first locked
    /// level: level 2 when one level is open, and level 4 when three are.
    /// </summary>
    static bool Badge(int level) { return !Open(level) && Game.Find("Lock" + level).transform.GetChild(1).gameObject.activeSelf; }

    [Fact]
    public void M1_FirstLaunchOpensLevelOneAsSavedProgressDoes()
    {
        Game.New();
        Assert.Equal(1, PlayerPrefs.GetInt("unlocklevel"));
        Assert.True(Open(1));
        Assert.False(Open(2));
        Assert.True(Badge(2));
        // The screen command lists visible items, and locked levels carry a "(locked)" suffix.
        Assert.Contains("Level2(locked)", Game.Do("click Play", "click Career", "click Next", "screen"));
        Assert.DoesNotContain("Level1(locked)", Game.Do("screen"));
        // Relaunching keeps the saved progress of one open level.
        Game.Relaunch();
        Assert.True(Open(1));
        Assert.False(Open(2));

        Game.New(("unlocklevel", 3));
        Assert.True(Open(1) && Open(2) && Open(3));
        Assert.False(Open(4));
        Assert.True(Badge(4));
        Assert.False(Badge(2));
        MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
        // The menu player materials use the menu's own pad textures.
        Assert.Same(menu.ptex1, menu.pmat1.GetTexture("_MainTex"));
        Assert.Same(menu.ptex2, menu.pmat2.GetTexture("_MainTex"));
        // RemoveAds appears between 1.4 s and 1.6 s after launch, and menuLight between 1.6 s and
        // 2.6 s.
        Game.Do("wait 1.4");
        Assert.False(Game.Find("RemoveAds").activeSelf);
        Game.Do("wait 0.2");
        Assert.True(Game.Find("RemoveAds").activeSelf);
        Assert.False(Game.Find("menuLight").activeSelf);
        Game.Do("wait 1");
        Assert.True(Game.Find("menuLight").activeSelf);
    }

    [Fact]
    public void M2_PagesAndDialogsOpenCloseAndClick()
    {
        Game.New();
        string printed = Game.Do("click Play");
        Assert.True(Game.Find("ModeSelection").activeSelf);
        Assert.False(Game.Find("Page1").activeSelf);
        printed += Game.Do("click ModesBack", "click Exit");
        Assert.True(Game.Find("Page1").activeSelf);
        Assert.True(Game.Find("ExitDialog").activeSelf);
        printed += Game.Do("click ExitNo", "click RateUs");
        Assert.False(Game.Find("ExitDialog").activeSelf);
        Assert.True(Game.Find("RateUsDialog").activeSelf);
        printed += Game.Do("click RateUsClose");
        Assert.False(Game.Find("RateUsDialog").activeSelf);
        // The six clicks are Play, ModesBack, Exit, ExitNo, RateUs and RateUsClose, and each plays
        // one ButtonClick sound.
        Assert.Equal(6, Regex.Matches(printed, "sound\\] MainMenu: ButtonClick").Count);
        Assert.Contains("(the game quit)", Game.Do("click Exit", "click ExitYes"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void M3_ArcadeAndTimerModesLoadTheGroundWithTheirScore()
    {
        Game.New();
        // Arcade loads scene 1 with modeNum 0 and its score in DisplayScoreText, leaving TimeScore
        // blank.
        Game.Do("click Play", "click ArcadeMode", "wait 0.1");
        Assert.Equal(1, Engine.sceneIndex);
        Assert.Equal(0, MainMenuScript.modeNum);
        Assert.Equal("Score: 0", Game.Get<Text>("DisplayScoreText").text);
        Assert.Equal("", Game.Get<Text>("TimeScore").text);

        Game.New();
        // Timer mode uses modeNum 1 and shows its score in TimeScore instead.
        Game.Do("click Play", "click TimerMode", "wait 0.1");
        Assert.Equal(1, MainMenuScript.modeNum);
        Assert.Equal("Score: 0", Game.Get<Text>("TimeScore").text);

        Game.New();
        // The loading variant shows the Loading panel and reaches the ground within 0.3 s.
        Game.Do("click Play", "click TimerModeLoading");
        Assert.True(Game.Find("Loading").activeSelf);
        Game.Do("wait 0.3");
        Assert.Equal(1, Engine.sceneIndex);
        Assert.Equal(1, MainMenuScript.modeNum);
        Assert.Equal("Score: 0", Game.Get<Text>("TimeScore").text);
    }

    [Fact]
    public void M4_TypedNameIsSavedAndShownOnLevelSelection()
    {
        Game.New();
        string screen = Game.Do("click Play", "click Career", "type NameInput Shaheen Ali", "click Next", "screen");
        Assert.Equal("Shaheen Ali", PlayerPrefs.GetString("username"));
        // Removing "\r" keeps the comparison independent of line endings. The typed name is saved
        // under username and shown on the level selection panel.
        Assert.Contains("[LevelSelectionPanel]\n  usernameLevelSelection: Shaheen Ali", screen.Replace("\r", ""));
    }

    [Fact]
    public void M5_CountryShowsItsHighlightModelNameBadgeAndPads()
    {
        // The arrays are parallel and indexed by country: the select button, highlight, model,
        // display name and in-game badge.
        string[] buttons = { "PAK", "ENG", "India", "WI", "Bangla", "AUS" };
        string[] highlights = { "PakBig", "EngBig", "IndiaBig", "WIBig", "BanglaBig", "AusBig" };
        string[] models = { "pakistanModel", "englandModel", "indiaModel", "westIndiesModel", "bangladeshModel", "australiaModel" };
        string[] names = { "PAKISTAN", "ENGLAND", "INDIA", "WEST INDIES", "BANGLADESH", "AUSTRALIA" };
        string[] badges = { "PAK", "ENG", "IND", "WI", "BAN", "AUS" };
        for (int c = 0; c < 6; c++)
        {
            Game.New();
            Game.Do("click Play", "click Career", "click Select" + buttons[c]);
            for (int other = 0; other < 6; other++)
            {
                // Selecting a country shows only its own highlight and model.
                Assert.Equal(other == c, Game.Find(highlights[other]).activeSelf);
                Assert.Equal(other == c, Game.Find(models[other]).activeSelf);
            }
            Assert.Equal(names[c], Game.Get<Text>("countryText").text);
            Game.Do("click Next", "click Level1", "click Easy", "wait 0.3");
            Assert.Equal(badges[c], Game.Get<Text>("countryName").text);
            // The choice carries into the ground as the country badge and as the pad texture on
            // every player material.
            Assert.All(LevelManager.instance.playerMaterials, m => Assert.Equal("Pad" + badges[c], m.GetTexture("_MainTex").name));
        }
    }

    [Fact]
    public void M6_LevelAndDifficultyLoadThatLevelThroughTheLoadingBar()
    {
        Game.New(("unlocklevel", 5));
        // Picking Level3 stores LevelNo 3 and opens the difficulty choice.
        Game.Do("click Play", "click Career", "click Next", "click Level3");
        Assert.True(Game.Find("EasyHard").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
        Game.Do("click Hard");
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
        Assert.True(Game.Find("Loading").activeSelf);
        float before = Game.Get<Slider>("loadingBar").value;
        Game.Do("wait 0.1");
        // The loading bar advances within 0.1 s, and the scene loads by 0.3 s.
        Assert.True(Game.Get<Slider>("loadingBar").value > before);
        Game.Do("wait 0.2");
        Assert.Equal(1, Engine.sceneIndex);
        Assert.Equal("3", Game.Get<Text>("levelText").text);
        Game.New(("unlocklevel", 5));
        Game.Do("click Play", "click Career", "click Next", "click Level2", "click Easy", "wait 0.3");
        Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
        Assert.Equal("2", Game.Get<Text>("levelText").text);
    }

    [Fact]
    public void M7_RewardedVideoOpensOneMoreLevelUpToTen()
    {
        Game.New(("unlocklevel", 2));
        Game.Do("click Play", "click Career", "click Next", "click WatchVideo");
        // A rewarded video raises unlocklevel by one, here from 2 to 3, and the badge moves to
        // level 4.
        Assert.Equal(3, PlayerPrefs.GetInt("unlocklevel"));
        Assert.True(Open(3));
        Assert.True(Badge(4));
        Assert.False(Badge(3));

        Game.New(("unlocklevel", 10));
        Game.Do("click Play", "click Career", "click Next", "click WatchVideo");
        // The unlock stops at 10.
        Assert.Equal(10, PlayerPrefs.GetInt("unlocklevel"));

        Game.New(("unlocklevel", 2));
        GoogleMobileAds.Api.RewardedAd.available = false;
        // With no ad available, the click opens NoVideoDialog and leaves progress unchanged.
        Game.Do("click Play", "click Career", "click Next", "click WatchVideo");
        Assert.True(Game.Find("NoVideoDialog").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));
    }

    [Fact]
    public void M8_PurchasesChangeNothingUnpaidAndTakeEffectPaid()
    {
        Game.New(("unlocklevel", 2));
        string printed = Game.Do("wait 1.6", "click RemoveAds", "click UnlockAll", "wait 2");
        // Unpaid purchases print a "not paid" line and change neither the button nor the prefs.
        Assert.Contains("purchase of removead not paid", printed);
        Assert.Contains("purchase of unlockall not paid", printed);
        Assert.True(Game.Find("RemoveAds").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("removead"));
        Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));

        // Once paid, RemoveAds and UnlockAll hide their buttons, and after a relaunch all ten
        // levels stay open.
        Billing.Store.SetPaidForTest(true);
        Game.Do("click RemoveAds", "click UnlockAll");
        Assert.False(Game.Find("RemoveAds").activeSelf);
        Assert.False(Game.Find("UnlockAll").activeSelf);
        Game.Relaunch();
        Game.Do("wait 2");
        Assert.False(Game.Find("RemoveAds").activeSelf);
        Assert.True(Enumerable.Range(1, 10).All(Open));
    }
}
