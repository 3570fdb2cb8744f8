using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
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
        // Leading net commands are the device's state at launch; then the first frame runs the
        // first scene's Start, as the player does at launch.
        string line;
        while ((line = Console.ReadLine()) != null && line.StartsWith("net ")) Run(line.Trim());
        EngineHost.Frames(1);
        // The player's device gives the application the focus at launch.
        EngineHost.Focus(true);
        // Application.Quit (the quit prompt's yes) ends the program after its frame, as on a device.
        while (line != null && Run(line.Trim()) && !EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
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
                // Frames at the real pace, for what waits on real time (a network reply).
                case "wait": for (var end = DateTime.Now.AddSeconds(F(a[1])); DateTime.Now < end; System.Threading.Thread.Sleep(33)) EngineHost.Frames(1); break;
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
                case "click": Press(path); EngineHost.Frames(1); break;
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
                // The ad stand-ins' switches: loads fail with no fill; a shown ad is closed before its end.
                case "nofill": AdStandIn.NoFill = On(a[1]); break;
                case "closeearly": AdStandIn.CloseEarly = On(a[1]); break;
                case "quit": return false;
                case "show": Show(Find(path).transform, ""); break;
                case "tanks": Tanks(); break;
                case "hurt": Hurt(int.Parse(a[1]), F(a[2]), a.Length > 3 ? int.Parse(a[3]) : 0); break;
                case "shells":
                    foreach (var e in Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.Shell, GameMatcher.Position)).GetEntities())
                        Console.WriteLine("shell of " + e.iD.ID + " position " + e.position.position);
                    break;
                case "props":
                    foreach (var e in Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.PoolManager, GameMatcher.GameObject, GameMatcher.Position)).GetEntities())
                        if (!e.isShell) Console.WriteLine("prop " + e.gameObject.gameObject.name + " position " + e.position.position);
                    break;
                case "prefs": Prefs(); break;
                // What a missing screen would read or call: a static path Type.member...(.method args).
                case "get":
                    var v = Member(a[1], null);
                    Console.WriteLine(a[1] + " = " + (v is System.Collections.IEnumerable list && !(v is string) ? string.Join(", ", list.Cast<object>()) : v));
                    break;
                case "call": Console.WriteLine(a[1] + " -> " + Member(a[1], a.Skip(2).ToArray())); break;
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

    /// <summary>
    /// A player's tap on a Button: refused when the button, or a CanvasGroup above it, is hidden, not
    /// interactable or not blocking raycasts, as a player cannot press it then.
    /// </summary>
    static void Press(string path)
    {
        var button = Find(path).GetComponent<Button>() ?? throw new HostException("no button " + path);
        var graphic = button.GetComponent<Graphic>();
        if (!button.enabled || graphic != null && !graphic.enabled) throw new HostException(path + " is hidden");
        if (!button.IsInteractable()) throw new HostException(path + " is not interactable");
        for (var t = button.transform; t != null; t = t.parent)
        {
            var group = t.GetComponent<CanvasGroup>();
            if (group == null || !group.enabled) continue;
            if (group.alpha == 0) throw new HostException(path + " is hidden by " + t.name);
            if (!group.blocksRaycasts) throw new HostException(path + " takes no taps under " + t.name);
            if (group.ignoreParentGroups) break;
        }
        button.onClick.Invoke();
    }

    /// <summary>Prints the object and its children with their texts and values.</summary>
    static void Show(Transform t, string indent)
    {
        var go = t.gameObject;
        string s = indent + go.name + (go.activeSelf ? "" : " (inactive)");
        var text = go.GetComponent<Text>();
        if (text != null) s += " text=\"" + text.text + "\"";
        var image = go.GetComponent<Image>();
        if (image != null) s += " fill=" + image.fillAmount + (image.enabled && image.sprite != null ? " sprite=" + image.sprite.name : "");
        var slider = go.GetComponent<Slider>();
        if (slider != null) s += " value=" + slider.value;
        var toggle = go.GetComponent<Toggle>();
        if (toggle != null) s += " on=" + toggle.isOn;
        var group = go.GetComponent<CanvasGroup>();
        if (group != null) s += " alpha=" + group.alpha + (group.interactable ? " interactable" : "");
        Console.WriteLine(s);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }

    static void Tanks()
    {
        foreach (var e in Contexts.sharedInstance.game.GetGroup(GameMatcher.Tank).GetEntities().OrderBy(e => e.iD.ID))
        {
            Console.WriteLine("tank " + e.iD.ID + " " + e.name.name + " health " + e.currentHealth.currentHealth + "/" + e.health.Health
                + " level " + (e.hasLevel ? e.level.Level : 0) + " exp " + e.currentExp.value + " score " + e.score.score
                + " position " + e.position.position + (e.hasRender && !e.render.isRender ? " hidden" : ""));
        }
    }

    /// <summary>
    /// Host-only shortcut to a death: queues a health loss of n on tank id, as MineCtrl does for a mine,
    /// credited to tank by when given (0: no attacker, so a death counts as "Trap").
    /// </summary>
    static void Hurt(int id, float n, int by)
    {
        var tanks = Contexts.sharedInstance.game.GetGroup(GameMatcher.Tank).GetEntities();
        var e = tanks.FirstOrDefault(t => t.iD.ID == id) ?? throw new HostException("no tank " + id);
        var killer = by == 0 ? null : tanks.FirstOrDefault(t => t.iD.ID == by) ?? throw new HostException("no tank " + by);
        var list = e.hasUpdateHealth && e.updateHealth.updateHealthList != null ? e.updateHealth.updateHealthList : new System.Collections.Generic.List<UpdateHealthObject>();
        list.Add(new UpdateHealthObject { attackID = id, updateType = UpdateHealthType.mine, health = -n });
        e.ReplaceUpdateHealth(list);
        if (killer != null) e.ReplaceHurtByWho(killer.name.name, by);
    }

    /// <summary>
    /// Reads a static path (Type.member.member), or with args calls the method it ends in; a Component
    /// argument is an object path, "null" is null.
    /// </summary>
    static object Member(string path, string[] args)
    {
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
        var parts = path.Split('.');
        var type = typeof(Init).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).FirstOrDefault(t => t.Name == parts[0]) ?? throw new HostException("no type " + parts[0]);
        object obj = null;
        try
        {
            for (int i = 1; i < parts.Length; i++)
            {
                if (args != null && i == parts.Length - 1)
                {
                    var m = type.GetMethods(all).FirstOrDefault(x => x.Name == parts[i] && x.GetParameters().Length == args.Length) ?? throw new HostException("no method " + parts[i]);
                    var ps = m.GetParameters();
                    return m.Invoke(obj, args.Select((s, k) => s == "null" ? null : typeof(Component).IsAssignableFrom(ps[k].ParameterType) ? Find(s).GetComponent(ps[k].ParameterType)
                        : ps[k].ParameterType.IsEnum ? Enum.Parse(ps[k].ParameterType, s, true) : Convert.ChangeType(s, ps[k].ParameterType, CultureInfo.InvariantCulture)).ToArray());
                }
                var f = type.GetField(parts[i], all);
                var p = f == null ? type.GetProperty(parts[i], all) ?? throw new HostException("no member " + parts[i]) : null;
                // A scene object's own member is read off the object of that type in the scene.
                if (i == 1 && !(f?.IsStatic ?? p.GetMethod.IsStatic)) obj = UnityEngine.Object.FindObjectOfType(type);
                obj = f != null ? f.GetValue(obj) : p.GetValue(obj);
                type = obj?.GetType() ?? f?.FieldType ?? p.PropertyType;
            }
        }
        catch (TargetInvocationException e) { throw new HostException(e.InnerException.ToString()); }
        catch (TargetException e) { throw new HostException(e.Message); }
        return obj;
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
