// Stand-in for Unity's camera, rendering, effects, animation and audio (not the real engine):
// Camera with a real perspective/orthographic projection onto Screen.width x height; renderers,
// materials (per-renderer copies keeping their values), particles, animators and audio as holders.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Rect rect = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture;
        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.objects.ToArray())
                    if (!go.destroyed && go.tag == "MainCamera" && go.activeInHierarchy)
                    { var c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
                return null;
            }
        }
        /// <summary>
        /// Always the main camera in this stub; in Unity this is the camera currently rendering,
        /// and null outside rendering.
        /// </summary>
        public static Camera current => main;
        public static Camera[] allCameras => FindObjectsOfType<Camera>();
        /// <summary>
        /// These use the whole screen and ignore rect and targetTexture, whereas Unity's pixel size
        /// and aspect follow the viewport rect or the target texture.
        /// </summary>
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => (float)Screen.width / Screen.height;
        float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

        /// <summary>Pixels from the bottom-left, z the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            if (orthographic) return new Vector3((l.x / (orthographicSize * aspect) + 1) / 2, (l.y / orthographicSize + 1) / 2, l.z);
            float z = Math.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
            return new Vector3((l.x / (z * TanHalf * aspect) + 1) / 2, (l.y / (z * TanHalf) + 1) / 2, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float nx = v.x * 2 - 1, ny = v.y * 2 - 1;
            Vector3 l = orthographic ? new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, v.z)
                : new Vector3(nx * v.z * TanHalf * aspect, ny * v.z * TanHalf, v.z);
            return transform.position + transform.rotation * l;
        }
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
        public Ray ViewportPointToRay(Vector3 v)
        {
            if (orthographic) return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), transform.forward);
            return new Ray(transform.position, ViewportToWorldPoint(new Vector3(v.x, v.y, 1)) - transform.position);
        }
        /// <summary>
        /// Renders nothing in this stub, unlike Unity, where it renders the camera's view.
        /// </summary>
        public void Render() { }
    }

    public class Texture : Object
    {
        public int width = 64, height = 64;
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { RGBA32 = 4, ARGB32 = 5, RGB24 = 3 }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        public void Apply() { }
        /// <summary>
        /// Pixels are not stored here: SetPixel is ignored and GetPixel always gives Color.clear,
        /// whereas Unity reads back what was set. EncodeToPNG likewise always gives an empty array.
        /// </summary>
        public void SetPixel(int x, int y, Color c) { }
        public Color GetPixel(int x, int y) => Color.clear;
        /// <summary>
        /// Accepts any non-empty data without decoding it or changing width and height, unlike
        /// Unity, which decodes PNG or JPG data and resizes the texture.
        /// </summary>
        public bool LoadImage(byte[] data) => data != null && data.Length > 0;
        public byte[] EncodeToPNG() => Array.Empty<byte>();
        public static Texture2D whiteTexture => new Texture2D(4, 4);
    }
    public class RenderTexture : Texture { public RenderTexture(int w, int h, int d) { width = w; height = h; } }

    /// <summary>A blank sprite: 100 x 100 pixels at 100 pixels a unit unless made otherwise.</summary>
    public class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 100, 100);
        public Vector2 pivot = new Vector2(50, 50);
        public float pixelsPerUnit = 100;
        public Texture2D texture;
        public Vector4 border;
        public Bounds bounds => new Bounds(new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit, 0),
            new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0.2f));
        public Rect textureRect => rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) =>
            new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture ? texture.name : "" };
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always gives a new shader, even for a name that does not exist, where Unity returns
        /// null.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    /// <summary>Keeps the values set on it, so they read back.</summary>
    public class Material : Object
    {
        [NonSerialized] readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader;
        public int renderQueue = 2000;
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; name = source.name; renderQueue = source.renderQueue; foreach (var kv in source.props) props[kv.Key] = kv.Value; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => props.TryGetValue("_MainTex_ST_o", out var v) ? (Vector2)v : Vector2.zero; set => props["_MainTex_ST_o"] = value; }
        public Vector2 mainTextureScale { get => props.TryGetValue("_MainTex_ST_s", out var v) ? (Vector2)v : Vector2.one; set => props["_MainTex_ST_s"] = value; }
        public void SetFloat(string n, float v) => props[n] = v;
        public void SetInt(string n, int v) => props[n] = (float)v;
        public void SetColor(string n, Color v) => props[n] = v;
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public void SetTexture(string n, Texture v) => props[n] = v;
        public float GetFloat(string n) => props.TryGetValue(n, out var v) && v is float f ? f : 0;
        public int GetInt(string n) => (int)GetFloat(n);
        public Color GetColor(string n) => props.TryGetValue(n, out var v) && v is Color c ? c : Color.white;
        public Vector4 GetVector(string n) => props.TryGetValue(n, out var v) && v is Vector4 c ? c : default;
        public Texture GetTexture(string n) => props.TryGetValue(n, out var v) ? v as Texture : null;
        /// <summary>
        /// True for every name, whereas Unity checks the material's shader.
        /// </summary>
        public bool HasProperty(string n) => true;
        public void EnableKeyword(string k) { }
        public void DisableKeyword(string k) { }
    }

    public class Mesh : Object { public Vector3[] vertices = new Vector3[0]; public int[] triangles = new int[0]; public Bounds bounds; }
    public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

    public class Renderer : Component
    {
        bool _enabled = true;
        public bool enabled { get => _enabled; set => _enabled = value; }
        public Material sharedMaterial;
        [NonSerialized] Material own;
        public int sortingOrder, sortingLayerID;
        public string sortingLayerName = "Default";
        public bool receiveShadows = true, isVisible = true;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
        /// <summary>This renderer's own copy of its shared material, made on first use.</summary>
        public Material material
        {
            get { if (own == null) { own = sharedMaterial ? new Material(sharedMaterial) : new Material(); own.name = (sharedMaterial ? sharedMaterial.name : "Default-Material") + " (Instance)"; sharedMaterial = own; } return own; }
            set { own = value; sharedMaterial = value; }
        }
        /// <summary>
        /// One material per renderer: the getters give a one-element array and the setters keep
        /// only the first element, where Unity keeps every slot.
        /// </summary>
        public Material[] materials { get => new[] { material }; set { if (value != null && value.Length > 0) material = value[0]; } }
        public Material[] sharedMaterials { get => new[] { sharedMaterial }; set { if (value != null && value.Length > 0) sharedMaterial = value[0]; } }
        /// <summary>
        /// Centred on the position with size lossyScale, not the mesh or sprite bounds Unity uses.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; public bool flipX, flipY; }
    public class LineRenderer : Renderer
    {
        public int positionCount;
        public float startWidth = 1, endWidth = 1;
        public Color startColor = Color.white, endColor = Color.white;
        /// <summary>
        /// The point is dropped in this stub; Unity stores it.
        /// </summary>
        public void SetPosition(int i, Vector3 p) { }
        public void SetPositions(Vector3[] p) { positionCount = p.Length; }
    }
    public class TrailRenderer : Renderer
    {
        public float time = 5, startWidth = 1, endWidth = 1;
        public bool emitting = true;
        public int positionCount { get; private set; }
        public void Clear() => positionCount = 0;
    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem ps;
            public float duration { get => ps.duration; set => ps.duration = value; }
            public bool loop { get => ps.loop; set => ps.loop = value; }
            public float simulationSpeed { get => ps.speed; set => ps.speed = value; }
            /// <summary>
            /// These values live only on the copy returned by main, which is new on each read, so
            /// setting them changes nothing, unlike Unity, whose module setters change the system.
            /// </summary>
            public MinMaxCurve startLifetime { get; set; }
            public MinMaxGradient startColor { get; set; }
            public MinMaxCurve startSize { get; set; }
            public bool playOnAwake { get; set; }
        }
        public struct EmissionModule { public bool enabled { get; set; } }
        public struct MinMaxCurve { public float constant; public MinMaxCurve(float c) { constant = c; } public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c); }
        public struct MinMaxGradient { public Color color; public MinMaxGradient(Color c) { color = c; } public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c); }
        public float duration = 5, speed = 1;
        public bool loop = true, playOnAwake = true;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float started;
        public MainModule main => new MainModule { ps = this };
        /// <summary>
        /// A fresh module on each read, so setting enabled is lost; in Unity it turns emission on
        /// or off.
        /// </summary>
        public EmissionModule emission => new EmissionModule { enabled = true };
        public bool isPlaying => playing && (loop || Time.time - started < duration) && !paused;
        public bool isStopped => !playing;
        public bool isPaused => paused;
        public bool isEmitting => isPlaying;
        public float time => playing ? Time.time - started : 0;
        /// <summary>
        /// One while playing, else zero, not a real particle count; Emit, Clear and Simulate below
        /// do nothing.
        /// </summary>
        public int particleCount => isPlaying ? 1 : 0;
        public void Play(bool withChildren = true) { playing = true; paused = false; started = Time.time; if (withChildren) foreach (var c in Kids()) c.Play(false); }
        public void Stop(bool withChildren = true) { playing = false; if (withChildren) foreach (var c in Kids()) c.Stop(false); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior b) => Stop(withChildren);
        public void Pause(bool withChildren = true) { paused = true; if (withChildren) foreach (var c in Kids()) c.Pause(false); }
        public void Clear(bool withChildren = true) { }
        public void Simulate(float t, bool withChildren = true, bool restart = true) { }
        public void Emit(int count) { }
        public bool IsAlive(bool withChildren = true) => isPlaying;
        IEnumerable<ParticleSystem> Kids() { foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p; }
    }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public class ParticleSystemRenderer : Renderer { }

    public class RuntimeAnimatorController : Object { }
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> p = new Dictionary<string, object>();
        public float speed = 1;
        public bool applyRootMotion;
        public RuntimeAnimatorController runtimeAnimatorController;
        public string currentState { get; private set; } = "";
        public void SetBool(string n, bool v) => p[n] = v;
        public bool GetBool(string n) => p.TryGetValue(n, out var v) && v is bool b && b;
        public void SetFloat(string n, float v) => p[n] = v;
        public float GetFloat(string n) => p.TryGetValue(n, out var v) && v is float f ? f : 0;
        public void SetInteger(string n, int v) => p[n] = v;
        public int GetInteger(string n) => p.TryGetValue(n, out var v) && v is int i ? i : 0;
        /// <summary>
        /// A trigger stays set until ResetTrigger or Rebind, since no state machine consumes it as
        /// Unity's would.
        /// </summary>
        public void SetTrigger(string n) => p[n] = true;
        public void ResetTrigger(string n) => p.Remove(n);
        public void Play(string stateName, int layer = -1, float normalizedTime = 0) => currentState = stateName;
        public void CrossFade(string stateName, float t, int layer = -1) => currentState = stateName;
        public void Rebind() => p.Clear();
        public static int StringToHash(string name) => name.GetHashCode();
    }

    public class AnimationClip : Object { public float length = 1; public bool legacy = true; public WrapMode wrapMode; }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public class AnimationState
    {
        public string name;
        public float speed = 1, time, length = 1, weight = 1, normalizedTime;
        public bool enabled;
        public WrapMode wrapMode;
        public AnimationClip clip;
    }
    /// <summary>Legacy animation: a clip plays for its length (1 s unless set) at its speed, in scaled time.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        [NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        [NonSerialized] string playing;
        [NonSerialized] float startTime;
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        public AnimationState this[string name] { get { if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name }; return s; } }
        public bool isPlaying
        {
            get
            {
                if (playing == null) return false;
                var s = this[playing];
                if (s.wrapMode == WrapMode.Loop || wrapMode == WrapMode.Loop) return true;
                return (Time.time - startTime) * Math.Abs(s.speed == 0 ? 1 : s.speed) < s.length;
            }
        }
        public bool IsPlaying(string name) => playing == name && isPlaying;
        public bool Play() => clip != null ? Play(clip.name) : false;
        public bool Play(string animation) { playing = animation; startTime = Time.time; this[animation].enabled = true; return true; }
        public bool Play(string animation, PlayMode mode) => Play(animation);
        public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);
        public void Stop() => playing = null;
        public void Stop(string name) { if (playing == name) playing = null; }
        public void Rewind() => startTime = Time.time;
        public void AddClip(AnimationClip c, string newName) => this[newName].clip = c;
        public int GetClipCount() => states.Count;
        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }

    public class AudioClip : Object
    {
        public float length = 1;
        public int samples = 44100, channels = 1, frequency = 44100;
    }
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time, spatialBlend, minDistance = 1, maxDistance = 500;
        public bool loop, mute, playOnAwake = true, ignoreListenerPause;
        public int priority = 128;
        [NonSerialized] float started = -1;
        public bool isPlaying => started >= 0 && clip != null && (loop || Time.time - started < clip.length / Math.Max(0.01f, Math.Abs(pitch)));
        public void Play() => started = Time.time;
        public void PlayDelayed(float d) => started = Time.time + d;
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { }
        public void Stop() => started = -1;
        /// <summary>
        /// Pause forgets the play position, so UnPause starts the clip again from the beginning,
        /// whereas Unity resumes where it paused.
        /// </summary>
        public void Pause() => started = -1;
        public void UnPause() => started = Time.time;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { }
    }

    public class Light : Behaviour { public Color color = Color.white; public float intensity = 1, range = 10; }
    public class Projector : Behaviour { public Material material; public float orthographicSize = 1; public bool orthographic; }
    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
        public static int antiAliasing { get; set; }
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
        /// <summary>
        /// The level is always 0 and SetQualityLevel is ignored.
        /// </summary>
        public static int GetQualityLevel() => 0;
        public static void SetQualityLevel(int i, bool applyExpensiveChanges = true) { }
    }
    public enum ShadowQuality { Disable, HardOnly, All }
    public static class RenderSettings { public static bool fog { get; set; } public static Color ambientLight { get; set; } = Color.gray; }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
