// Stand-in for Unity's Resources, prefabs, TextAsset, ScriptableObject and JsonUtility (not the real
// engine): a prefab path loads the layout Resources/<path>.json beside the program (see PrefabLoader),
// other assets are blank placeholders named after the path, JsonUtility hands on to Newtonsoft.Json.
#pragma warning disable SYSLIB0050 // Unity's serializer rules read [Serializable]/[NonSerialized]
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string _text;
        readonly byte[] _bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { _text = text ?? ""; _bytes = System.Text.Encoding.UTF8.GetBytes(_text); }
        internal TextAsset(string text, byte[] bytes) { _text = text; _bytes = bytes; }
        public string text => _text;
        public byte[] bytes => _bytes;
        public override string ToString() => _text;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type t) => (ScriptableObject)Activator.CreateInstance(t, true);
    }

    public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }

    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");
        internal static void ClearCache() => cache.Clear();

        static string Find(string path, params string[] exts)
        {
            foreach (var e in exts) { var f = Path.Combine(Root, path + e); if (File.Exists(f)) return f; }
            return null;
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        /// <summary>A prefab if Resources/path.json exists, else a text asset if a text file does, else null.</summary>
        public static Object Load(string path) => Load(path, typeof(GameObject)) ?? Load(path, typeof(TextAsset));
        public static Object Load(string path, Type type)
        {
            if (path == null) return null;
            if (type == typeof(Object)) return Load(path);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = (GameObject)Cached(path, typeof(GameObject), () =>
                {
                    var f = Find(path, ".json");
                    return f == null ? null : PrefabLoader.Load(f, path);
                });
                if (go == null) return null;
                return type == typeof(GameObject) ? go : (Object)go.GetComponent(type);
            }
            if (type == typeof(TextAsset))
                return Cached(path, type, () =>
                {
                    var f = Find(path, ".json", ".txt", ".bytes", ".csv", ".xml", "");
                    if (f == null) return null;
                    var bytes = File.ReadAllBytes(f);
                    return new TextAsset(System.Text.Encoding.UTF8.GetString(bytes), bytes) { name = Path.GetFileName(path) };
                });
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
            // Any other non-abstract Object type gives a blank placeholder whether or not a file
            // exists at the path, whereas Unity returns null when nothing is there.
            return Cached(path, type, () => Placeholders.Make(type, Path.GetFileName(path), null));
        }

        static Object Cached(string path, Type t, Func<Object> make)
        {
            if (cache.TryGetValue((path, t), out var o) && o) return o;
            o = make();
            if (o != null) cache[(path, t)] = o;
            return o;
        }

        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(GameObject));
        public static Object[] LoadAll(string path, Type type)
        {
            var dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new Object[0];
            // Only .json files are listed, so LoadAll sees prefab layouts and .json text but no
            // other files, unlike Unity, which loads every asset in the folder.
            return Directory.GetFiles(dir, "*.json").OrderBy(f => f)
                .Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/'), type)).Where(o => o != null).ToArray();
        }
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        /// <summary>
        /// Loads at once and returns an already completed request, where Unity loads in the
        /// background.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type) { var r = new ResourceRequest { asset = Load(path, type) }; r.Complete(); return r; }
        /// <summary>
        /// Does nothing here; the cache keeps the asset.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
    }

    /// <summary>
    /// Builds a dormant prefab from its JSON layout:
    /// { "name", "active", "tag", "layer", "position": [x,y,z], "rotation": [euler x,y,z], "scale": [x,y,z],
    ///   "components": [ { "type": "ClassName", "fields": { "member": value } } ], "children": [ same shape ] }.
    /// Values: numbers, strings, bools, enums by name, arrays of numbers for vectors/colours/rects, arrays for
    /// arrays and lists; "@a/b" references the object at that path from the root ("@" the root), giving the
    /// GameObject or the member type's component on it; a plain string for an asset member loads that
    /// resource (a prefab for a GameObject member, a blank asset otherwise).
    /// </summary>
    internal static class PrefabLoader
    {
        internal static GameObject Load(string file, string path)
        {
            JObject j;
            try { j = JObject.Parse(File.ReadAllText(file)); }
            catch (Exception e) { Debug.LogError("Prefab " + path + ": " + e.Message); return null; }
            var pendingFields = new List<(Component c, JObject fields)>();
            GameObject root;
            Engine.suspend++;
            try
            {
                root = new GameObject((string)j["name"] ?? Path.GetFileName(path)) { dormant = true };
                Build(root, j, pendingFields);
                foreach (var (c, fields) in pendingFields)
                    foreach (var p in fields.Properties()) Set(c, p.Name, p.Value, root, path);
            }
            finally { Engine.suspend--; }
            Engine.Flush();
            return root;
        }

        static void Build(GameObject go, JObject j, List<(Component, JObject)> fields)
        {
            if (j["active"] != null) go._active = (bool)j["active"];
            if (j["tag"] != null) go.tag = (string)j["tag"];
            if (j["layer"] != null) go.layer = j["layer"].Type == JTokenType.String ? LayerMask.NameToLayer((string)j["layer"]) : (int)j["layer"];
            if (j["components"] is JArray comps)
            {
                var claimed = new HashSet<Component>();
                foreach (JObject cj in comps)
                {
                    var tn = (string)cj["type"];
                    var type = FindType(tn);
                    if (type == null) { Debug.LogError("Prefab: unknown component type " + tn); continue; }
                    Component c = typeof(Transform).IsAssignableFrom(type) ? go.AddComponent(type) : null;
                    if (c == null) { c = go.GetComponents(type).FirstOrDefault(x => x.GetType() == type && !claimed.Contains(x)); if (c == null) c = go.AddComponent(type); }
                    claimed.Add(c);
                    if (cj["fields"] is JObject f) fields.Add((c, f));
                }
            }
            var t = go._t;
            if (j["position"] is JArray pos) t._lp = (Vector3)Convert(pos, typeof(Vector3), null, null);
            if (j["rotation"] is JArray rot) t._lr = rot.Count == 4 ? (Quaternion)Convert(rot, typeof(Quaternion), null, null) : Quaternion.Euler((Vector3)Convert(rot, typeof(Vector3), null, null));
            if (j["scale"] is JArray sc) t._ls = (Vector3)Convert(sc, typeof(Vector3), null, null);
            if (j["children"] is JArray kids)
                foreach (JObject kj in kids)
                {
                    var child = new GameObject((string)kj["name"] ?? "GameObject");
                    child._t._parent = t;
                    t._children.Add(child._t);
                    if (t is RectTransform && !(child._t is RectTransform)) Engine.MakeRect(child);
                    Build(child, kj, fields);
                }
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static bool loadedRefs;

        /// <summary>Loads the game's assemblies that nothing has touched yet, so their classes can be found by name.</summary>
        static void LoadReferences()
        {
            var seen = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name));
            var queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            while (queue.Count > 0)
                foreach (var r in queue.Dequeue().GetReferencedAssemblies())
                {
                    if (r.Name.StartsWith("System") || r.Name.StartsWith("Microsoft") || r.Name == "netstandard" || r.Name == "mscorlib" || !seen.Add(r.Name)) continue;
                    try { queue.Enqueue(Assembly.Load(r)); } catch (Exception) { }
                }
            foreach (var f in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                var n = Path.GetFileNameWithoutExtension(f);
                if (n.StartsWith("System") || n.StartsWith("Microsoft") || n.StartsWith("xunit") || n.StartsWith("Newtonsoft") || n.StartsWith("testhost") || !seen.Add(n)) continue;
                try { System.Runtime.Loader.AssemblyLoadContext.Default.LoadFromAssemblyPath(f); } catch (Exception) { }
            }
        }
        /// <summary>A class by name: global namespace first, then UnityEngine*, then any namespace.</summary>
        internal static Type FindType(string name)
        {
            if (name == null) return null;
            if (types.TryGetValue(name, out var t)) return t;
            if (!loadedRefs) { loadedRefs = true; LoadReferences(); }
            var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); } })
                .Where(x => x.Name == name || x.FullName == name).ToList();
            t = all.FirstOrDefault(x => x.FullName == name && name.Contains('.')) ?? all.FirstOrDefault(x => x.Namespace == null)
                ?? all.FirstOrDefault(x => x.Namespace != null && x.Namespace.StartsWith("UnityEngine")) ?? all.FirstOrDefault();
            if (t != null) types[name] = t;
            return t;
        }

        static void Set(Component c, string member, JToken v, GameObject root, string path)
        {
            for (var t = c.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags bf = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                var f = t.GetField(member, bf);
                if (f != null) { f.SetValue(c, Convert(v, f.FieldType, root, path)); return; }
                var p = t.GetProperty(member, bf);
                if (p != null && p.CanWrite) { p.SetValue(c, Convert(v, p.PropertyType, root, path)); return; }
            }
            Debug.LogError("Prefab " + path + ": " + c.GetType().Name + " has no member " + member);
        }

        static float F(JToken a, int i, float d = 0) => a is JArray arr && arr.Count > i ? (float)arr[i] : d;

        internal static object Convert(JToken v, Type type, GameObject root, string path)
        {
            if (v == null || v.Type == JTokenType.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(Vector2)) return new Vector2(F(v, 0), F(v, 1));
            if (type == typeof(Vector3)) return new Vector3(F(v, 0), F(v, 1), F(v, 2));
            if (type == typeof(Vector4)) return new Vector4(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
            if (type == typeof(Quaternion)) return ((JArray)v).Count == 4 ? new Quaternion(F(v, 0), F(v, 1), F(v, 2), F(v, 3)) : Quaternion.Euler(F(v, 0), F(v, 1), F(v, 2));
            if (type == typeof(Color)) return new Color(F(v, 0), F(v, 1), F(v, 2), F(v, 3, 1));
            if (type == typeof(Rect)) return new Rect(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
            if (type == typeof(LayerMask)) return (LayerMask)(int)v;
            if (type.IsEnum) return v.Type == JTokenType.String ? Enum.Parse(type, (string)v, true) : Enum.ToObject(type, (int)v);
            if (typeof(Object).IsAssignableFrom(type) && v.Type == JTokenType.String)
            {
                var s = (string)v;
                if (s.StartsWith("@"))
                {
                    var t = s.Length == 1 ? root._t : root._t.Find(s.Substring(1));
                    if (t == null) { Debug.LogError("Prefab " + path + ": no object at " + s); return null; }
                    if (type == typeof(GameObject)) return t._go;
                    if (type == typeof(Transform)) return t;
                    return t._go.GetComponent(type);
                }
                return Resources.Load(s, type);
            }
            if (type.IsArray && v is JArray a)
            {
                var et = type.GetElementType();
                var arr = Array.CreateInstance(et, a.Count);
                for (int i = 0; i < a.Count; i++) arr.SetValue(Convert(a[i], et, root, path), i);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && v is JArray l)
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var x in l) list.Add(Convert(x, type.GetGenericArguments()[0], root, path));
                return list;
            }
            return v.ToObject(type);
        }
    }

    /// <summary>Serializes public and [SerializeField] fields only, as Unity's JsonUtility does.</summary>
    public static class JsonUtility
    {
        class Fields : DefaultContractResolver
        {
            /// <summary>
            /// Dictionaries still get Newtonsoft's own dictionary contract and are written out,
            /// where Unity's JsonUtility skips them.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) =>
                objectType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => !f.IsInitOnly && (f.IsPublic && !f.Attributes.HasFlag(FieldAttributes.NotSerialized) || f.IsDefined(typeof(SerializeField), false))).Cast<MemberInfo>().ToList();
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
            {
                var p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new Fields(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };
        /// <summary>
        /// Top-level arrays and lists are serialized as well, which Unity's JsonUtility does not
        /// support.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint = false) =>
            obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
        public static object FromJson(string json, Type type) => JsonConvert.DeserializeObject(json, type, settings);
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);
    }
}
