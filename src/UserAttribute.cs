/*
 * Gathers Android device details through the HwAnalyticsTools Java class and posts analytics
 * events as form data to HwConst.BaseAnalyticsUrl. The one persistent instance is made on first
 * access. Its Awake fills the device fields, sets isInit and loads or creates a stored device id.
 * LogEvent uploads at once when it can and otherwise queues the event, and Update drains that
 * queue. Focus changes add foreground-time and launch events.
 */
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;
using System.Collections.Generic;
using System;

public enum HwAnalyticEventType
{
    basic,
    custom,
}

public class UserAttribute : MonoBehaviour
{
    private string country = "-1";
    private string device_type;
    private string device_size;
    private string device_model;
    private string platform_version;
    private string language;
    /// <summary>
    /// Saved under the HwAnalyticsID preference; events are sent only while it is non-empty.
    /// </summary>
    public string device_id;
    private string appid;
    private string appkey;
    public static string app_version = string.Empty;
    /// <summary>
    /// Events waiting to be sent, either because sending was not possible when they were logged or
    /// because a basic upload failed.
    /// </summary>
    public List<AnalyitcData> analyitcDatas;
    /// <summary>
    /// Set in Awake and at each launch event; gaining focus sends another launch event only once
    /// 300 seconds have passed since this time.
    /// </summary>
    private DateTime startTime;
    /// <summary>
    /// Time of the most recent focus change, used to measure how long the app stayed in the
    /// foreground.
    /// </summary>
    private DateTime usertime = default(DateTime);
    private static UserAttribute instance;
    public static UserAttribute _instance
    {
        get
        {
            // AddComponent runs Awake at once, so the returned component already holds its device
            // data; DontDestroyOnLoad keeps it and its queue alive across scene loads.
            if (instance == null)
            {
             
                GameObject g = new GameObject();
                g.name = "UserAttribute";
                g.transform.position = Vector3.zero;
                instance = g.AddComponent<UserAttribute>();
                DontDestroyOnLoad(g);
       }
            return instance;
        }
    }


