// The console start: plays the game as the Unity player would, 30 frames a second, reading one
// command a line from standard input. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
    public static void Main(string[] args)
    {
        // Set before any parsing or printing, so int.Parse of --screen and the alpha's ToString in
        // Show do not depend on the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Options are name-value pairs, e.g. "--screen 1920x1080 --prefs prefs.txt"; a last name
        // with no value is skipped.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--screen")
            {
                var size = args[i + 1].Split('x');
                Screen.width = int.Parse(size[0]);
                Screen.height = int.Parse(size[1]);
            }
            if (args[i] == "--prefs") PlayerPrefs.Open(args[i + 1]);
        }
        Boot();
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    /// <summary>Creates the one GameConfigs and loads the first scene, "Menu".</summary>
    public static void Boot()
    {
        Engine.Reset();
        Scenes.Register();
        new GameObject("GameConfigs").AddComponent<GameConfigs>();
        // This frame runs GameConfigs' Awake, which marks it kept; without it the Menu load on the
        // next frame would remove it along with every unkept object.
        Engine.Frame();
        Application.LoadLevel("Menu");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var name = words.Length > 1 ? words[1].Trim() : "";
        // The last space ends a drag's object name, so names with spaces such as "Main Camera"
        // still work.
        var last = name.LastIndexOf(' ');
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "click": Press(name, 0); break;
            // "drag level1 -40" presses level1 and moves 40 pixels down; with no space last is -1,
            // so the name is empty and the whole rest is parsed as dy.
            case "drag": Press(name.Substring(0, Math.Max(0, last)), float.Parse(name.Substring(last + 1), CultureInfo.InvariantCulture)); break;
            // Seconds become frames at 30 a second: "wait 0.5" runs 15 frames, while "wait 0.01"
            // rounds to 0 and runs none.
            case "wait": Frames((int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 30)); break;
            case "load": Application.LoadLevel(name); Frames(1); break;
            case "show": Show(name); break;
            case "prefs": foreach (var p in PlayerPrefs.all) Console.WriteLine(p.Key + " " + p.Value); break;
            default: Console.WriteLine("commands: click NAME, drag NAME DY, wait SECONDS, load SCENE, show NAME, prefs"); break;
        }
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    /// <summary>Presses the mouse at the object's place on screen, moves it dy pixels up, releases it.</summary>
    static void Press(string name, float dy)
    {
        var g = GameObject.Find(name);
        // GameObject.Find sees only active objects, so an inactive button is reported as absent.
        if (g == null) { Console.WriteLine("no active " + name + " here"); return; }
        var r = g.guiTexture?.GetScreenRect();
        // A GUITexture is pressed at the centre of its screen rect, other objects at the camera's
        // projection of their position; e.g. playbtn at (0, -1) on 1280x800 lands at (640, 320).
        var at = r is Rect s ? new Vector3(s.x + s.width / 2, s.y + s.height / 2) : Camera.main.WorldToScreenPoint(g.transform.position);
        if (at.x < 0 || at.y < 0 || at.x >= Screen.width || at.y >= Screen.height) { Console.WriteLine(name + " is off screen"); return; }
        // Three frames: the first held frame fires OnMouseDown on the box hit there, the optional
        // second moves while held, and the last releases.
        Mouse(true, at);
        if (dy != 0) Mouse(true, at += new Vector3(0, dy));
        Mouse(false, at);
    }

    static void Mouse(bool held, Vector3 at)
    {
        Input.mouseHeld = held;
        Input.mousePosition = at;
        Engine.Frame();
    }

    static void Show(string name)
    {
        var g = Engine.objects.FirstOrDefault(o => o.name == name);
        if (g == null) { Console.WriteLine("no " + name + " here"); return; }
        var renderer = g.GetComponent<Renderer>();
        var line = name + (g.activeInHierarchy ? " active" : " inactive") + " position " + g.transform.position
            + " scale " + g.transform.localScale + " alpha " + (renderer?.material.color.a ?? 1).ToString("0.##") + " tag " + g.tag;
        if (g.GetComponent<TextMesh>() is TextMesh text) line += " text \"" + text.text + "\"";
        if (g.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) line += " sprite " + sprite.sprite?.name;
        if (renderer != null) line += " offset " + renderer.material.mainTextureOffset;
        if (g.guiTexture != null) line += " pixelInset " + g.guiTexture.pixelInset;
        Console.WriteLine(line);
    }
}
