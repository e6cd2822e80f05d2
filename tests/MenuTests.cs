/*
 * Starts the game anew through Play and walks the title splash, the loading screen, the main
 * menu's buttons and panels, and the ad. Menu() waits out the 12 s of loading, so its tests begin
 * on the menu buttons. Each click is aimed inside the rectangle that an earlier assertion shows
 * for the button it targets.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The title splash, the main menu and its ad.
/// </summary>
public class MenuTests
{
    [Fact]
    public void TitleSplashShowsHelpAndBarWhileItLoadsTheMenu()
    {
        NewGame();
        // On the first frame the splash shows Help and an empty 280-wide bar with a fill of width
        // 0. The menu scene loads on the second frame.
        Run("wait 0.02");
        Assert.Contains("DrawTexture (0,0,800,480) Help", Driver.screen);
        Assert.Contains("DrawTexture (240,427.2,280,24) progressBarEmpty", Driver.screen);
        Assert.Contains("DrawTexture (240,427.2,0,24) progressBarFull", Driver.screen);
        Assert.DoesNotContain("scene loaded: live_manue", Driver.events);
        Run("wait 0.02");
        Assert.Contains("scene loaded: live_manue", Driver.events);
    }

    [Fact]
    public void MenuShowsLoadingBarFillingThenButtonsAfterElevenSeconds()
    {
        NewGame();
        Run("wait 5");
        Assert.Contains("DrawTexture (0,0,800,480) Loading", Driver.screen);
        var fill = Driver.screen.Single(l => l.EndsWith(" progressBarFull"));
        // Over the next six seconds the fill changes. The play, more and help buttons appear only
        // between 11 and 11.2 s.
        Run("wait 6");
        Assert.NotEqual(fill, Driver.screen.Single(l => l.EndsWith(" progressBarFull")));
        Assert.DoesNotContain("Button (330,400,150,60) play", Driver.screen);
        Run("wait 0.2");
        Assert.Contains("Button (330,400,150,60) play", Driver.screen);
        Assert.Contains("Button (80,400,150,60) more", Driver.screen);
        Assert.Contains("Button (570,400,150,60) help", Driver.screen);
    }

    [Fact]
    public void LevelPickerOpensLevelOneIgnoresLockedLevelsAndCloses()
    {
        Menu();
        // 400,430 is inside play at (330,400,150,60) and opens the picker. Five slots show a lock,
        // and level 1's slot does not.
        Run("click 400 430");
        Assert.Contains("DrawTexture (0,0,800,480) levels panel", Driver.screen);
        Assert.Equal(5, Driver.screen.Count(l => l.EndsWith(" lock")));
        Assert.DoesNotContain("Button (230,235,50,65) lock", Driver.screen);
        // Clicking a locked slot produces no events at all. 30,450 closes the picker.
        Run("click 380 240");
        Assert.Empty(Driver.events);
        Run("click 30 450");
        Assert.Contains("Button (330,400,150,60) play", Driver.screen);
        Run("click 400 430", "click 220 240");
        Assert.Contains("activity indicator: Large", Driver.events);
        Assert.Equal("scene loaded: level1", Driver.events.Last());
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void WonLevelUnlocksTheNextInThePicker()
    {
        Level1();
        gui_script.currentscore = 3;
        // Winning, then choosing menu at 590,357 and play, opens the picker with one lock fewer.
        // The same 380,240 click that did nothing before now loads level2.
        Run("wait 0.1", "click 590 357", "wait 0.02", "click 400 430");
        Assert.Equal(4, Driver.screen.Count(l => l.EndsWith(" lock")));
        Assert.DoesNotContain("Button (400,235,50,65) lock", Driver.screen);
        Run("click 380 240");
        Assert.Contains("scene loaded: level2", Driver.events);
    }

    [Fact]
    public void HelpShowsHelpPictureUntilBack()
    {
        Menu();
        // 600,420 is inside help at (570,400,150,60), and 760,40 goes back.
        Run("click 600 420");
        Assert.Contains("DrawTexture (0,0,800,480) Help", Driver.screen);
        Run("click 760 40");
        Assert.Contains("Button (330,400,150,60) play", Driver.screen);
    }

    [Fact]
    public void MoreGamesOpensTheStorePage()
    {
        Menu();
        Run("click 150 430");
        Assert.Contains(Driver.events, e => e.StartsWith("URL opened: https://play.google.com/store/apps/developer"));
    }

    [Fact]
    public void EscapeShowsQuitPanelOnceLoadedNoClosesYesQuits()
    {
        NewGame();
        // Escape is ignored while the menu is still loading. Once loading is over, it opens the
        // quit panel.
        Run("wait 1", "key Escape");
        Assert.DoesNotContain("DrawTexture (0,0,800,480) quitpanel", Driver.screen);
        Run("wait 11");
        Assert.Contains("DrawTexture (0,0,800,480) quitpanel", Driver.screen);
        // 540,340 closes the panel without quitting, and 290,340 quits.
        Run("click 540 340");
        Assert.Contains("Button (330,400,150,60) play", Driver.screen);
        Assert.False(Driver.quit);
        Run("key Escape", "click 290 340");
        Assert.Contains("quit", Driver.events);
        Assert.True(Driver.quit);
    }

    [Fact]
    public void SoundButtonShowsWhileOffAndTurnsSoundOn()
    {
        Menu();
        Assert.DoesNotContain("Button (10,9,60,60) sound off", Driver.screen);
        // The sound button is drawn only while sound is off. Clicking it turns sound on and plays
        // the Menu sound.
        live_manue.IsSound = false;
        Run("wait 0.02");
        Assert.Contains("Button (10,9,60,60) sound off", Driver.screen);
        Run("click 40 40");
        Assert.True(live_manue.IsSound);
        Assert.Contains("audio played: Menu", Driver.events);
        Assert.DoesNotContain("Button (10,9,60,60) sound off", Driver.screen);
    }

    [Fact]
    public void InterstitialIsAskedForOnAwakeAndShownOnce()
    {
        NewGame();
        // The interstitial is shown once within the first second, and no ad is shown in the second
        // after that.
        Run("wait 1");
        Assert.Equal(1, Count("ad shown: " + AdmobInterstitial.InterUnit_Id));
        Run("wait 1");
        Assert.DoesNotContain(Driver.events, e => e.StartsWith("ad shown"));
    }
}