    private void Awake()
    {
        appid = Config_Android.APP_ID;
        appkey = Config_Android.APP_KEY;
        analyitcDatas = new List<AnalyitcData>();
        startTime = DateTime.Now;
        GetDeviceInfo();
        // A stored id is reused; only when none is saved is one fetched from the Java side and
        // saved, so later launches report the same id.
        device_id = PlayerPrefs.GetString("HwAnalyticsID");
        if (string.IsNullOrEmpty(device_id))
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
            AndroidJavaClass jclass = new AndroidJavaClass("com.hwanalytics.HwAnalyticsTools");
            device_id = jclass.CallStatic<string>("getUniqueId", context);
            PlayerPrefs.SetString("HwAnalyticsID", device_id);
        }

    }


    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 获取国家
    /// </summary>
    /// <returns></returns>
    public string GetCountryCode()
    {
        string code = string.Empty;
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject Context = obj_Activity.Call<AndroidJavaObject>("getApplicationContext");

        AndroidJavaClass jclass = new AndroidJavaClass("com.hwanalytics.HwAnalyticsTools");
        // Queries the Java side on each call and returns the result without updating the cached
        // country field.
        code = jclass.CallStatic<string>("GetCountry");
        Debug.Log("hwanalytics country = " + code);
        return code;
    }

    private void GetDeviceInfo()
    {
        // Set before the Java calls; LogEvent, Update and OnApplicationFocus all check it before
        // doing any work.
        isInit = true;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");

        AndroidJavaClass jclass = new AndroidJavaClass("com.hwanalytics.HwAnalyticsTools");
        country = jclass.CallStatic<string>("GetCountry");
        app_version = jclass.CallStatic<string>("GetAppVersion", context);
        device_type = jclass.CallStatic<string>("GetDeviceType");
        device_size = jclass.CallStatic<string>("GetDeviceSize", context);
        device_model = jclass.CallStatic<string>("GetSystemModel");
        platform_version = jclass.CallStatic<string>("GetSystemVersion");
        language = jclass.CallStatic<string>("GetLanguage");

        Debug.Log("hwanalytics country = " + country + ",app_version = " + app_version + ",device_type = " + device_type +
            ",device_size = " + device_size + ",device_model = " + device_model + ",platform_version = " + platform_version +
             ",language = " + language + ",device_id = " + device_id);

        Debug.LogError("hwanalytics country = " + country + ",app_version = " + app_version + ",device_type = " + device_type +
            ",device_size = " + device_size + ",device_model = " + device_model + ",platform_version = " + platform_version +
             ",language = " + language + ",device_id = " + device_id);
    }

    
    /// <summary>
    /// Sends at once only when the network is reachable, a device id exists and device info has
    /// been gathered; otherwise the event waits in analyitcDatas for Update.
    /// </summary>
    public void LogEvent(HwAnalyticEventType eventType, string category, string action = "", string label = "")
    {
        var data = new AnalyitcData(category, action, label, eventType);
        if (Application.internetReachability != NetworkReachability.NotReachable
            && !string.IsNullOrEmpty(device_id) && isInit)
        {
            StartCoroutine(LogEventProcess(data));
        }
        else
        {
            analyitcDatas.Add(data);
        }
    }


    private IEnumerator LogEventProcess(AnalyitcData data)
    {
        var url = HwConst.BaseAnalyticsUrl;
        var form = new WWWForm();
        // Falls back to the country code stored in preferences when the Java side returned
        // nothing, and keeps the result in the field for later events.
        if (string.IsNullOrEmpty(country))
        {
            country = PlayerPrefs.GetString("Hw_CountryCode");
        }
        form.AddField("country", country);
        form.AddField("app_version", app_version);
        form.AddField("device_type", device_type);
        form.AddField("device_size", device_size);
        form.AddField("device_model", device_model);
        form.AddField("platform_version", platform_version);
        form.AddField("language", language);
        form.AddField("device_id", device_id);
        form.AddField("key", appkey);
        form.AddField("app_id", appid);
        form.AddField("category", data.category);
        form.AddField("action", data.action);
        form.AddField("label", data.label);
        // Events carry the saved Channel preference, or "NO" when none is stored.
        if (PlayerPrefs.HasKey("Channel"))
        {
            form.AddField("channel", PlayerPrefs.GetString("Channel"));
        }
        else
        {
            form.AddField("channel", "NO");
        }
        Debug.Log("hwanalytics country logevent = " + country + ",app_version = " + app_version + ",device_type = " + device_type +
            ",device_size = " + device_size + ",device_model = " + device_model + ",platform_version = " + platform_version +
             ",language = " + language + ",device_id = " + device_id + ",category=" + data.category
             + ",action=" + data.action + ",label=" + data.label);
        WWW www = new WWW(url, form);
        yield return www;
        // Only basic events are queued again on error, so Update retries them on a later frame;
        // custom events are lost.
        if (data.eventType == HwAnalyticEventType.basic && www.error != null)
        {
            Debug.Log("hwanalytics country logerror:" + www.error);
            analyitcDatas.Add(data);
        }

        string configStr = www.text;
        Debug.LogError("analytic content:" + configStr);
        www.Dispose();
    }

    // Update is called once per frame
    void Update()
    {
        if (analyitcDatas.Count > 0
            && Application.internetReachability != NetworkReachability.NotReachable
            && isInit
            && !string.IsNullOrEmpty(device_id))
        {
            for (int i = 0; i < analyitcDatas.Count; i++)
            {
                if (Application.internetReachability != NetworkReachability.NotReachable
                    && isInit
                    && !string.IsNullOrEmpty(device_id))
                {
                    StartCoroutine(LogEventProcess(analyitcDatas[i]));
                    // Stepping i back after RemoveAt keeps the loop on the element that moved
                    // down: with three queued events, index 0 is sent and removed three times.
                    analyitcDatas.RemoveAt(i--);
                }
            }
        }
    }


    private bool isInit;
    private bool isSendLanuchEvent;

    void OnApplicationFocus(bool isFocus)
    {
        if (!isInit)
        {
            return;
        }
        // Losing focus logs the time since the last focus change as the label and skips spans
        // under 3 seconds; a 5-second span logs "5".
        if (!isFocus)
        {
            //进入后台
            var timeSpan = DateTime.Now - usertime;
            if (timeSpan.TotalSeconds >= 3)
            {
                LogEvent(HwAnalyticEventType.basic, HwConst.usertime, string.Empty, timeSpan.TotalSeconds.ToString());
            }
            Debug.LogError("进入后台");
        }
        else
        {

            //进入前台
            Debug.LogError("进入前台");
            // A launch event goes out on the first focus gain, then only once 300 seconds have
            // passed since startTime: a return after 200 seconds sends nothing, one after 320
            // seconds does.
            if ((DateTime.Now - startTime).TotalSeconds >= 300 || !isSendLanuchEvent)
            {
                isSendLanuchEvent = true;
                LogEvent(HwAnalyticEventType.basic, HwConst.lanuchkey, string.Empty, string.Empty);
                startTime = DateTime.Now;
            }
        }
        usertime = DateTime.Now;
    }
}
