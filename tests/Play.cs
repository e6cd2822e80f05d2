using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, as Unity does, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes with its commands, as a player would.
/// </summary>
static class Play
{
    /// <summary>
    /// Starts the game anew: the title splash loaded, sound on, no zoom slider.
    /// </summary>
    public static void NewGame(int width = 800, int height = 480)
    {
        Console.SetError(TextWriter.Null);
        live_manue.IsSound = true;
        gui_script.ShowZoomSlider = false;
        Driver.Start(Example.Scenes, width, height);
    }

    /// <summary>
    /// A new game, on the main menu's buttons once the loading screen is over.
    /// </summary>
    public static void Menu()
    {
        NewGame();
        Run("wait 12");
    }

    /// <summary>
    /// A new game, in level 1 as picked from the menu, its first frame played.
    /// </summary>
    public static void Level1()
    {
        Menu();
        Run("click 400 430", "click 220 240", "wait 0.02");
    }

    public static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Assert.StartsWith("==", Example.Run(command));
    }

    public static T Script<T>(string name)
    {
        return Driver.Find(name).GetComponent<T>();
    }

    public static gui_script Hud { get { return Script<gui_script>("HUD"); } }

    public static int Count(string line)
    {
        return Driver.events.Count(e => e == line);
    }
}
