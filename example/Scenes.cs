// The host's part of the console start: builds each scene when the game loads it, with the objects
// its scripts find by name or tag and the objects their fields are wired to. Buttons are named as
// Onbtnclick's cases and laid out where a click reaches them; art is a blank placeholder.
// The camera shows 10 world units in height around (0, 0): 16 across at 16:10.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
    public static void Register()
    {
        // Only stores a builder per scene; the objects are made when Engine.Frame loads that
        // scene.
        Add("Menu", () =>
        {
            Obj("Aeroplane", 4, 1);
            // Positions are world units; the camera makes one unit 80 pixels at 1280x800, so
            // storebtn at (-4, -3.5) is pressed at screen (320, 120).
            Buttons(("playbtn", 0, -1), ("storebtn", -4, -3.5f), ("settingsbtn", 0, -3.5f), ("moregamesbtn", 4, -3.5f));
            Script<Menu>("Menu");
        });
        Add("Selectlevel", () =>
        {
            var board = Obj("Bikes");
            // Two rows of five on one board: level1 to level5 at x -6 to 6, level6 to level10 15
            // units further right, e.g. level7 at x 12, off screen while Bikes is at the origin.
            for (int i = 0; i < 10; i++) Button("level" + (i + 1), -6 + 3 * (i % 5) + 15 * (i / 5), 0, 2, board);
            Buttons(("homebtn", -6, -4), ("storebtn", 0, -4), ("moregamesbtn", 6, -4), ("arrowleft", -7, 3), ("arrowright", 7, 3));
            Script<selectlevel>("selectlevel", "L_Arrow=arrowleft", "R_Arrow=arrowright");
        });
        Add("TruckSelection", () =>
        {
            var planes = Obj("Bikes");
            // Each upgrade sits 15 units above the one before on Bikes, so only flightupg1 is on
            // screen while Bikes is at the origin.
            for (int i = 0; i < 5; i++) Button("flightupg" + (i + 1), 0, 15 * i, 3, planes);
            Buttons(("homebtn", -6, -4), ("moregamesbtn", 6, -4), ("sharebtn", 0, -4), ("arrowlefttsel", -6, 0), ("arrowrighttsel", 6, 0));
            Script<selectedBikeData>("selectedBikeData", "ShareButton=sharebtn", "arr1=arrowlefttsel", "arr2=arrowrighttsel");
        });
        Add("Loading", () =>
        {
            Gui("LoadingScreen", 0, 0).AddComponent<loadingScreen>();
            Obj("Loading").AddComponent<Loading>();
        });
        // Ten identical level scenes, LEVEL1 to LEVEL10; Engine.scenes ignores case in scene
        // names.
        for (int n = 1; n <= 10; n++) Add("LEVEL" + n, () =>
        {
            Find("Main Camera").AddComponent<cameranew>();
            Obj("flight").tag = "Player";
            for (int i = 2; i <= 5; i++) Obj("flight" + i);
            Obj("planes").AddComponent<planeactive>();
            Obj("cam", 0, 3).transform.localPosition = new Vector3(0, 3, -10);
            Obj("CamTarget", 10, 3);
            var keys = new[] { "AccelerationKey", "BrakeKey", "UpKey", "DownKey", "LeftKey", "RightKey", "CamerazoomKey" };
            for (int i = 0; i < keys.Length; i++) Gui(keys[i], 0.05f + 0.1f * i, 0.05f);
            Gui("GearRodKey", 0.88f, 0.5f);
            Gui("GearBox", 0, 0);
            Obj("controls").AddComponent<MobileControls>();
            // With this 64-pixel inset at 1280x800, MoreGames covers (25.6, 680) to (89.6, 744),
            // so Press clicks at (57.6, 712).
            Gui("MoreGames", 0.02f, 0.85f).guiTexture.pixelInset = new Rect(0, 0, 64, 64);
            Find("MoreGames").AddComponent<moregamesBtn>();
            Obj("Hud", 4, 4, 2).AddComponent<adjustToScreen>().ShouldScale = true;
            Obj("HudXY", -4, 4, 2).AddComponent<adjustToScreen>().scalexy = true;
        });
        Add("Levelcomplete", () =>
        {
            Buttons(("homebtn", -5, -3), ("nextbtn", 0, -3), ("moregamesbtn", 5, -3));
            Script<Levelcomplete>("Levelcomplete");
        });
        Add("Levelfail", () =>
        {
            Buttons(("homebtn", -5, -3), ("retrybtn", 0, -3), ("moregamesbtn", 5, -3));
            Script<Levelfail>("Levelfail");
        });
        Add("Gamewin", () =>
        {
            Buttons(("homebtn", -5, -3), ("moregamesbtn", 5, -3));
            Script<Gamewin>("Gamewin");
        });
        Add("Store", () =>
        {
            Buttons(("noadsbtn", -5, 0), ("unlockplanesbtn", 0, 0), ("unlockall2", 5, 0), ("homebtn", -6, -4), ("Restore", 0, -4), ("moregamesbtn", 6, -4));
            Script<Store>("Store", "Noads_Btn=noadsbtn", "UnlockPlane_Btn=unlockplanesbtn", "UnlockPlaneLevels_Btn=unlockall2");
        });
        Add("Settings", () =>
        {
            Buttons(("homebtn", -6, -4), ("moregamesbtn", 6, -4));
            // soundbtn has no Onbtnclick; its SpriteRenderer is added first so that wiring
            // spriteRenderer to soundbtn can find it.
            Button("soundbtn", 0, 0).AddComponent<SpriteRenderer>();
            Script<mute_sprite>("soundbtn", "sprite1=soundon", "sprite2=muted", "spriteRenderer=soundbtn");
            Script<mute>("soundbtn");
            Script<Settings>("Settings");
        });
    }

    static void Add(string scene, Action build)
    {
        // Every scene starts with a log line and a Main Camera 10 units back, before its own
        // objects.
        Engine.scenes[scene] = () =>
        {
            Console.WriteLine("scene " + scene);
            // At z -10 the camera is behind buttons at z 0; Physics.Raycast hits only objects at
            // or beyond the ray's z.
            new GameObject("Main Camera").transform.localPosition = new Vector3(0, 0, -10);
            Find("Main Camera").AddComponent<Camera>();
            build();
        };
    }

    static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);

    /// <summary>
    /// Every Obj has a Renderer, so Show can read its alpha.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float scale = 1, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.AddComponent<Renderer>();
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y);
        g.transform.localScale = new Vector3(scale, scale, 1);
        return g;
    }

    static GameObject Button(string name, float x, float y, float scale = 1.5f, GameObject parent = null)
    {
        var g = Obj(name, x, y, scale, parent);
        // The collider box is the object's scale: 1.5 units, 120 pixels at 1280x800.
        g.AddComponent<BoxCollider>();
        return g;
    }

    static void Buttons(params (string name, float x, float y)[] buttons)
    {
        foreach (var b in buttons) Button(b.name, b.x, b.y).AddComponent<Onbtnclick>();
    }

    /// <summary>A GUITexture placed at (x, y) in screen fractions; its script sets the pixelInset.</summary>
    static GameObject Gui(string name, float x, float y)
    {
        var g = new GameObject(name);
        g.transform.localPosition = new Vector3(x, y);
        g.AddComponent<GUITexture>();
        return g;
    }

    /// <summary>
    /// Adds the script to the named object and wires each public object field to the scene's object
    /// of the field's name, or of the name given as "field=name", making a placeholder where none is.
    /// </summary>
    static void Script<T>(string holder, params string[] names) where T : MonoBehaviour
    {
        // An existing holder is reused, so soundbtn ends up with both its scripts.
        var script = (Find(holder) ?? Obj(holder)).AddComponent<T>();
        // Only public instance fields of Object types are wired; others keep their defaults.
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => typeof(Object).IsAssignableFrom(f.FieldType)))
        {
            // "L_Arrow=arrowleft" wires L_Arrow to arrowleft; a field with no entry uses its own
            // name.
            var name = names.FirstOrDefault(n => n.StartsWith(f.Name + "="))?.Substring(f.Name.Length + 1) ?? f.Name;
            // Object types that are neither components nor GameObject, such as Sprite or
            // Texture2D, get a new blank instance bearing the name, not a scene object.
            if (!typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(GameObject))
            {
                var asset = (Object)Activator.CreateInstance(f.FieldType);
                asset.name = name;
                f.SetValue(script, asset);
                continue;
            }
            // A missing object is made with Obj, so it has a Renderer and sits at the origin.
            var g = Find(name) ?? Obj(name);
            // A GameObject field gets the object; a component field gets the object's existing
            // component of that type, or a new one.
            f.SetValue(script, f.FieldType == typeof(GameObject) ? g : g.GetComponent(f.FieldType) ?? g.AddComponent(f.FieldType));
        }
    }
}
