using System;
using System.Globalization;
using System.IO;
using System.Linq;
using HedgehogTeam.EasyTouch;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: plays Unity's part. It builds the scenes, starts the engine on scene 0 and reads typed
/// commands from standard input, one a line; time moves only with frames and seconds.
/// </summary>
static class Program
{
    static void Main()
    {
        Scenes.Register();
        EngineHost.Start(0);
        // The first frame runs the first scene's Start, as the player does at launch.
        EngineHost.Frames(1);
        string line;
        while ((line = Console.ReadLine()) != null && Run(line.Trim()))
        {
        }
        EngineHost.Quit();
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static bool On(string s) => s == "on" || s == "down";

    /// <summary>Runs one command; false ends the program.</summary>
    static bool Run(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0 || a[0].StartsWith("#")) return true;
        // A path may hold spaces: it is all between the command word and the last argument.
        string path = string.Join(" ", a.Skip(1).Take(a.Length - (a[0] == "slider" || a[0] == "toggle" ? 2 : 1)));
        try
        {
            switch (a[0])
            {
                case "frames": EngineHost.Frames(int.Parse(a[1])); break;
                case "seconds": EngineHost.Seconds(F(a[1])); break;
                case "key": EngineHost.Key(Enum.Parse<KeyCode>(a[1], true), On(a[2])); break;
                case "joystick":
                    var stick = ETCInput.GetControlJoystick("Move");
                    if (stick == null) Console.WriteLine("no joystick Move in this scene");
                    else if (a[1] == "end") stick.HostEnd();
                    else stick.HostMove(new Vector2(F(a[1]), F(a[2])));
                    break;
                case "tap":
                    var pos = new Vector2(F(a[1]), F(a[2]));
                    EngineHost.Touch(pos, TouchPhase.Began);
                    EasyTouch.HostTap(pos, null);
                    EngineHost.Frames(1);
                    EngineHost.EndTouches();
                    break;
                case "click": Find(path).GetComponent<Button>().onClick.Invoke(); EngineHost.Frames(1); break;
                case "slider": Find(path).GetComponent<Slider>().value = F(a[a.Length - 1]); break;
                case "toggle": Find(path).GetComponent<Toggle>().isOn = On(a[a.Length - 1]); break;
                case "scene": SceneManager.LoadScene(int.Parse(a[1])); EngineHost.Frames(1); break;
                case "play":
                    // What the missing menu's play button does: the map's spawn table, then the loading screen.
                    GlobalPersistanceData.Instance.tankScenes = int.Parse(a[1]);
                    LoadingUICtrl.instance.show(int.Parse(a[1]));
                    break;
                case "mode": GlobalPersistanceData.CurrentGameMode = Enum.Parse<GlobalPersistanceData.GameMode>(a[1], true); break;
                case "guidance": GlobalPersistanceData.isGuidance = On(a[1]); break;
                case "net": EngineHost.Reachability = On(a[1]) ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; break;
                case "focus": EngineHost.Focus(On(a[1])); break;
                case "quit": return false;
                case "show": Show(Find(path).transform, ""); break;
                case "tanks": Tanks(); break;
                case "prefs": Prefs(); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is HostException)
        {
            Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
        }
        return true;
    }

    class HostException : Exception
    {
        public HostException(string message) : base(message) { }
    }

    static GameObject Find(string path)
    {
        var go = GameObject.Find(path);
        if (go == null) throw new HostException("no active object " + path);
        return go;
    }

    /// <summary>Prints the object and its children with their texts and values.</summary>
    static void Show(Transform t, string indent)
    {
        var go = t.gameObject;
        string s = indent + go.name + (go.activeSelf ? "" : " (inactive)");
        var text = go.GetComponent<Text>();
        if (text != null) s += " text=\"" + text.text + "\"";
        var image = go.GetComponent<Image>();
        if (image != null) s += " fill=" + image.fillAmount;
        var slider = go.GetComponent<Slider>();
        if (slider != null) s += " value=" + slider.value;
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null) s += " on=" + toggle.isOn;
        Console.WriteLine(s);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }

    static void Tanks()
    {
        foreach (var e in Contexts.sharedInstance.game.GetGroup(GameMatcher.Tank).GetEntities().OrderBy(e => e.iD.ID))
        {
            Console.WriteLine("tank " + e.iD.ID + " " + e.name.name + " health " + e.currentHealth.currentHealth + "/" + e.health.Health
                + " level " + (e.hasLevel ? e.level.Level : 0) + " exp " + e.currentExp.value + " score " + e.score.score
                + " position " + e.position.position);
        }
    }

    /// <summary>Prints the keys the PlayerPrefs and ES2 stand-ins keep in their files.</summary>
    static void Prefs()
    {
        foreach (var file in Directory.GetFiles(Application.persistentDataPath, "*.json").OrderBy(f => f))
        {
            foreach (var p in JObject.Parse(File.ReadAllText(file)).Properties())
            {
                Console.WriteLine(System.IO.Path.GetFileNameWithoutExtension(file) + " " + p.Name + " = " + (p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Newtonsoft.Json.Formatting.None)));
            }
        }
    }
}
