/*
 * Starts the native ad SDK through a Java bridge object, and declares serializable types for
 * templates and campaigns. The SDK starts only once. Each wrapper class holds its array in a field
 * named objects.
 */
using UnityEngine;
using System;


[Serializable]
public class MVTemplateWrapper {
    public MVTemplate[] objects;
}


public class MobvistaConfig {

    /// <summary>
    /// 初始化SDK
    /// </summary>    
    private static bool isInit = false;
    /// <summary>
    /// Created once, by the first initialMVSDK call off the OSX editor, where the bridge is called.
    /// </summary>
    private static AndroidJavaObject _staticObject;
    /// <summary>
    /// isInit is set before the platform check, so every later call returns at once, even on the
    /// OSX editor where no bridge is created. The third argument to initApplication is an empty
    /// string.
    /// </summary>
    public static void initialMVSDK(String appId, String apiKey)
    {
        if (isInit) {
            return;
        }
        isInit = true;

        if (Application.platform != RuntimePlatform.OSXEditor)
        {
            _staticObject = new AndroidJavaObject("com.mobvista.msdk.unity.UnityAndroidBridge");
            _staticObject.Call("initApplication", new object[] { appId, apiKey,System.String.Empty });
        }
    }


}



/// <summary>
/// Every campaign field is a string, including size, timestamp and index.
/// </summary>
[Serializable]
public class MVCampaign
{
    public string adId;
    public string packageName;
    public string appName;
    public string appDesc;
    public string appSize;
    public string iconUrl;
    public string imageUrl;
    public string adCall;
    public string type;
    public string timestamp;
    public string dataTemplate;
    public string index;
}

[Serializable]
public class MVCampaignArrayWrapper
{
    public MVCampaign[] objects;
}
