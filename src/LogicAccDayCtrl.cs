/*
 * Updates login-streak data once at startup and keeps a countdown to the next daily reset. Start
 * compares the current time with the stored login time. A gap of 24 hours or more flags the gift,
 * share award and login day. The consecutive-day count grows for a gap of 24 to 48 hours and
 * restarts at 1 for 48 hours or more. Update recomputes GiftTimeSp every frame as the time left
 * until 24 hours after the stored login time.
 */
using UnityEngine;

public class LogicAccDayCtrl : MonoBehaviour
{
    public static LogicAccDayCtrl instance;
    
    public System.TimeSpan GiftTimeSp;

    System.DateTime NextDate;
    private void Awake()
    {
        instance = this;
    }

    void Start ()
    {
        if ((float)(System.DateTime.Now - MyAchievementData.Instance.MyLoginTime.Value).TotalHours >= 24)
        {
            MyAchievementData.SetNewGiftPackge(true);
            MyAchievementData.AddLoginDay(1);
            MyAchievementData.SetShareAward(true);
        }
        if (MyAchievementData.Instance.MyAccLoginDay.Value == 0)
        {
            MyAchievementData.AddMyAccLoginDay(1);
            MyAchievementData.SetMyLoginTime(System.DateTime.Today);
        }
        else
        {
            System.TimeSpan _timeSpan = System.DateTime.Now - MyAchievementData.Instance.MyLoginTime.Value;
            if ((float)_timeSpan.TotalHours >= 24 && (float)_timeSpan.TotalHours < 48)
            {
                MyAchievementData.AddMyAccLoginDay(1);
                MyAchievementData.SetMyLoginTime(System.DateTime.Today);
            }
            else if ((float)_timeSpan.TotalHours >= 48)
            {
                MyAchievementData.SetMyAccLoginDay(1);
                MyAchievementData.SetMyLoginTime(System.DateTime.Today);
            }
        }
        // When the login time was just set to Today, this is the next midnight. For example, today
        // 00:00 gives tomorrow 00:00, and GiftTimeSp turns negative once that time passes.
        NextDate = MyAchievementData.Instance.MyLoginTime.Value.AddHours(24d);
        
    }

    void Update ()
    {
        GiftTimeSp = NextDate - System.DateTime.Now;
    }
}
