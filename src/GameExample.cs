/*
 * On start, logs a message, starts Umeng analytics and sends one test event.
 */
using UnityEngine;

public class GameExample : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Debug.Log("Umeng Init");
        Umeng.Analytics.Start();
        Umeng.Analytics.Event("test_tj");
    }
}
