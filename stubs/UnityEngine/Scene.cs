// Stand-in for Unity's UnityEngine.SceneManagement (not the real engine): scenes are builders the
// host registers per build index; loading destroys what is not DontDestroyOnLoad and runs the builder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        /// <summary>
        /// Names are built from the build index (Scene3 for index 3), and IndexOf maps back only
        /// that form or a bare number, any other name giving -1; Unity uses the scene asset's file
        /// name.
        /// </summary>
        public string name => buildIndex >= 0 ? "Scene" + buildIndex : "";
        public bool isLoaded => buildIndex >= 0;
        public string path => "Assets/Scenes/" + name + ".unity";
        public bool IsValid() => buildIndex >= 0;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects() => EngineHost.Roots.Where(g => !g.ddol).ToArray();
        public static bool operator ==(Scene a, Scene b) => a.buildIndex == b.buildIndex;
        public static bool operator !=(Scene a, Scene b) => a.buildIndex != b.buildIndex;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => buildIndex;
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<(AsyncOperation op, int index, int frame)> loads = new List<(AsyncOperation, int, int)>();
        static int active = -1;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;
        public static int sceneCount => active >= 0 ? 1 : 0;
        public static int sceneCountInBuildSettings => builders.Count == 0 ? 0 : builders.Keys.Max() + 1;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };
        public static Scene GetSceneByBuildIndex(int i) => new Scene { buildIndex = i == active ? i : -1 };

        /// <summary>Completes at the start of the next frame, so the caller's following lines still run.</summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(sceneBuildIndex, mode);
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadScene(IndexOf(sceneName), mode);
        /// <summary>
        /// mode is ignored here: every load replaces the active scene and sceneLoaded always
        /// reports Single, unlike Unity, where Additive keeps loaded scenes and sceneCount can
        /// exceed one.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!builders.ContainsKey(sceneBuildIndex))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var op = new AsyncOperation();
            loads.Add((op, sceneBuildIndex, Time.frameCount));
            return op;
        }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadSceneAsync(IndexOf(sceneName), mode);
        static int IndexOf(string name) => name != null && name.StartsWith("Scene") && int.TryParse(name.Substring(5), out var i) ? i : int.TryParse(name, out var j) ? j : -1;

        /// <summary>At the start of each frame: loads advance to 0.9, then activate when allowed, one at a time in order.</summary>
        internal static void ProcessLoads()
        {
            while (loads.Count > 0)
            {
                var (op, index, frame) = loads[0];
                if (frame >= Time.frameCount) return;
                op.prog = 0.9f;
                if (!op.allowSceneActivation) return;
                loads.RemoveAt(0);
                LoadNow(index);
                op.Complete();
            }
        }

        internal static void LoadNow(int index)
        {
            if (!builders.TryGetValue(index, out var build)) { Debug.LogError("No scene registered for build index " + index); return; }
            var old = GetActiveScene();
            Engine.Clear(false);
            if (old.buildIndex >= 0) sceneUnloaded?.Invoke(old);
            active = index;
            Time.levelLoadTime = Time.time;
            Engine.suspend++;
            try { build(); }
            finally { Engine.suspend--; }
            Engine.Flush();
            var s = GetActiveScene();
            activeSceneChanged?.Invoke(old, s);
            sceneLoaded?.Invoke(s, LoadSceneMode.Single);
        }

        internal static void ResetState() { loads.Clear(); active = -1; }
    }
}
