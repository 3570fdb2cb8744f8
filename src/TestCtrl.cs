using UnityEngine;

/// <summary>Debug switchboard: whether the AI tanks may attack and move.</summary>
public class TestCtrl : MonoBehaviour
{
    public static TestCtrl instance;

    public bool ai攻击 = true;
    public bool ai移动 = true;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Creates the instance when there is none.</summary>
    public static void init()
    {
        if (instance == null)
        {
            new GameObject("TestCtrl").AddComponent<TestCtrl>();
        }
    }
}
