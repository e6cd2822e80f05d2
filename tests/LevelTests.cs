/*
 * Drives level 1 through the Play helpers and checks the HUD lines, events and scene objects that
 * each command leaves behind. Every test starts from Level1(), so the menu's loading screen is
 * over and the level is one frame in. Driver.screen and Driver.events hold only recent output, so
 * each assertion looks at what the latest commands produced. Hud and gui_script read the HUD of
 * the scene that is loaded now, which is why a test sets their values again after a restart
 * reloads the level.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// A level: its HUD and end panels, the dinosaurs, the water and the breath effect.
/// </summary>
public class LevelTests
{
    [Fact]
    public void HudShowsCountdownScoreHealthAndControls()
    {
        Level1();
        Assert.Contains("Box (608,19.2,200,40) Time  02:38", Driver.screen);
        Assert.Contains("Box (40,52.8,200,40)   : 0/3", Driver.screen);
        Assert.Contains("DrawTexture (10,4,130,39) h01", Driver.screen);
        Assert.Contains("Button (730,9,60,59) pau", Driver.screen);
        Assert.Contains("DrawTexture (696,364.8,80,80) fir", Driver.screen);
        Assert.Contains("DrawTexture (16,48,32,32) targettexture", Driver.screen);
        Assert.Contains("DrawTexture (680,225.6,104,104) zoom", Driver.screen);
        Assert.DoesNotContain(Driver.screen, l => l.StartsWith("VerticalSlider"));
        // The slider is left out until this static flag is set, and it then shows with the value
        // 0.
        gui_script.ShowZoomSlider = true;
        Run("wait 2");
        // Two seconds of play take the countdown from 02:38 to 02:36.
        Assert.Contains("Box (608,19.2,200,40) Time  02:36", Driver.screen);
        Assert.Contains("VerticalSlider (720,144,80,96) 0", Driver.screen);
    }

    [Fact]
    public void TimerTextAndFontScaleToAnotherScreen()
    {
        NewGame(1600, 960);
        // At 1600x960 every menu rectangle doubles. The play button (330,400,150,60) becomes
        // (660,800,300,120), which holds 800,860, and the level-1 slot at 220,240 becomes 440,480.
        Run("wait 12", "click 800 860", "click 440 480", "wait 0.02");
        // The time box moves from 608,19.2 to 1216,38.4, twice its position at 800x480.
        Assert.Contains("Box (1216,38.4,200,40) Time  02:38", Driver.screen);
        Assert.Equal(44, Hud.labels.fontSize);
    }

    [Fact]
    public void PauseStopsSceneUntilResumeAndOffersRestartAndMenu()
    {
        Level1();
        // 760,40 lies inside the pause button at (730,9,60,59).
        Run("click 760 40");
        Assert.Contains("DrawTexture (0,0,800,480) d", Driver.screen);
        Assert.Contains("Button (190,300,120,54) resume", Driver.screen);
        Assert.DoesNotContain("Button (730,9,60,59) pau", Driver.screen);
        Assert.True(gui_script.stopescene);
        // 250,325 lies inside resume at (190,300,120,54).
        Run("click 250 325");
        Assert.Contains("Button (730,9,60,59) pau", Driver.screen);
        Assert.False(gui_script.stopescene);
        // The clicks at 420 and 590 on the resume row reload level1 and go to live_manue.
        Run("click 760 40", "click 420 325");
        Assert.Contains("scene loaded: level1", Driver.events);
        Run("click 760 40", "click 590 325");
        Assert.Contains("scene loaded: live_manue", Driver.events);
    }

    [Fact]
    public void ResumeAddsTheWholeSecondsPausedToTheDeadline()
    {
        Level1();
        // The pause starts after 5.48 s of play and lasts 3.7 s.
        Run("wait 5.48", "click 760 40");
        Run("wait 3.7", "click 250 325");
        Assert.Equal(164, Hud.timeDuration);
        // The clock shows five seconds gone from 02:38, so the 3.7 s spent paused did not count
        // against the countdown.
        Assert.Contains("Box (608,19.2,200,40) Time  02:33", Driver.screen);
    }

    [Fact]
    public void TimeOverDisablesThePlayAndShowsFailedPanel()
    {
        Level1();
        // This shortens the level's time so that the failed panel comes up within the 2.1 s wait.
        Hud.timeDuration = 3;
        Run("wait 2.1");
        Assert.Contains("DrawTexture (80,70,650,400) failed", Driver.screen);
        Assert.Contains("Button (180,330,180,60) restart", Driver.screen);
        Assert.Contains("Button (460,330,180,60) menu", Driver.screen);
        Assert.Contains("audio stopped: HUD", Driver.events);
        // After time is over, nothing tagged dragon, gun or joyestack is left in the scene.
        Assert.Empty(GameObject.FindGameObjectsWithTag("dragon").Concat(GameObject.FindGameObjectsWithTag("gun")).Concat(GameObject.FindGameObjectsWithTag("joyestack")));
        // 270,360 is inside restart at (180,330,180,60), and 550,360 is inside menu at
        // (460,330,180,60).
        Run("click 270 360");
        Assert.Contains("scene loaded: level1", Driver.events);
        // The restart loaded a new HUD, so its time has to be shortened again.
        Hud.timeDuration = 3;
        Run("wait 2.1", "click 550 360");
        Assert.Contains("scene loaded: live_manue", Driver.events);
    }

    [Fact]
    public void TargetScoreUnlocksNextLevelAndShowsWonPanel()
    {
        Level1();
        // Killing all three dinosaurs takes 5, 5 and 3 hits and brings the score to 3/3.
        foreach (var (dinosaur, hits) in new[] { ("spinosaurus", 5), ("stegosaurus", 5), ("triceratops", 3) })
            Run(Enumerable.Repeat("hit " + dinosaur, hits).ToArray());
        Run("wait 0.04");
        Assert.Contains("DrawTexture (80,70,650,400) you won", Driver.screen);
        Assert.Contains("Button (360,330,120,54) restart", Driver.screen);
        Assert.Contains("Button (530,330,120,54) menu", Driver.screen);
        Assert.Contains("PlayerPrefs LockedLevel2 = 2", Driver.events);
        Assert.Empty(GameObject.FindGameObjectsWithTag("gun"));
        // 420,357 is inside restart at (360,330,120,54).
        Run("click 420 357");
        Assert.Contains("scene loaded: level1", Driver.events);
        Run("wait 0.02");
        // Setting the score to 3 brings back the won panel without any hits. The click at 250,357,
        // left of both listed buttons, then loads level2.
        gui_script.currentscore = 3;
        Run("wait 0.04", "click 250 357");
        Assert.Contains("scene loaded: level2", Driver.events);
    }

    [Fact]
    public void KilledPlayerGetsFailedPanelWithRestartAndMenu()
    {
        Level1();
        // A health of zero sets kill and brings up the failed panel on the next frame.
        gui_script.HEALTH = 0;
        Run("wait 0.04");
        Assert.True(gui_script.kill);
        Assert.Contains("DrawTexture (80,70,650,400) failed", Driver.screen);
        Assert.Empty(GameObject.FindGameObjectsWithTag("dragon"));
        Run("click 270 360");
        Assert.Contains("scene loaded: level1", Driver.events);
        Run("wait 0.02");
        gui_script.HEALTH = 0;
        Run("wait 0.04", "click 550 360");
        Assert.Contains("scene loaded: live_manue", Driver.events);
    }

    [Fact]
    public void HealthBandsChangeEveryTenAndOnlyZeroKills()
    {
        Level1();
        // Health starts at 120. The bar picture changes at 110, the width grows from 130 to 180 at
        // 40, and at 10 no bar is drawn at all, which SingleOrDefault turns into null.
        foreach (var (health, band) in new[] { (111, "130,39) h01"), (110, "130,39) h02"), (41, "130,39) h08"), (40, "180,39) h09"), (11, "180,39) h11"), (10, null) })
        {
            gui_script.HEALTH = health;
            Run("wait 0.02");
            // Substring(18) removes "DrawTexture (10,4," and keeps the width, height and picture
            // name, for example "130,39) h01".
            Assert.Equal(band, Driver.screen.Where(l => l.StartsWith("DrawTexture (10,4,")).Select(l => l.Substring(18)).SingleOrDefault());
            Assert.False(gui_script.kill);
        }
        gui_script.HEALTH = 0;
        Run("wait 0.02");
        Assert.Contains("DrawTexture (10,4,130,39) h12", Driver.screen);
        Assert.True(gui_script.kill);
    }

    [Theory]
    [InlineData("spinosaurus", "bite")]
    [InlineData("stegosaurus", "swing")]
    [InlineData("triceratops", "attack")]
    public void DinosaurRunsWithinThirtyAndBitesWithinTwentyFive(string dinosaur, string bite)
    {
        Level1();
        // At z 27 the dinosaur runs but does not bite. At z 20 it also bites, which plays the
        // Player sound once, draws the full-screen tex overlay and lowers health.
        Driver.Find(dinosaur).transform.position = new Vector3(0, 0, 27);
        Run("wait 0.1");
        Assert.Contains("animation played: " + dinosaur + " run", Driver.events);
        Assert.DoesNotContain("animation played: " + dinosaur + " " + bite, Driver.events);
        Driver.Find(dinosaur).transform.position = new Vector3(0, 0, 20);
        Run("wait 1.5");
        Assert.Contains("animation played: " + dinosaur + " " + bite, Driver.events);
        Assert.Equal(1, Count("audio played: Player"));
        Assert.Contains("DrawTexture (0,0,800,480) tex", Driver.screen);
        Assert.True(gui_script.HEALTH < 120);
    }

    [Fact]
    public void BiteTakesFiveEveryFifthOfASecondAfterTheFirst()
    {
        Level1();
        Driver.Find("spinosaurus").transform.position = new Vector3(0, 0, 20);
        // After one frame the bite has taken nothing yet.
        Run("wait 0.02");
        Assert.Equal(120, gui_script.HEALTH);
        Run("wait 0.3");
        // Bites land every 0.2 s, starting 0.2 s in. By 0.32 s one bite has landed, so 120 − 5 =
        // 115. By 1.12 s five bites have landed, so 120 − 25 = 95.
        Assert.Equal(115, gui_script.HEALTH);
        Run("wait 0.8");
        Assert.Equal(95, gui_script.HEALTH);
    }

    [Fact]
    public void BiteSoundPlaysAtMostOnceASecondWhileSoundIsOn()
    {
        Level1();
        live_manue.IsSound = false;
        Driver.Find("spinosaurus").transform.position = new Vector3(0, 0, 20);
        Run("wait 1.5");
        Assert.DoesNotContain("audio played: Player", Driver.events);
        live_manue.IsSound = true;
        // With sound on, 2.5 s of biting plays the bite sound only twice.
        Run("wait 2.5");
        Assert.Equal(2, Count("audio played: Player"));
    }

    [Fact]
    public void FirstHitStaggersThenWalksFifthScoresAndRemovesIt()
    {
        Level1();
        Run("hit stegosaurus");
        Assert.Contains("animation played: stegosaurus swing", Driver.events);
        // The first hit plays swing, and run starts between 0.9 and 1.1 s later.
        Run("wait 0.9");
        Assert.DoesNotContain("animation played: stegosaurus run", Driver.events);
        Run("wait 0.2");
        Assert.Contains("animation played: stegosaurus run", Driver.events);
        // Four more hits make five in all, which plays die and raises the score to 1/3.
        Run("hit stegosaurus", "hit stegosaurus", "hit stegosaurus", "hit stegosaurus");
        Assert.Contains("animation played: stegosaurus die", Driver.events);
        Assert.Contains("Box (40,52.8,200,40)   : 1/3", Driver.screen);
        // The body stays for more than 3.9 s and is destroyed before 4.1 s.
        Run("wait 3.9");
        Assert.NotNull(Driver.Find("stegosaurus"));
        Run("wait 0.2");
        Assert.Contains("destroyed: stegosaurus", Driver.events);
        Assert.Null(Driver.Find("stegosaurus"));
    }

    [Theory]
    [InlineData("spinosaurus", 5)]
    [InlineData("stegosaurus", 5)]
    [InlineData("triceratops", 3)]
    public void DinosaurDiesAtItsHitCount(string dinosaur, int hits)
    {
        Level1();
        Run(Enumerable.Repeat("hit " + dinosaur, hits - 1).ToArray());
        Assert.Equal(0, gui_script.currentscore);
        // Moving to z 20 puts the dinosaur in biting range, so the wait lets it attack before the
        // killing hit.
        Driver.Find(dinosaur).transform.position = new Vector3(0, 0, 20);
        Run("wait 0.5", "hit " + dinosaur);
        Assert.Equal(1, gui_script.currentscore);
        Assert.Contains("animation played: " + dinosaur + " die", Driver.events);
        var health = gui_script.HEALTH;
        // Once dead, it takes no more health and plays no more animations, even though it stays in
        // range.
        Run("wait 1");
        Assert.Equal(health, gui_script.HEALTH);
        Assert.DoesNotContain(Driver.events, e => e.StartsWith("animation played: " + dinosaur));
    }

    [Fact]
    public void NearBulletMakesDinosaurChargeAndRunTwoSecondsLater()
    {
        Level1();
        var dinosaurs = new[] { "spinosaurus", "stegosaurus", "triceratops" };
        var start = dinosaurs.Select(d => Driver.Find(d).transform.position).ToArray();
        // Untouched, none of the dinosaurs moves for a second.
        Run("wait 1");
        Assert.Equal(start, dinosaurs.Select(d => Driver.Find(d).transform.position));
        // A bullet landing near the triceratops makes it move at once to below z 80. Its run
        // animation starts only between 1.9 and 2.1 s later.
        Run("near triceratops", "wait 1.9");
        Assert.True(Driver.Find("triceratops").transform.position.z < 80);
        Assert.DoesNotContain("animation played: triceratops run", Driver.events);
        Run("wait 0.2");
        Assert.Contains("animation played: triceratops run", Driver.events);
    }

    [Fact]
    public void WaterTileHandsTheCameraToItsParentsEffects()
    {
        Level1();
        Assert.Contains("water effect PlanarReflection of Water: WaterTile for Main Camera", Driver.events);
        Assert.Contains("water effect WaterBase of Water: WaterTile for Main Camera", Driver.events);
    }

    [Fact]
    public void WaterTileWithoutParentUsesItselfAndKeepsInspectorValues()
    {
        Level1();
        // Own is a tile with no parent, so it uses its own effects. Kept sits under Water but has
        // its effects set by hand to Own's, and it keeps those rather than its parent's.
        var own = new GameObject("Own");
        own.AddComponent<PlanarReflection>();
        own.AddComponent<WaterBase>();
        own.AddComponent<WaterTile>();
        var kept = new GameObject("Kept");
        kept.transform.parent = Driver.Find("Water").transform;
        var tile = kept.AddComponent<WaterTile>();
        tile.reflection = own.GetComponent<PlanarReflection>();
        tile.waterBase = own.GetComponent<WaterBase>();
        // Adding a second camera shows that each effect gets every camera that renders the tile.
        new GameObject("Second Camera").AddComponent<Camera>();
        Run("wait 0.02");
        Assert.Contains("water effect PlanarReflection of Own: Own for Second Camera", Driver.events);
        Assert.Contains("water effect WaterBase of Own: Own for Main Camera", Driver.events);
        Assert.Contains("water effect PlanarReflection of Own: Kept for Main Camera", Driver.events);
        Assert.Contains("water effect WaterBase of Own: Kept for Second Camera", Driver.events);
    }

    [Fact]
    public void BreathIsGoneTwoSecondsAfterItStarts()
    {
        Level1();
        // The breath object lasts more than 1.9 s after the level starts and is gone by 2.1 s.
        Run("wait 1.9");
        Assert.NotNull(Driver.Find("Breath"));
        Run("wait 0.2");
        Assert.Contains("destroyed: Breath", Driver.events);
        Assert.Null(Driver.Find("Breath"));
    }
}
