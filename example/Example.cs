using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the host's part: builds the game's scenes in build order and turns each command line into
/// frames of the stand-in engine, then prints the events during it and the screen of its last frame.
/// </summary>
public static class Example
{
    /// <summary>
    /// The scenes in build order, as the scripts load them by name and index.
    /// </summary>
    public static readonly (string name, Action build)[] Scenes =
    {
        ("titleSplash", () => Blanks(new GameObject("Splash").AddComponent<titleSplash>())),
        ("level1", Level), ("level2", Level), ("level3", Level), ("level4", Level), ("level5", Level), ("level6", Level),
        ("live_manue", Menu),
    };

    /// <summary>
    /// dotnet run --project example [WxH]: screen size, 800x480 if none.
    /// </summary>
    public static void Main(string[] args)
    {
        var size = (args.Length > 0 ? args[0] : "800x480").Split('x');
        Driver.Start(Scenes, int.Parse(size[0]), int.Parse(size[1]));
        for (string line; !Driver.quit && (line = Console.ReadLine()) != null;)
            Console.Write(Run(line));
    }

    /// <summary>
    /// Plays one command: wait S, click X Y, key NAME, near NAME or hit NAME.
    /// </summary>
    public static string Run(string command)
    {
        var words = command.Split(' ');
        var target = words.Length > 1 ? Driver.Find(words[1]) : null;
        Driver.events.Clear();
        switch (words[0])
        {
            case "wait":
                for (int i = (int)Math.Round(float.Parse(words[1]) / Driver.step); i > 0; i--)
                    Driver.Frame();
                break;
            case "click":
                Driver.Frame(clickAt: new Vector2(float.Parse(words[1]), float.Parse(words[2])));
                break;
            case "key":
                Driver.Frame(keyDown: Enum.Parse<KeyCode>(words[1]));
                break;
            case "near" when target:
                var bullet = new GameObject("Bullet") { tag = "Bullet" };
                bullet.transform.position = target.transform.position + new Vector3(0, 5, 0);
                UnityEngine.Object.Destroy(bullet);
                Driver.Frame();
                break;
            case "hit" when target:
                Driver.Frame(hit: target);
                break;
            default:
                return "not a command here: " + command + "\n";
        }
        var output = new StringBuilder("== " + command + "\n");
        foreach (var e in Driver.events.GroupBy(e => e))
            output.Append("* " + e.Key + (e.Count() > 1 ? " (x" + e.Count() + ")" : "") + "\n");
        foreach (var line in Driver.screen)
            output.Append("  " + line + "\n");
        return output.ToString();
    }

    static void Level()
    {
        var hud = new GameObject("HUD");
        hud.AddComponent<AudioSource>();
        Blanks(hud.AddComponent<gui_script>()).targetscore = 3;
        var player = new GameObject("Player");
        player.AddComponent<AudioSource>();
        Blanks(Dinosaur("spinosaurus", 0, 40).AddComponent<spinosaurus>()).Target = player.transform;
        Blanks(Dinosaur("stegosaurus", 20, 60).AddComponent<stegosaurus>()).Target = player.transform;
        Blanks(Dinosaur("triceratops", -20, 80).AddComponent<triceratops>()).Target = player.transform;
        new GameObject("Gun") { tag = "gun" };
        new GameObject("Joystick") { tag = "joyestack" };
        new GameObject("Main Camera").AddComponent<Camera>();
        var water = new GameObject("Water");
        water.AddComponent<PlanarReflection>();
        water.AddComponent<WaterBase>();
        var tile = new GameObject("WaterTile");
        tile.transform.parent = water.transform;
        tile.AddComponent<WaterTile>();
        new GameObject("Breath").AddComponent<DestroyBreath>();
    }

    static void Menu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        Blanks(menu.AddComponent<live_manue>());
        new GameObject("Ads").AddComponent<AdmobInterstitial>();
    }

    static GameObject Dinosaur(string name, float x, float z)
    {
        var dinosaur = new GameObject(name) { tag = "dragon" };
        dinosaur.transform.position = new Vector3(x, 0, z);
        dinosaur.AddComponent<Animation>();
        return dinosaur;
    }

    /// <summary>
    /// Gives each inspector picture left empty a blank placeholder named after its field.
    /// </summary>
    static T Blanks<T>(T script)
    {
        foreach (var field in typeof(T).GetFields().Where(f => typeof(Texture).IsAssignableFrom(f.FieldType) && f.GetValue(script) == null))
            field.SetValue(script, new Texture2D { name = field.Name });
        return script;
    }
}
