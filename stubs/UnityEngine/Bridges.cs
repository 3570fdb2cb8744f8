// Stand-in for Unity's Android bridge and web requests (not the real engine): Java calls do nothing
// and return empty values, except getUniqueId, which answers the device's id as a device does
// (SystemInfo.deviceUniqueIdentifier); WWW sends its request with HttpClient and reports the error if it fails.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        protected AndroidJavaObject() { }
        static T Empty<T>()
        {
            if (typeof(T) == typeof(string)) return (T)(object)"";
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject();
            return default;
        }
        /// <summary>
        /// On Android, Unity runs these calls through JNI on a Java object of the named class; here
        /// calls and writes do nothing, and reads give an empty string, a fresh empty
        /// AndroidJavaObject or the type's default.
        /// </summary>
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => Empty<T>();
        public void CallStatic(string methodName, params object[] args) { }
        /// <summary>
        /// getUniqueId returns the SystemInfo id whatever class is named, where Unity would call
        /// that Java static method.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args) =>
            methodName == "getUniqueId" && typeof(T) == typeof(string) ? (T)(object)SystemInfo.deviceUniqueIdentifier : Empty<T>();
        public T Get<T>(string fieldName) => Empty<T>();
        public void Set<T>(string fieldName, T val) { }
        public T GetStatic<T>(string fieldName) => Empty<T>();
        public void SetStatic<T>(string fieldName, T val) { }
        public IntPtr GetRawObject() => IntPtr.Zero;
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public byte[] data => new FormUrlEncodedContent(fields).ReadAsByteArrayAsync().Result;
    }

    /// <summary>Sends at once (POST with a form or data, else GET); isDone when the reply or the failure is in.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        volatile bool done;
        public string url { get; }
        public string error { get; private set; }
        public string text { get; private set; } = "";
        public byte[] bytes { get; private set; } = new byte[0];
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
        public bool isDone => done;
        public float progress => done ? 1 : 0;
        public override bool keepWaiting => !done;

        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }
        public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData ?? new byte[0])) { }
        /// <summary>
        /// The headers are dropped here, while Unity sends them with the request.
        /// </summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData) { }
        WWW(string url, HttpContent content)
        {
            this.url = url;
            task = Send(content);
        }
        async Task Send(HttpContent content)
        {
            try
            {
                using (var r = content == null ? await client.GetAsync(url) : await client.PostAsync(url, content))
                {
                    bytes = await r.Content.ReadAsByteArrayAsync();
                    text = System.Text.Encoding.UTF8.GetString(bytes);
                    foreach (var h in r.Headers) responseHeaders[h.Key] = string.Join(",", h.Value);
                    if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
            finally { done = true; }
        }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);
        public void Dispose() { }
    }
}
