/*
 * Chooses whether an interstitial slot plays a rewarded video or a plain interstitial, and keeps
 * the daily counters for that choice. Init loads the saved counters, or resets them when the saved
 * play date counts as an earlier day. ShowInter first checks the ad blockers, then asks
 * IsChangeToVedio. OnCloseGame writes the counters and the current time back to storage.
 */
using System;
using UnityEngine;

public class InterChangeToVedio
{
    private static InterChangeToVedio _instance;

    public int todayWatchVedio;
    //最近播放视频时间
    private int lastVedioDisSecond;
    public DateTime lastPlayVedioTime;

    private int todayChangeTimes;
    private DateTime lastPlayTime;
    public DateTime fistrEnterGame;

    public bool isSecondDay;
    public bool isFirst;

    public static InterChangeToVedio Instace
    {
        get
        {
            if (_instance == null)
            {
                _instance = new InterChangeToVedio();
            }
            return _instance;
        }
    }

    public void Init()
    {
        isFirst = true;
        isSecondDay = false;
        lastPlayTime = Singleton<TjTools>.Instance.LoadES2<DateTime>("lastPlayTime");
        // Year, month and day are compared separately. A save on 31 March read on 1 April gives
        // month 4 > 3, which counts as a new day.
        if (DateTime.Now.Year > lastPlayTime.Year || DateTime.Now.Month > lastPlayTime.Month || DateTime.Now.Day > lastPlayTime.Day)
        {
            isSecondDay = true;
            todayWatchVedio = 0;
            todayChangeTimes = 0;
            // A fixed old date makes the time since the last video large, so the video-gap check
            // passes on a new day.
            lastPlayVedioTime = new DateTime(2016, 8, 8);
        }
        else {
            todayWatchVedio = Singleton<TjTools>.Instance.LoadES2<int>("todayWatchVedio");
            todayChangeTimes = Singleton<TjTools>.Instance.LoadES2<int>("todayChangeTimes");
            lastPlayVedioTime = Singleton<TjTools>.Instance.LoadES2<DateTime>("lastPlayVedioTime");
        }
    }

    public bool IsChangeToVedio()
    {
        lastVedioDisSecond = (int)Singleton<TjTools>.Instance.GetSeconds(lastPlayVedioTime, DateTime.Now);
        Debug.LogErrorFormat("IsVideoADPlayable{0}:{1}<3;{2}>{3};{4}>{5};{6}<{7}",IAP_Ad.GetIsVideoADPlayable(8), todayWatchVedio, (int)Singleton<TjTools>.Instance.GetSeconds(fistrEnterGame, DateTime.Now), AdMgr.lastVedioWatchDis * 60, lastVedioDisSecond, AdMgr.lastVedioWatchDis * 60, todayChangeTimes, AdMgr.interChangeToVedioTimes);
        // All five must hold: a video is ready for slot 8, fewer than 10 videos were watched
        // today, at least lastVedioWatchDis minutes have passed since fistrEnterGame and since the
        // last video, and today's switches are under interChangeToVedioTimes. With
        // lastVedioWatchDis 3, both gaps need 180 seconds.
        if (IAP_Ad.GetIsVideoADPlayable(8) && todayWatchVedio < 10 && (int)Singleton<TjTools>.Instance.GetSeconds(fistrEnterGame, DateTime.Now) >= AdMgr.lastVedioWatchDis * 60 && lastVedioDisSecond >= AdMgr.lastVedioWatchDis * 60 && todayChangeTimes < AdMgr.interChangeToVedioTimes)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断是否可以显示广告，显示广告
    /// </summary>
    public void ShowInter()
    {
        // Any one of these skips both kinds of ad. The last applies only to the first game over
        // while isShowInterOnFirstEnd is 0.
        if (AdMgr.Instance.isNoInterAd ||
            SubscriptionCtrl.isSubcrib ||
            !AdMgr.Instance.CanShowInsert() ||
            (AdMgr.isShowInterOnFirstEnd==0 && GameOverUIController.isFirstGameOver)
            ) {
            return;
        }
        if (IsChangeToVedio())
        {
            MyLog.DebugLog("ShowInter:播放视频", MyLog.LogColor.yellow);
            GameAnalysticCtrl.Instance.videoId = 1;
            // Counted before the video plays, so a switch counts toward the daily cap whether or
            // not it is watched.
            todayChangeTimes++;
            IAP_Ad.ShowAD(new IAP_Ad.AdCallBackCommon(null, null), null);
        }
        else
        {
            if (AdMgr.Instance != null)
            {
                FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("z");
                MyLog.DebugLog("ShowInter:播放插屏", MyLog.LogColor.yellow);
                AdMgr.Instance.ShowInterstitial();
            }
        }
    }

    public void OnCloseGame() {
        ES2.Save<int>(todayWatchVedio, "todayWatchVedio");

        ES2.Save<DateTime>(lastPlayVedioTime, "lastPlayVedioTime");

        ES2.Save<int>(todayChangeTimes, "todayChangeTimes");

        // The next Init compares this time with the current date to decide whether a new day has
        // begun.
        ES2.Save<DateTime>(DateTime.Now, "lastPlayTime");
    }

}
