/*
 * Runs the shared spike timer. Start broadcasts false, then the loop waits the configured time,
 * broadcasts true, waits holdOnTime, broadcasts false, and so on. Update eases the material's
 * "_value" toward 1 when spikes are up or 0 when they are down.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
public class SpikeWeedTimeCtrl : MonoBehaviour
{
    bool status;
    public Renderer rend;
    float value;
    float targetValue;
    /// <summary>
    /// Static, so every listener shares one event; SpikeweedCtrl subscribes to it.
    /// </summary>
    public static SpikeStatusEvent spikeStatusEvt = new SpikeStatusEvent();
    private void Awake()
    {
        
    }
    void Start()
    {
        spikeStatusEvt.Invoke(false);
        StartCoroutine(spikeRotine());
    }

    void Update()
    {
        if (targetValue != value)
        {
            // Moves a deltaTime×5 share of the gap each frame and snaps within 0.01, so updates
            // stop once the target is reached.
            value = Mathf.Lerp(value, targetValue, Time.deltaTime * 5);
            if (Mathf.Abs(value - targetValue) <= 0.01f)
            {
                value = targetValue;
            }
            rend.material.SetFloat("_value", value);
        }
    }
    private void OnDestroy()
    {
      
    }
    IEnumerator spikeRotine()
    {
        while (true)
        {
            if (status)
            {
                // Config durations are strings parsed every cycle; a non-numeric value makes
                // float.Parse throw and ends the coroutine.
                yield return new WaitForSeconds(float.Parse(MyInfoData.getSpikeConfigure().holdOnTime));
                spikeStatusEvt.Invoke(false);
                status = false;
                targetValue = 0;
            }
            else
            {
                yield return new WaitForSeconds(float.Parse(MyInfoData.getSpikeConfigure().time));
                spikeStatusEvt.Invoke(true);
                status = true;
                targetValue = 1;
            }
        }

    }

}
public class SpikeStatusEvent : UnityEvent<bool>
{

}
