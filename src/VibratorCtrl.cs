/*
 * Lazily creates one component on a new GameObject named Vibrator, whose Awake caches the
 * UnityPlayer class and the current Android activity for later Java calls.
 */
using UnityEngine;

public class VibratorCtrl : MonoBehaviour
{
    static VibratorCtrl _instance;

    public static VibratorCtrl instance
    {
        get
        {
            // Not marked DontDestroyOnLoad, so a scene load destroys it and the next access builds
            // a fresh one.
            if (_instance == null)
            {
                GameObject g = new GameObject();
                g.name = "Vibrator";
                g.transform.position = Vector3.zero;
                _instance = g.AddComponent<VibratorCtrl>();
            }
            return _instance;
        }
    }

    AndroidJavaClass jc;
    AndroidJavaObject jo;

    void Awake()
    {
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }
    public void playVibrator()
    {
    }
}
