// Stand-in for Unity's core services (not the real engine): yield instructions, Time (fixed 1/30 s
// frames), Input (set by the host), Screen, Application, Debug (to the console), PlayerPrefs (a
// file under persistentDataPath), SystemInfo, LayerMask.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int kind, readyFrame;
        internal float due;
        internal object wait;
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        float until = -1;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.unscaledTime + waitTime;
                if (Time.unscaledTime < until) return true;
                until = -1;
                return false;
            }
        }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> p;
        public WaitUntil(Func<bool> predicate) { p = predicate; }
        public override bool keepWaiting => !p();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> p;
        public WaitWhile(Func<bool> predicate) { p = predicate; }
        public override bool keepWaiting => p();
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        internal float prog;
        public bool isDone => done;
        public float progress => prog;
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        internal void Complete() { done = true; prog = 1; completed?.Invoke(this); }
    }

    /// <summary>
    /// Every Advance adds one 1/30 s frame, whatever the real time. Unlike Unity, this class never
    /// reads maximumDeltaTime or captureFramerate. smoothDeltaTime is the unsmoothed deltaTime,
    /// fixedTime equals time, and realtimeSinceStartup is counted in these frames rather than read
    /// from a clock.
    /// </summary>
    public static class Time
    {
        public const float Frame = 1f / 30f;
        static float _timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float smoothDeltaTime => deltaTime;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup => unscaledTime;
        public static float timeSinceLevelLoad => time - levelLoadTime;
        public static float fixedTime => time;
        public static float fixedUnscaledTime => unscaledTime;
        public static float fixedDeltaTime { get; set; } = Frame;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
        public static int frameCount { get; private set; }
        public static int captureFramerate { get; set; }
        internal static float levelLoadTime;
        public static float timeScale { get => _timeScale; set => _timeScale = Math.Max(0, value); }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = Frame;
            deltaTime = Frame * _timeScale;
            unscaledTime += Frame;
            time += deltaTime;
        }
        internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = levelLoadTime = 0; frameCount = 0; _timeScale = 1; fixedDeltaTime = Frame; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum TouchType { Direct, Indirect, Stylus }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public TouchType type { get; set; }
        public float pressure { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly List<Touch> touchList = new List<Touch>();
        internal static Vector3 mouse;
        internal static int nextFinger;
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported => true;
        public static bool mousePresent => true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetKey(string name) => TryKey(name, out var k) && GetKey(k);
        public static bool GetKeyDown(string name) => TryKey(name, out var k) && GetKeyDown(k);
        public static bool GetKeyUp(string name) => TryKey(name, out var k) && GetKeyUp(k);
        /// <summary>
        /// A name matches a KeyCode member, with case and spaces ignored, so "left shift" works but
        /// a Unity name such as "up" finds nothing. An unknown name gives false here, where Unity
        /// throws.
        /// </summary>
        static bool TryKey(string n, out KeyCode k) => Enum.TryParse(n.Replace(" ", ""), true, out k);
        public static bool anyKey => held.Count > 0;
        public static bool anyKeyDown => down.Count > 0;
        public static bool GetMouseButton(int b) => GetKey(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonDown(int b) => GetKeyDown(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => GetKeyUp(KeyCode.Mouse0 + b);
        public static Vector3 mousePosition => mouse;
        public static int touchCount => touchList.Count;
        public static Touch[] touches => touchList.ToArray();
        public static Touch GetTouch(int index) => touchList[index];
        /// <summary>
        /// Unity smooths GetAxis by the axis settings and throws for an axis it doesn't know. Here
        /// the value jumps straight to -1, 0 or 1 from the WASD or arrow keys, and any other name
        /// gives 0.
        /// </summary>
        public static float GetAxis(string axis) => axis == "Horizontal" ? (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0)
            : axis == "Vertical" ? (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1 : 0) : 0;
        public static float GetAxisRaw(string axis) => GetAxis(axis);
        /// <summary>
        /// Always false here, where Unity reads the buttons set up in its input settings.
        /// </summary>
        public static bool GetButton(string b) => false;
        public static bool GetButtonDown(string b) => false;
        public static bool GetButtonUp(string b) => false;

        internal static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown) { if (held.Add(key)) down.Add(key); }
            else if (held.Remove(key)) up.Add(key);
        }
        /// <summary>After a frame: edges clear, Began becomes Stationary, ended touches go.</summary>
        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touchList.Count; i++)
            {
                var t = touchList[i];
                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touchList[i] = t; }
            }
        }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); touchList.Clear(); mouse = Vector3.zero; nextFinger = 0; }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public struct Resolution { public int width, height, refreshRate; }
    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static float dpi => 320;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
        public static Rect safeArea => new Rect(0, 0, width, height);
        /// <summary>
        /// Unity applies the new size at the end of the frame; here width and height change at
        /// once.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        static string dataPath_;
        internal static bool quitRequested;
        public static string persistentDataPath
        {
            get
            {
                if (dataPath_ == null)
                    dataPath_ = Environment.GetEnvironmentVariable("GAME_DATA_PATH") is string e && e.Length > 0 ? e : Path.Combine(AppContext.BaseDirectory, "data");
                Directory.CreateDirectory(dataPath_);
                return dataPath_;
            }
            internal set => dataPath_ = value;
        }
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        public static string temporaryCachePath => Path.Combine(persistentDataPath, "cache");
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static bool isPlaying => true;
        public static bool isFocused { get; internal set; } = true;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version => "1.0";
        public static string unityVersion => "2017.4.0f1";
        public static string identifier => "com.example.tankbattle";
        public static string bundleIdentifier => identifier;
        public static string productName => "TankBattle";
        public static string companyName => "Example";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static event Action<string, string, LogType> logMessageReceived;
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        /// <summary>
        /// Unity closes the player on Quit; here only a flag is set and a line logged, and OpenURL
        /// likewise only logs.
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }
        public static void Quit(int exitCode) => Quit();
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
        internal static void Log(string msg, string trace, LogType t) => logMessageReceived?.Invoke(msg, trace, t);
    }

    public static class Debug
    {
        public static bool isDebugBuild => true;
        static void Write(LogType t, string s, string trace = "")
        {
            (t == LogType.Log ? Console.Out : Console.Error).WriteLine(t == LogType.Log ? s : t + ": " + s);
            Application.Log(s, trace, t);
        }
        static string Str(object o) => o == null ? "Null" : o.ToString();
        public static void Log(object message) => Write(LogType.Log, Str(message));
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, Str(message));
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, Str(message));
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        /// <summary>Prints the message and the first frames of the stack.</summary>
        public static void LogException(Exception e)
        {
            // Unity prints the whole stack trace; here the console gets only its first three
            // lines, while logMessageReceived still gets it all.
            var top = string.Join("\n", (e.StackTrace ?? "").Split('\n').Take(3)).TrimEnd();
            Write(LogType.Exception, e.GetType().Name + ": " + e.Message + (top.Length > 0 ? "\n" + top : ""), e.StackTrace);
        }
        public static void LogException(Exception e, Object context) => LogException(e);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Str(message)); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c, float d = 0) { }
        public static void DrawRay(Vector3 a, Vector3 d) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c, float t = 0) { }
        public static void Break() { }
    }

    /// <summary>Typed values kept in persistentDataPath/PlayerPrefs.json, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string file;
        static Dictionary<string, object> D
        {
            get
            {
                if (data != null) return data;
                file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                data = new Dictionary<string, object>();
                if (File.Exists(file))
                    try
                    {
                        foreach (var kv in JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file)))
                            data[kv.Key] = kv.Value is long l ? (object)(int)l : kv.Value is double d ? (object)(float)d : kv.Value?.ToString();
                    }
                    catch (Exception e) { Debug.LogError("PlayerPrefs: " + e.Message); }
                return data;
            }
        }
        internal static void Reload() { data = null; }
        /// <summary>
        /// Every Set writes the whole file, where Unity keeps changes in memory until Save or quit.
        /// </summary>
        static void Set(string key, object v) { D[key] = v; Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => D.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => D.TryGetValue(key, out var v) ? v is float f ? f : v is int i ? i : defaultValue : defaultValue;
        public static string GetString(string key, string defaultValue = "") => D.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => D.ContainsKey(key);
        public static void DeleteKey(string key) { if (D.Remove(key)) Save(); }
        public static void DeleteAll() { D.Clear(); Save(); }
        public static void Save()
        {
            var d = D;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(d, Formatting.Indented));
        }
        /// <summary>The saved keys and values, for the host's read-out.</summary>
        internal static IEnumerable<KeyValuePair<string, object>> All => D;
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public static class SystemInfo
    {
        /// <summary>
        /// A fixed id, the same on every machine, where Unity gives one per device. The other
        /// values are fixed too, except the OS and the processor count.
        /// </summary>
        public static string deviceUniqueIdentifier => "0123456789abcdef";
        public static string deviceModel => "Linux PC";
        public static string deviceName => "stand-in";
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static int systemMemorySize => 4096;
        public static int graphicsMemorySize => 1024;
        public static int processorCount => Environment.ProcessorCount;
        public static string graphicsDeviceName => "none";
    }

    public static class Handheld
    {
        /// <summary>
        /// Does nothing; Unity vibrates a handheld device.
        /// </summary>
        public static void Vibrate() { }
    }

    [Serializable]
    public struct LayerMask
    {
        internal static readonly string[] names = new string[32];
        /// <summary>
        /// Only these built-in layers have names. Layers named in a project's settings don't exist
        /// here, so NameToLayer gives -1 for them and GetMask skips them.
        /// </summary>
        static LayerMask() { names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI"; }
        int m_Mask;
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask m) => m.m_Mask;
        public static implicit operator LayerMask(int i) => new LayerMask { m_Mask = i };
        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? names[layer] ?? "" : "";
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Equals = 61, Question = 63, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279,
        PageUp = 280, PageDown = 281, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }
}
