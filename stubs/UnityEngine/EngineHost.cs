// The host's control surface for the stand-in engine: NOT Unity API. The host (example/) and the
// tests drive the engine through it: register scene builders, start, run frames, press keys,
// touch, set the network, send focus/pause/quit, reset between tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Raised once per frame after Update and the coroutines resumed after it, before LateUpdate.</summary>
        public static event Action FrameTick;
        /// <summary>Raised by Reset so other stand-ins clear their static state.</summary>
        public static event Action OnReset;

        internal static void RaiseFrameTick()
        {
            var h = FrameTick;
            if (h == null) return;
            foreach (Action a in h.GetInvocationList())
                try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Registers the builder of a scene: it creates the scene's objects, which wake when it returns.</summary>
        public static void RegisterScene(int buildIndex, Action build) => SceneManagement.SceneManager.builders[buildIndex] = build;
        /// <summary>Loads that scene now, as the engine does at launch (Awake/OnEnable now, Start on the first frame).</summary>
        public static void Start(int buildIndex = 0) => SceneManagement.SceneManager.LoadNow(buildIndex);
        public static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }
        public static void Seconds(float s) => Frames(Math.Max(1, (int)Math.Ceiling(s / Time.Frame - 1e-4)));

        /// <summary>Press or release a key; GetKeyDown/GetKeyUp are true during the next frame only.</summary>
        public static void Key(KeyCode key, bool down) => Input.SetKey(key, down);

        /// <summary>Began adds a new finger; other phases update the newest one. Mouse position and button 0 follow.</summary>
        public static void Touch(Vector2 pos, TouchPhase phase)
        {
            var list = Input.touchList;
            if (phase == TouchPhase.Began || list.Count == 0)
                list.Add(new UnityEngine.Touch { fingerId = Input.nextFinger++, position = pos, rawPosition = pos, phase = TouchPhase.Began, tapCount = 1, deltaTime = Time.Frame });
            else
            {
                var t = list[list.Count - 1];
                t.deltaPosition = pos - t.position;
                t.position = pos;
                t.phase = phase;
                list[list.Count - 1] = t;
            }
            SetMouse(pos, phase != TouchPhase.Ended && phase != TouchPhase.Canceled);
        }
        /// <summary>Ends every touch (they read Ended for one frame, then go).</summary>
        public static void EndTouches()
        {
            for (int i = 0; i < Input.touchList.Count; i++) { var t = Input.touchList[i]; t.phase = TouchPhase.Ended; Input.touchList[i] = t; }
            Input.SetKey(KeyCode.Mouse0, false);
        }
        public static void SetMouse(Vector2 pos, bool buttonDown)
        {
            Input.mouse = new Vector3(pos.x, pos.y, 0);
            Input.SetKey(KeyCode.Mouse0, buttonDown);
        }

        /// <summary>Application.internetReachability.</summary>
        public static NetworkReachability Reachability { get => Application.internetReachability; set => Application.internetReachability = value; }

        static void Broadcast(string msg, params object[] args)
        {
            foreach (var b in Engine.behaviours.ToArray())
                if (!b.destroyed && b.awoken && b._go.activeInHierarchy) Engine.Call(b, msg, args);
        }
        public static void Focus(bool focus) { Application.isFocused = focus; Broadcast("OnApplicationFocus", focus); }
        public static void Pause(bool pause) => Broadcast("OnApplicationPause", pause);
        /// <summary>Quits as the player does: OnApplicationQuit, then every object is destroyed (OnDisable, OnDestroy).</summary>
        public static void Quit() { Application.quitRequested = true; Broadcast("OnApplicationQuit"); Engine.Clear(true); }
        /// <summary>True after Application.Quit() or Quit().</summary>
        public static bool QuitRequested => Application.quitRequested;

        /// <summary>Clicks a UI object as a tap on it would: pointer down, up and click go to the first
        /// handler on it or its parents, if it is reachable (active, a raycaster on its canvas, no
        /// group blocking raycasts). Returns whether a click handler got it.</summary>
        public static bool Click(GameObject go) => EventSystems.EventSystem.Click(go);

        /// <summary>For tests: destroys every object (DontDestroyOnLoad and prefabs too), keeps scene
        /// registrations, resets time, input and quit, points persistentDataPath (and PlayerPrefs) at the
        /// folder, and raises OnReset.</summary>
        public static void Reset(string persistentDataPath)
        {
            Engine.Clear(true);
            Resources.ClearCache();
            Physics.Reset();
            SceneManagement.SceneManager.ResetState();
            Time.Reset();
            Input.Reset();
            Application.quitRequested = false;
            Application.isFocused = true;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            if (persistentDataPath != null) { Directory.CreateDirectory(persistentDataPath); Application.persistentDataPath = persistentDataPath; }
            PlayerPrefs.Reload();
            OnReset?.Invoke();
        }

        /// <summary>Live root objects of the loaded scene and DontDestroyOnLoad.</summary>
        public static IEnumerable<GameObject> Roots => Engine.objects.Where(g => !g.destroyed && g._t._parent == null && !g.dormant).ToArray();
        /// <summary>Saved PlayerPrefs keys and values.</summary>
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.All.ToArray();
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        /// <summary>Names a layer, as the project's layer settings (not in the scripts) would.</summary>
        public static void SetLayerName(int layer, string name) => LayerMask.names[layer] = name;
    }
}
