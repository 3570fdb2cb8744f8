/*
 * Hosts coroutines for other code. One is a tank-upgrade countdown that updates two fill images
 * and an mm:ss label each second, then raises the upgrade-success event. Another is a general
 * countdown label with a completion callback. The rest are one-shot delays that open a page or
 * invoke an action. Each countdown kind keeps its coroutine in its own field, and its start method
 * stops the previous one first. The delay helpers keep no handle and cannot be stopped one by one.
 */
using HW.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 用于启动协程的单例
/// </summary>
public class MonoCtl : MonoSingleton<MonoCtl> {
    /// <summary>
    /// Stopping first keeps a reopened upgrade page from having two coroutines writing to the same
    /// image and text widgets.
    /// </summary>
    public void TankUpgradePage_StartTimming(int tankId, Image timingImg, Image timingAdImg, Text timmingTxt, int remainTime, int totaleTime, int reduceTime) {
        MonoSingleton<MonoCtl>.Instance.TankUpgradePage_Stop_Timming();
        TankUpgradePage_Timming_Coroutine = StartCoroutine(TankUpgradePage_Timming(tankId, timingImg, timingAdImg, timmingTxt, remainTime, totaleTime, reduceTime));
    }
    
    private Coroutine TankUpgradePage_Timming_Coroutine;
    /// <summary>
    /// Example: remainTime 90, totaleTime 120, reduceTime 30 shows "01:30", a main fill of
    /// (120-90)/120 = 0.25 and an ad fill of (120-90+30)/120 = 0.5. Because the loop runs while
    /// remainTime &gt;= 0, "00:00" is shown for one full second before the success event.
    /// </summary>
    IEnumerator TankUpgradePage_Timming(int tankId, Image timingImg, Image timingAdImg, Text timmingTxt, int remainTime, int totaleTime, int reduceTime)
    {
        while(remainTime>=0) {
            timmingTxt.text = string.Format("{0}:{1}", (remainTime / 60).ToString().PadLeft(2, '0'), (remainTime % 60).ToString().PadLeft(2, '0'));
            timingImg.fillAmount = (float)(totaleTime - remainTime) / (float)totaleTime;
            timingAdImg.fillAmount = (float)(totaleTime - remainTime + reduceTime) / (float)totaleTime;

            yield return waitForSeconds;
            remainTime--;
        }
        // TankUpgradeManager.UpgradeEvent listens to this event and raises the tank's level.
        GameEvent.eventTankUpgradeSuccess.Invoke(tankId, TankUpgradeState.UpgradeSuccess);
    }
    /// <summary>
    /// One one-second wait object is shared by every upgrade tick, so no new one is made per tick.
    /// </summary>
    private WaitForSeconds waitForSeconds = new WaitForSeconds(1);


    public void TankUpgradePage_Stop_Timming() {
        if (TankUpgradePage_Timming_Coroutine != null) {
            StopCoroutine(TankUpgradePage_Timming_Coroutine);
        }
    }


    #region 计时器
    public List<TimingEvent> timingEvents;

    /// <summary>
    /// 计时器计时
    /// </summary>
    /// <param name="remainTime">剩余时间</param>
    /// <param name="timmingTxt">显示时间的text</param>
    /// <param name="waitFor">间隔时间</param>
    /// <param name="callBack">计时器完成后触发(不是没换一次时间就触发)</param>
    public void StartTimming(float remainTime, Text timmingTxt, WaitForSeconds waitFor, System.Action callBack)
    {
        // Only one timer runs at a time; starting one stops the last.
        StopTimming();
        // The handle is kept so StopTimming can end this coroutine, since its loop has no exit of
        // its own.
        timmingCoroutine = StartCoroutine(_Timming(remainTime, timmingTxt, waitFor, callBack));
    }
    public void StopTimming()
    {
        if (timmingCoroutine != null)
        {
            StopCoroutine(timmingCoroutine);
        }
    }

    private Coroutine timmingCoroutine;

    /// <summary>
    /// The loop never breaks; it only ends when StopTimming stops it or this object stops its
    /// coroutines.
    /// </summary>
    private IEnumerator _Timming(float remainTime, Text timmingTxt, WaitForSeconds waitFor, System.Action callBack)
    {
        while (true)
        {
            // The label shows the truncated integer time, so 75.6 seconds displays as "01:15".
            timmingTxt.text = string.Format("{0}:{1}", ((int)remainTime / 60).ToString().PadLeft(2, '0'), ((int)remainTime % 60).ToString().PadLeft(2, '0'));
            yield return waitFor;
            remainTime--;
            if (remainTime <= 0)
            {
                if (callBack != null)
                {
                    callBack();
                }
            }
        }
    }
    #endregion

    #region 其他延迟
    /// <summary>
    /// Waits delayTime seconds, then opens page type T; nothing is returned to cancel the pending
    /// open.
    /// </summary>
    public void ShowPage<T>(float delayTime) where T : TTUIPage, new()
    {
        StartCoroutine(ShowPage_Cort<T>(delayTime));
    }

    IEnumerator ShowPage_Cort<T>(float delayTime) where T : TTUIPage, new()
    {
        yield return new WaitForSeconds(delayTime);
        TTUIPage.ShowPage<T>();
    }


    /// <summary>
    /// 延迟调用某个方法
    /// </summary>
    /// <param name="action">Action.</param>
    /// <param name="invokeTime">Invoke time.</param>
    public void InvokeEvent(System.Action action, float invokeTime)
    {
        StartCoroutine(_InvokeEvent(action, invokeTime));
    }

    /// <summary>
    /// A null action is skipped only after the wait has passed.
    /// </summary>
    IEnumerator _InvokeEvent(System.Action action, float invokeTime)
    {
        yield return new WaitForSeconds(invokeTime);
        if (action != null)
        {
            action();
        }
    }
    #endregion
}
