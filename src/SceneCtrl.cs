using UnityEngine;

/// <summary>Device info of the scene: ipad is set for a 4:3-like screen.</summary>
public class SceneCtrl : MonoBehaviour
{
    public static SceneCtrl instance;

    public bool ipad;

    void Awake()
    {
        instance = this;
        ipad = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height) < 1.5f;
    }
}
