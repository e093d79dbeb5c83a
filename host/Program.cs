// The start: does the engine's part. It lays out the menu and race scene as the editor would, then
// reads a tap or an action a line from standard input (see README) and runs it.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Layout();
        // Each line is one command; a malformed line (missing arguments, a bad number, an unknown
        // object or method) throws inside the try, the exception is printed and the loop goes on
        // until input ends.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Commands: "wait s" runs the clock s seconds, "pref key n" stores an int, "move name
            // x y z" sets an object's world position, "show" prints every object, and any other
            // line taps object then method.
            var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (a.Length == 0) continue;
                else if (a[0] == "wait") Engine.Run(float.Parse(a[1]));
                else if (a[0] == "pref") PlayerPrefs.SetInt(a[1], int.Parse(a[2]));
                else if (a[0] == "move") Find(a[1]).transform.position = new Vector3(float.Parse(a[2]), float.Parse(a[3]), float.Parse(a[4]));
                else if (a[0] == "show") foreach (var g in Engine.scene) Console.WriteLine(Show(g));
                else Tap(a[0], a[1]);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }

    /// <summary>
    /// Reset clears the old scene and queued invokes but not PlayerPrefs or static fields;
    /// everything is built and wired while the engine is unloaded, so no Awake or OnEnable runs
    /// until Load at the end, and objects hidden before Load (Toast, the unlock popup,
    /// WayPointObject) stay unwoken until first shown.
    /// </summary>
    public static void Layout()
    {
        Engine.Reset();
        var sound = Add<Sound_Manager>("Sound_Manager");
        sound.mlist_Sounds = new();
        sound.Sound_Menu.Play();
        sound.Sound_PlayBg.Play();
        Add<RGSK.MenuManager>("MenuManager");
        Add<MenuPageHandler>("MenuPage");
        var ad = Add<AdManager>("AdManager");
        ad.ToastTxt = Add<Text>("Toast");
        ad.ToastTxt.gameObject.SetActive(false);
        var modes = Add<GameModeSelectionHandler>("GameModeSelection");
        var pop = modes.GameModeUnlockPopRef = Add<GameModeUnlockPop>("GameModeUnlockPop", modes.gameObject);
        pop.ModeNameTxt = pop.gameObject.AddComponent<Text>();
        pop.gameObject.SetActive(false);
        var upgrade = Add<UpgradePageHandler>("UpgradePage");
        // CoinsObj already exists here because Add made a child for each public GameObject field.
        upgrade.coinsTxt = upgrade.CoinsObj.AddComponent<Text>();
        upgrade.AllCars = new GameObject[RGSK.MenuManager.TotalCars];
        for (int i = 0; i < upgrade.AllCars.Length; i++)
        {
            // Car1 sits at y 0.2 and every other car at -5.64, the two heights the upgrade page
            // test checks.
            upgrade.AllCars[i] = Go("Car" + (i + 1), upgrade.gameObject);
            upgrade.AllCars[i].transform.localPosition = new Vector3(4.42f, i == 0 ? 0.2f : -5.64f, 0);
        }
        Add<FakeUnlockGame>("FakeUnlockGame");
        foreach (var name in new[] { "ArrowRight", "ArrowLeft" })
        {
            var arrow = Add<DirectionArrowPanelAnimation>(name);
            arrow.gameObject.AddComponent<Renderer>();
            arrow.StartAnimation = true;
            arrow.AnimationSpeed = 2;
            arrow.ToLeft = name == "ArrowLeft";
        }
        // The player car is a bare script on an object named PlayerCar, which "move" and the
        // waypoint test reposition.
        Add<VehicleCamera>("VehicleCamera").carScript = Add<MonoBehaviour>("PlayerCar");
        var wayPoints = Add<WayPointGenerator>("WayPoints");
        wayPoints.delayTime = 2;
        wayPoints.WayPointObject.SetActive(false);
        Engine.Load();
    }

    // A new object with a T, each of T's GameObject and AudioSource fields set to a child named after the field.
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // Only public instance fields of exactly these two types are filled; any other field keeps
        // the value T's constructor gave it. Example: an AudioSource field named Sound_Button
        // becomes a child object Sound_Button holding that source.
        var c = Go(name, parent).AddComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(c, Go(f.Name, c.gameObject));
            else if (f.FieldType == typeof(AudioSource)) f.SetValue(c, Add<AudioSource>(f.Name, c.gameObject));
        }
        return c;
    }

    static GameObject Go(string name, GameObject parent)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>
    /// Throws if no object has the name; with duplicates the one created first wins.
    /// </summary>
    public static GameObject Find(string name) => Engine.scene.First(g => g.name == name);

    // As a Button's OnClick: the public method of that name on the object's script.
    public static void Tap(string name, string method) =>
        Find(name).components.OfType<MonoBehaviour>().First(b => b.GetType().GetMethod(method) != null).Call(method);

    static string Show(GameObject g)
    {
        // Example: "UpgradePage/Car1 active (4.42, 0.2, 0) scale (1, 1, 1)", then text, audio
        // state or texture offset when the object has those.
        var s = Path(g.transform) + (g.activeSelf ? " active " : " hidden ") + g.transform.localPosition + " scale " + g.transform.localScale;
        if (g.GetComponent<Text>() is Text text) s += " text \"" + text.text + "\"";
        if (g.GetComponent<AudioSource>() is AudioSource audio) s += audio.isPlaying ? " playing" : " stopped";
        if (g.GetComponent<Renderer>() is Renderer renderer) s += " offset " + renderer.material.mainTextureOffset.x;
        return s;
    }

    static string Path(Transform t) => (t.parent ? Path(t.parent) + "/" : "") + t.gameObject.name;
}
