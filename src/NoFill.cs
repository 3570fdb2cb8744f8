/*
 * Runs the waiting panel shown while no rewarded video is ready. On enable it polls every 0.4
 * seconds. Once a video is playable, it runs the stored callback and hides the parent network
 * dialog. If 5 seconds pass without that, it shows the no-network panel when offline. Otherwise it
 * shows a tip and closes the dialog a second later.
 */
using System;
using UnityEngine;
using UniRx;

public class NoFill : MonoBehaviour
{
    /// <summary>
    /// Set by NetWork just before this panel is shown.
    /// </summary>
    public static Action callBack;

    private bool isOnEnable;

    private IDisposable disposable;
    private IDisposable timer;

    private GameObject ani;
    public GameObject tip;

    void Awake()
    {
        ani = Instantiate(SimpleLoader.LoadPrefab("adLoadingAni"), transform);
        ani.transform.localPosition = new Vector3(-73f, 30f, 0);
    }

    /// <summary>
    /// Each enable starts a new poll and timer, and OnDisable disposes them, so polling and the
    /// timeout stop when the panel is hidden.
    /// </summary>
    void OnEnable()
    {
        ani.SetActive(true);
        tip.SetActive(false);

        //调用广告速度太快会卡住，因此让时间少于0.5秒
        disposable = Observable.Interval(TimeSpan.FromSeconds(0.4)).Subscribe(_ => {
            // While offline, polls do nothing on the upltv and admob channels; other channels
            // still check whether a video is playable.
            if (Application.internetReachability == NetworkReachability.NotReachable &&
                (AdMgr.adChannel==AdChannel.upltv || 
                AdMgr.adChannel==AdChannel.admob)
                ) {
                return;
            }
            if (IAP_Ad.IsVideoADPlayable.Value)
            {
                if (callBack != null)
                {
                    callBack();
                }
                transform.parent.GetComponent<NetWork>().Hide();
            }
        });

        timer = Observable.Timer(TimeSpan.FromSeconds(5)).Subscribe(_ => {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                NetWork.Instance.ShowNoNet();
                return;
            }
            
            tip.SetActive(true);
            ani.SetActive(false);

            // Replaces the timer field, so OnDisable disposes this one-second timer rather than
            // the 5-second one that already fired.
            timer = Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(x => { NetWork.Instance.Hide(); });
        });
    }

    void OnDisable()
    {
        disposable.Dispose();
        timer.Dispose();
    }
}
