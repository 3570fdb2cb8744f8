// Stand-in for Unity's player loop (not the real engine): lifecycle messages in Unity's order,
// coroutines, Invoke, delayed Destroy, Instantiate with reference re-pointing, editor-wiring
// placeholders and scene loading. Internal; the host drives it through EngineHost.
#pragma warning disable SYSLIB0050 // Unity's serializer rules read [Serializable]/[NonSerialized]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the lists of live objects, scripts, colliders and coroutines that the frame loop
    /// walks, and runs the lifecycle messages on them. A component announced through Added wakes at
    /// once unless suspend is above zero. In that case it waits in pending until Flush, so a whole
    /// cloned or placeholder tree can be built before any Awake or OnEnable runs. Frame works in a
    /// fixed order: time, scene loads, Start, FixedUpdate with physics, Update, Invoke timers,
    /// coroutines, LateUpdate, end-of-frame coroutines, then queued destroys. Clone copies a
    /// GameObject tree and its serialized fields, and uses a map from source to clone to point
    /// references at the copy.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int suspend;
        static readonly List<Component> pending = new List<Component>();

        class InvokeCall { public MonoBehaviour owner; public string name; public float due, repeat; public int frame; }
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<(Object obj, float due, int frame)> destroyQueue = new List<(Object, float, int)>();

        // ---------- reflection helpers ----------
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;

        /// <summary>An instance method by name on the type or its bases; argc -1 means any count.</summary>
        internal static MethodInfo Method(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methodCache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(All))
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && (argc < 0 || mi.GetParameters().Length == argc)) { m = mi; break; }
            methodCache[key] = m;
            return m;
        }

        /// <summary>Sends a message: calls the named method if the script has it, logging exceptions as Unity does.</summary>
        internal static object Call(MonoBehaviour b, string msg, params object[] args)
        {
            var m = Method(b.GetType(), msg, args.Length);
            if (m == null && args.Length > 0) { m = Method(b.GetType(), msg, 0); args = Array.Empty<object>(); }
            if (m == null) return null;
            try
            {
                var r = m.Invoke(b, args);
                if (r is IEnumerator e && msg != "StartCoroutine") return StartCoroutine(b, e, null);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            catch (Exception ex) { Debug.LogException(ex); }
            return null;
        }

        static Action Bind(MonoBehaviour b, string name)
        {
            var m = Method(b.GetType(), name, 0);
            if (m == null || m.ReturnType != typeof(void)) return null;
            return (Action)Delegate.CreateDelegate(typeof(Action), b, m);
        }

        // ---------- components and lifecycle ----------
        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b) behaviours.Add(b);
            if (c is Collider col) colliders.Add(col);
            if (suspend > 0) { c.held = true; pending.Add(c); return; }
            Placeholders.Fill(c);
            if (c is MonoBehaviour mb) Sync(mb);
        }

        /// <summary>Wakes (placeholders, Awake, OnEnable) everything created while the engine was held.</summary>
        internal static void Flush()
        {
            if (suspend > 0 || pending.Count == 0) return;
            var list = new List<Component>(pending);
            pending.Clear();
            suspend++;
            foreach (var c in list) Placeholders.Fill(c);
            suspend--;
            list.AddRange(pending);
            pending.Clear();
            foreach (var c in list) c.held = false;
            foreach (var c in list) if (c is MonoBehaviour b) Sync(b);
            Flush();
        }

        /// <summary>Brings one script's state in line with its object: Awake once, then OnEnable/OnDisable on change.</summary>
        internal static void Sync(MonoBehaviour b)
        {
            if (b.destroyed || b.held || b._go == null || b._go.dying) return;
            if (!b._go.activeInHierarchy)
            {
                StopCoroutines(b, c => true);
                if (b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                b._update = Bind(b, "Update"); b._lateUpdate = Bind(b, "LateUpdate"); b._fixedUpdate = Bind(b, "FixedUpdate");
                Call(b, "Awake");
                if (b.destroyed || b._go.dying || !b._go.activeInHierarchy) return;
            }
            if (b.enabled && !b.enabledState) { b.enabledState = true; Call(b, "OnEnable"); }
            else if (!b.enabled && b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
        }

        internal static void SyncTree(GameObject go)
        {
            foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour b) Sync(b);
            foreach (var ch in go._t._children.ToArray()) SyncTree(ch._go);
        }

        internal static void Collect(GameObject go, Type type, bool includeInactive, List<Component> r)
        {
            if (go.destroyed) return;
            if (includeInactive || go.activeInHierarchy)
                foreach (var c in go.comps) if (type.IsInstanceOfType(c) && !c.destroyed) r.Add(c);
            foreach (var ch in go._t._children) Collect(ch._go, type, includeInactive, r);
        }

        internal static bool NeedsRect(Type t) =>
            t.Namespace != null && t.Namespace.StartsWith("UnityEngine.UI") || typeof(Canvas).IsAssignableFrom(t) || typeof(CanvasGroup).IsAssignableFrom(t);

        /// <summary>Swaps an object's Transform for a RectTransform, keeping its place in the hierarchy.</summary>
        internal static void MakeRect(GameObject go)
        {
            var old = go._t;
            if (old is RectTransform) return;
            var r = new RectTransform { _go = go, _parent = old._parent, _children = old._children, _lp = old._lp, _lr = old._lr, _ls = old._ls };
            if (old._parent != null) old._parent._children[old._parent._children.IndexOf(old)] = r;
            foreach (var ch in r._children) ch._parent = r;
            go.comps[go.comps.IndexOf(old)] = r;
            go._t = r;
            old.destroyed = true;
        }

        internal static void Reparent(Transform t, Transform p, bool worldPositionStays)
        {
            if (p == t._parent) return;
            for (var a = p; a != null; a = a._parent) if (a == t) { Debug.LogError("Cannot parent a transform to its own child"); return; }
            var go = t._go;
            bool before = go.activeInHierarchy;
            var oldRoot = t.root._go;
            Vector3 wp = t.position, ws = t.lossyScale; Quaternion wr = t.rotation;
            t._parent?._children.Remove(t);
            t._parent = p;
            if (p != null) p._children.Add(t);
            else { go.ddol = oldRoot.ddol; go.dormant = oldRoot.dormant; }
            if (worldPositionStays)
            {
                t.position = wp; t.rotation = wr;
                if (p != null) { var ps = p.lossyScale; t._ls = new Vector3(ps.x == 0 ? 0 : ws.x / ps.x, ps.y == 0 ? 0 : ws.y / ps.y, ps.z == 0 ? 0 : ws.z / ps.z); }
                else t._ls = ws;
            }
            if (before != go.activeInHierarchy) SyncTree(go);
        }

        // ---------- destroy ----------
        internal static void QueueDestroy(Object o, float t)
        {
            if (!o) return;
            destroyQueue.Add((o, Time.time + t, t > 0 ? -1 : Time.frameCount));
        }

        // A script destroyed (with its object) before its first frame gets no Start.
        static bool Doomed(MonoBehaviour b) => destroyQueue.Exists(d => d.frame >= 0 && (d.obj == (Object)b || d.obj == (Object)b._go));

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            switch (o)
            {
                case GameObject g: DestroyObject(g); break;
                case Transform tr: Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); break;
                case Component c: DestroyComponent(c); break;
                default: o.destroyed = true; break;
            }
        }

        static void Subtree(GameObject g, List<GameObject> r) { r.Add(g); foreach (var c in g._t._children) Subtree(c._go, r); }

        static void DestroyObject(GameObject g)
        {
            var tree = new List<GameObject>();
            Subtree(g, tree);
            foreach (var x in tree) if (!x.dying) x.dying = true;
            foreach (var x in tree)
                foreach (var c in x.comps.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed)
                    {
                        StopCoroutines(b, _ => true);
                        if (b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
                    }
            foreach (var x in tree)
                foreach (var c in x.comps.ToArray())
                    if (c is MonoBehaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy");
            g._t._parent?._children.Remove(g._t);
            g._t._parent = null;
            foreach (var x in tree)
            {
                foreach (var c in x.comps) Forget(c);
                x.destroyed = true;
                objects.Remove(x);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                StopCoroutines(b, _ => true);
                CancelInvoke(b, null);
                if (b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
                if (b.awoken) Call(b, "OnDestroy");
            }
            c._go.comps.Remove(c);
            Forget(c);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b) { behaviours.Remove(b); StopCoroutines(b, _ => true); }
            if (c is Collider col) colliders.Remove(col);
        }

        // ---------- coroutines ----------
        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string name)
        {
            if (routine == null) { Debug.LogError("Coroutine couldn't be started: routine is null"); return null; }
            if (b.destroyed || !b._go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = b, routine = routine, methodName = name };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour b, Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines.ToArray())
                if (co.owner == (object)b && !co.done && which(co)) { co.done = true; coroutines.Remove(co); }
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(co); return; }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                var y = top.Current;
                co.wait = y; co.kind = 0; co.readyFrame = Time.frameCount + 1;
                switch (y)
                {
                    case WaitForSeconds w: co.kind = 1; co.due = Time.time + w.m_Seconds; break;
                    case WaitForSecondsRealtime w: co.kind = 2; co.due = Time.unscaledTime + w.waitTime; break;
                    case WaitForEndOfFrame _: co.kind = 3; break;
                    case Coroutine _: case AsyncOperation _: case CustomYieldInstruction _: co.kind = 4; break;
                    case IEnumerator e: co.stack.Push(e); continue;
                }
                return;
            }
        }

        /// <summary>Ends a coroutine; one waiting on it resumes at once, as in Unity.</summary>
        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            foreach (var w in coroutines.ToArray())
                if (!w.done && w.kind == 4 && w.wait == co) Step(w);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.kind)
            {
                case 0: return Time.frameCount >= co.readyFrame;
                case 1: return Time.frameCount >= co.readyFrame && Time.time >= co.due;
                case 2: return Time.frameCount >= co.readyFrame && Time.unscaledTime >= co.due;
                case 4:
                    switch (co.wait)
                    {
                        case Coroutine c: return c.done;
                        case AsyncOperation op: return op.isDone;
                        case CustomYieldInstruction ci: return !ci.keepWaiting;
                    }
                    return true;
            }
            return false;
        }

        // ---------- invoke ----------
        internal static void AddInvoke(MonoBehaviour b, string name, float time, float repeat) =>
            invokes.Add(new InvokeCall { owner = b, name = name, due = Time.time + time, repeat = repeat, frame = Time.frameCount });
        internal static void CancelInvoke(MonoBehaviour b, string name) => invokes.RemoveAll(i => i.owner == (object)b && (name == null || i.name == name));
        internal static bool IsInvoking(MonoBehaviour b, string name) => invokes.Exists(i => i.owner == (object)b && (name == null || i.name == name));

        // ---------- the frame ----------
        internal static void Frame()
        {
            Time.Advance();
            SceneManagement.SceneManager.ProcessLoads();
            for (int pass = 0; pass < 8; pass++)
            {
                var todo = behaviours.Where(b => !b.started && b.enabledState && !b.destroyed).ToArray();
                if (todo.Length == 0) break;
                foreach (var b in todo)
                    if (!b.started && b.enabledState && !b.destroyed && !Doomed(b)) { b.started = true; Call(b, "Start"); }
            }
            // FixedUpdate and Physics.Step run exactly once per frame here, and not at all while
            // timeScale is zero. Unity instead runs them on a fixed timestep, so a single frame
            // there may call them several times or not at all.
            if (Time.timeScale > 0)
            {
                foreach (var b in behaviours.ToArray())
                    if (b._fixedUpdate != null && b.started && b.enabledState && !b.destroyed) Run(b._fixedUpdate);
                Physics.Step();
            }
            foreach (var b in behaviours.ToArray())
                if (b._update != null && b.started && b.enabledState && !b.destroyed) Run(b._update);
            foreach (var inv in invokes.ToArray())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (Time.frameCount <= inv.frame || Time.time < inv.due || !invokes.Contains(inv)) continue;
                if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
                var m = Method(inv.owner.GetType(), inv.name, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.name + " couldn't be called.");
                else Call(inv.owner, inv.name);
            }
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.kind != 3 && Ready(co)) Step(co);
            EngineHost.RaiseFrameTick();
            foreach (var b in behaviours.ToArray())
                if (b._lateUpdate != null && b.started && b.enabledState && !b.destroyed) Run(b._lateUpdate);
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.kind == 3) Step(co);
            foreach (var d in destroyQueue.ToArray())
                if (d.frame >= 0 ? d.frame <= Time.frameCount : Time.time >= d.due)
                {
                    destroyQueue.Remove(d);
                    DestroyNow(d.obj);
                }
            Input.EndFrame();
        }

        static void Run(Action a)
        {
            try { a(); } catch (Exception ex) { Debug.LogException(ex); }
        }

        /// <summary>Destroys every object, DontDestroyOnLoad ones and prefabs too, and clears timers.</summary>
        internal static void Clear(bool all)
        {
            for (int pass = 0; pass < (all ? 5 : 1); pass++)
                foreach (var go in objects.ToArray())
                    if (!go.destroyed && go._t._parent == null && (all || !go.ddol && !go.dormant)) DestroyNow(go);
            if (!all) return;
            foreach (var go in objects) go.destroyed = true;
            objects.Clear(); behaviours.Clear(); colliders.Clear(); coroutines.Clear();
            invokes.Clear(); destroyQueue.Clear(); pending.Clear(); suspend = 0;
        }

        // ---------- Instantiate ----------
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?._go;
            if (srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            suspend++;
            GameObject root;
            try
            {
                root = CloneTree(srcGo, map);
                foreach (var kv in map)
                    if (kv.Key is Component sc && !(kv.Key is Transform && !(kv.Key is RectTransform)))
                        CopyFields(sc, kv.Value, map);
                foreach (var kv in map) if (kv.Value is Component c) c.filled = true;
                root.name = srcGo.name + "(Clone)";
                var t = root._t;
                if (pos.HasValue)
                {
                    if (parent != null) Reparent(t, parent, false);
                    t.position = pos.Value; t.rotation = rot.Value;
                }
                else if (parent != null)
                {
                    if (worldStays) { t._lp = srcGo._t.position; t._lr = srcGo._t.rotation; t._ls = srcGo._t.lossyScale; }
                    Reparent(t, parent, worldStays);
                }
                else { t._lp = srcGo._t.position; t._lr = srcGo._t.rotation; }
            }
            finally { suspend--; }
            Flush();
            return original is GameObject ? root : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { layer = src.layer, tag = src.tag, _active = src._active };
            map[src] = go;
            if (src._t is RectTransform) MakeRect(go);
            var t = go._t;
            t._lp = src._t._lp; t._lr = src._t._lr; t._ls = src._t._ls;
            map[src._t] = t;
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n._go = go;
                go.comps.Add(n);
                map[c] = n;
                if (n is Behaviour nb && c is Behaviour cb) nb.enabled = cb.enabled;
                Added(n);
            }
            foreach (var ch in src._t._children)
            {
                if (ch.destroyed) continue;
                var cg = CloneTree(ch._go, map);
                cg._t._parent = t;
                t._children.Add(cg._t);
            }
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> copyFields = new Dictionary<Type, FieldInfo[]>();
        static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

        /// <summary>Fields Instantiate copies: serialized ones of scripts, every own field of the engine's components.</summary>
        static FieldInfo[] FieldsOf(Type type)
        {
            if (copyFields.TryGetValue(type, out var r)) return r;
            var l = new List<FieldInfo>();
            for (var t = type; t != null && !engineBases.Contains(t); t = t.BaseType)
            {
                bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (var f in t.GetFields(All))
                {
                    if (f.IsStatic || f.IsLiteral || f.IsInitOnly && !engine) continue;
                    if (engine ? f.Attributes.HasFlag(FieldAttributes.NotSerialized) : !Serialized(f)) continue;
                    l.Add(f);
                }
            }
            return copyFields[type] = l.ToArray();
        }

        internal static bool Serialized(FieldInfo f) =>
            (f.IsPublic && !f.Attributes.HasFlag(FieldAttributes.NotSerialized) || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false);

        static readonly object Skip = new object();

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in FieldsOf(src.GetType()))
            {
                try { var v = CopyValue(f.GetValue(src), map, 0); if (v != Skip) f.SetValue(dst, v); }
                catch (Exception) { }
            }
        }

        /// <summary>A field value as Unity's serializer would carry it into the clone; Skip leaves the clone's own value.</summary>
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Delegate) return Skip;
            // The clone gets a new, empty event here. Unity's Instantiate carries an event's
            // serialized persistent listeners over to the clone, though listeners added in code
            // are dropped there as well.
            if (v is Events.UnityEventBase) return Activator.CreateInstance(t);
            if (v is Array a)
            {
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { var x = CopyValue(a.GetValue(i), map, depth + 1); n.SetValue(x == Skip ? null : x, i); }
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { var x = CopyValue(e, map, depth + 1); n.Add(x == Skip ? null : x); }
                return n;
            }
            if (depth < 8 && (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsGenericType && t.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null)
            {
                var n = Activator.CreateInstance(t, true);
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                    if (!f.IsStatic && !f.IsInitOnly && Serialized(f)) { var x = CopyValue(f.GetValue(v), map, depth + 1); if (x != Skip) f.SetValue(n, x); }
                return n;
            }
            return Skip;
        }
    }

    /// <summary>Blank stand-ins for the editor's wiring: null public or [SerializeField] Object fields of a script.</summary>
    internal static class Placeholders
    {
        /// <summary>
        /// Filling a script's null serialized Object fields with newly made objects happens only in
        /// this stub. In Unity a field left unassigned stays equal to null, and no GameObject,
        /// component or asset is created for it.
        /// </summary>
        internal static void Fill(Component c)
        {
            if (c.filled || c.destroyed) return;
            c.filled = true;
            if (!(c is MonoBehaviour)) return;
            for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                if (t.Namespace != null && t.Namespace.StartsWith("UnityEngine")) continue;
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (f.IsStatic || f.IsInitOnly || !Engine.Serialized(f) || !typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    var cur = f.GetValue(c) as Object;
                    if (!ReferenceEquals(cur, null)) continue;
                    var made = Make(f.FieldType, f.Name, c._go);
                    if (made != null) f.SetValue(c, made);
                }
            }
        }

        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>
        {
            { typeof(Collider), typeof(BoxCollider) }, { typeof(Renderer), typeof(MeshRenderer) },
            { typeof(UI.Graphic), typeof(UI.Image) }, { typeof(UI.MaskableGraphic), typeof(UI.Image) },
            { typeof(UI.Selectable), typeof(UI.Button) }, { typeof(Texture), typeof(Texture2D) },
        };

        internal static Object Make(Type type, string name, GameObject owner)
        {
            if (concrete.TryGetValue(type, out var ct)) type = ct;
            if (type.IsAbstract || type.ContainsGenericParameters) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Engine.suspend++;
                Object made;
                try
                {
                    var go = new GameObject(name);
                    if (owner != null) { go._t._parent = owner._t; owner._t._children.Add(go._t); }
                    made = type == typeof(GameObject) ? go : type == typeof(Transform) ? go._t : go.GetComponent(type) ?? go.AddComponent(type);
                    foreach (var cc in go.comps) cc.filled = true;
                }
                finally { Engine.suspend--; }
                Engine.Flush();
                return made;
            }
            try
            {
                var a = (Object)Activator.CreateInstance(type, true);
                a.name = name;
                return a;
            }
            catch (Exception) { return null; }
        }
    }
}
