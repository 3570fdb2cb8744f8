/*
 * Keeps the player's achievement counters, the claim state and red-dot flag of each achievement
 * level, a seven-entry sign-in list and gift package flags in one component created on demand that
 * survives scene loads. Init runs once, when Instance is first read: it loads each value from ES2
 * by a string key or falls back to a default. When no saved status or tip list exists, it builds
 * one by comparing the loaded counters with the target thresholds in MyInfoData.gameData, then
 * saves it. The Set and Add methods change the in-memory value through Instance and write it back
 * to its ES2 key right away; the two list adders do so only when the id is new. The level getters
 * work out progress again from the counters and configured targets on each call instead of storing
 * it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;

public class MyAchievementData : MonoBehaviour {
    /// <summary>
    /// Backing field for the singleton; only the Instance getter assigns it.
    /// </summary>
    static MyAchievementData _instance;
    /// <summary>
    /// Skin ids recorded by AddMyUsedSkinList, kept free of duplicates; Init replaces this list
    /// with the saved one when it exists and otherwise keeps this empty list.
    /// </summary>
    public List<int> MyUsedSkinList=new List<int>();
    /// <summary>
    /// Claim state per kill-count level, one entry per element of _AchievementKillCountConfigure
    /// and in the same order. The other ButtonStatus lists below follow the same pattern, each for
    /// its own counter and configuration array.
    /// </summary>
    public List<ReciveStatuType> MyKillCountButtonStatus=new List<ReciveStatuType>();
    public List<ReciveStatuType> MyGameCountButtonStatus=new List<ReciveStatuType>();
    public List<ReciveStatuType> MyKillBestCountButtonStatus=new List<ReciveStatuType>();
    public List<ReciveStatuType> MyAccLoginDayButtonStatus=new List<ReciveStatuType>();
    public List<ReciveStatuType> MyUsedSkinCountButtonStatus=new List<ReciveStatuType>();
    public List<ReciveStatuType> MyShootShellCountButtonStatus=new List<ReciveStatuType>();
    public List<ReciveStatuType> MyRecieveCoinCountButtonStatus=new List<ReciveStatuType>();
    /// <summary>
    /// Red-dot flags per achievement level, index-aligned with the same configuration arrays as the
    /// matching ButtonStatus lists; when Init first builds them, an entry is true if the counter
    /// had already reached that level's target.
    /// </summary>
    public List<bool> MyShootShellTip = new List<bool>();
    public List<bool> MyKillCountTip = new List<bool>();
    public List<bool> MyKillBestCountTip = new List<bool>();
    public List<bool> MyGameCountTip = new List<bool>();
    public List<bool> MyAccLoginDayTip = new List<bool>();
    public List<bool> MyUsedSkinCountTip = new List<bool>();
    public List<bool> MyRecieveCoinCountTip = new List<bool>();
    /// <summary>
    /// Seven sign-in entries, where index 0 holds day 1; Init fills it either from storage or from
    /// the sign award configuration.
    /// </summary>
    public List<SignAward> SignAwardList=new List<SignAward>();
    /// <summary>
    /// Ids of bought gift packages, kept free of duplicates by AddGiftPackageBuyList.
    /// </summary>
    public List<string> GiftPackageBuyList = new List<string>();

    /// <summary>
    /// Unity creates this component through AddComponent in Instance; all state setup happens in
    /// Init, not here.
    /// </summary>
    public MyAchievementData()
    {
        
    }

    /// <summary>
    /// On first access this creates a GameObject carrying the component, runs Init on it and marks
    /// it DontDestroyOnLoad, so later reads return the same object and the data it has already
    /// loaded.
    /// </summary>
    public static MyAchievementData Instance
    {
        get {
            // Unity's overloaded bool test also treats a destroyed component as missing, so a
            // destroyed instance is replaced by a new one that loads again from storage.
            if (!_instance) {
                GameObject obj = new GameObject ("MyAchievementData");
                _instance = obj.AddComponent<MyAchievementData> ();
                // Init has to run before the instance is returned, because every reactive property
                // below is null until Init assigns it, and the static setters dereference it.
                _instance.Init ();
                // The object is kept when a new scene loads, so Init runs only once for as long as
                // the object is not destroyed.
                DontDestroyOnLoad (obj);
            }
            return _instance;
        }

    }
    /// <summary>
    /// Deletes only the stored gift-related keys; the in-memory reactive values keep their current
    /// contents until Init runs again.
    /// </summary>
    void ClearGift()
    {
        Clear("GiftPackageBuyList");
        Clear("LoginDay");
        Clear("NewGiftPackge");
        Clear("IsFirstDayBuy");
        Clear("CurrentGiftID");
    }
    /// <summary>
    /// The counters must be loaded before the button-status and tip sections, because those
    /// sections compare the counter values with configured targets when no saved list exists.
    /// Reordering these blocks would build the lists from null properties.
    /// </summary>
    void Init()
    {
        // Every block below follows one pattern: if ES2 has the key, its value is loaded,
        // otherwise a default is used. Scalar defaults are not saved here; they reach storage only
        // when their setter first runs.
        if(ES2.Exists("GiftPackageBuyList"))
        {
            GiftPackageBuyList = ES2.LoadList<string>("GiftPackageBuyList");
        }
        else
        {
            GiftPackageBuyList =new List<string>();
        } 
        // A fresh install starts LoginDay at 1, while the separate MyAccLoginDay below starts at
        // 0.
        if(ES2.Exists("LoginDay"))
        {
           LoginDay=new ReactiveProperty<int>(ES2.Load<int>("LoginDay"));
        }
        else
        {
            LoginDay=new ReactiveProperty<int>(1);
        } 
        if(ES2.Exists("IsFirstDayBuy"))
        {
           IsFirstDayBuy=new ReactiveProperty<bool>(ES2.Load<bool>("IsFirstDayBuy"));
        }
        else
        {
            IsFirstDayBuy=new ReactiveProperty<bool>(false);
        }
        if(ES2.Exists("CurrentGiftID"))
        {
           CurrentGiftID=new ReactiveProperty<string>(ES2.Load<string>("CurrentGiftID"));
        }
        else
        {
            // With no saved value, the current gift id falls back to a fixed default id string.
            CurrentGiftID=new ReactiveProperty<string>("commodity19");
        } 
        if(ES2.Exists("NewGiftPackge"))
        {
           NewGiftPackge=new ReactiveProperty<bool>(ES2.Load<bool>("NewGiftPackge"));
        }
        else
        {
            NewGiftPackge=new ReactiveProperty<bool>(false);
        }
        if(ES2.Exists("MyKillCount"))
        {
           MyKillCount=new ReactiveProperty<int>(ES2.Load<int>("MyKillCount"));
        }
        else
        {
            MyKillCount=new ReactiveProperty<int>(0);
        }
        if(ES2.Exists("MyGameCount"))
        {
           MyGameCount=new ReactiveProperty<int>(ES2.Load<int>("MyGameCount"));
        }
        else
        {
            MyGameCount=new ReactiveProperty<int>(0);
        }
        if(ES2.Exists("MyKillBestValue"))
        {
           MyKillBestValue=new ReactiveProperty<int>(ES2.Load<int>("MyKillBestValue"));
        }
        else
        {
            MyKillBestValue=new ReactiveProperty<int>(0);
        }
        if(ES2.Exists("MyAccLoginDay"))
        {
           MyAccLoginDay=new ReactiveProperty<int>(ES2.Load<int>("MyAccLoginDay"));
        }
        else
        {
            MyAccLoginDay=new ReactiveProperty<int>(0);
        }
        if (ES2.Exists("MyUseSkinCount"))
        {
            MyUseSkinCount = new ReactiveProperty<int>(ES2.Load<int>("MyUseSkinCount"));
        }
        else
        {
            MyUseSkinCount = new ReactiveProperty<int>(0);
        }
        // There is no else branch here: without saved data, the field initializer's empty list is
        // kept.
        if (ES2.Exists("MyUsedSkinList"))
        {
            MyUsedSkinList = ES2.LoadList<int>("MyUsedSkinList");
        }
        if(ES2.Exists("MyShootShellCount"))
        {
           MyShootShellCount=new ReactiveProperty<int>(ES2.Load<int>("MyShootShellCount"));
        }
        else
        {
            MyShootShellCount=new ReactiveProperty<int>(0);
        }
        if(ES2.Exists("MyShootShellAchieveLevel"))
        {
           MyShootShellAchieveLevel=new ReactiveProperty<int>(ES2.Load<int>("MyShootShellAchieveLevel"));
        }
        else
        {
            MyShootShellAchieveLevel=new ReactiveProperty<int>(0);
        }
        if(ES2.Exists("MyReciveCoinCount"))
        {
            MyReciveCoinCount = new ReactiveProperty<int>(ES2.Load<int>("MyReciveCoinCount"));
        }
        else
        {
            MyReciveCoinCount = new ReactiveProperty<int>(0);
        }
        // Without a saved time, the default is today's date at midnight from DateTime.Today; only
        // SetMyLoginTime writes it to storage.
        if(ES2.Exists("MyLoginTime"))
        {
            MyLoginTime = new ReactiveProperty<DateTime>(ES2.Load<DateTime>("MyLoginTime"));
        }
        else
        {
            MyLoginTime= new ReactiveProperty<DateTime>(DateTime.Today);
        }

        #region 按钮状态
        // First build of the claim states: each configured level whose Target, parsed as an
        // integer, is at or below the loaded kill count is marked Finished, and the rest
        // DontFinish. For example, targets 10, 50, 100 with MyKillCount 60 give Finished,
        // Finished, DontFinish. The list is saved at once, so later starts load it instead of
        // building it again. A Target that is not an integer makes int.Parse throw, which stops
        // the rest of Init.
        if(ES2.Exists("MyKillCountButtonStatus"))
        {
            // A saved list is used as it is; its length is not compared with the current
            // configuration array, so the level indexes used by the setters must fit the saved
            // length.
            MyKillCountButtonStatus=ES2.LoadList<ReciveStatuType>("MyKillCountButtonStatus");
        }
        else
        {
            //检查自己的击杀数如果满足就换
            for(int i=0;i<MyInfoData.gameData._AchievementKillCountConfigure.Length;i++)
            {
                if(MyKillCount.Value>=int.Parse(MyInfoData.gameData._AchievementKillCountConfigure[i].Target))
                {
                    MyKillCountButtonStatus.Add(ReciveStatuType.Finished);
                }
                else
                {
                    MyKillCountButtonStatus.Add(ReciveStatuType.DontFinish);
                }
            }
            ES2.Save(MyKillCountButtonStatus,"MyKillCountButtonStatus");
        }

        // Same rule as the kill-count block, using the game count and its own configuration array.
        // The blocks below repeat it for best kills, accumulated login days, skin count, shells
        // shot and coins received.
        if(ES2.Exists("MyGameCountButtonStatus"))
        {
            MyGameCountButtonStatus=ES2.LoadList<ReciveStatuType>("MyGameCountButtonStatus");
        }
        else
        {
            for(int i=0;i<MyInfoData.gameData._AchievementGameCountConfigure.Length;i++)
            {
                if(MyGameCount.Value>=int.Parse(MyInfoData.gameData._AchievementGameCountConfigure[i].Target))
                {
                    MyGameCountButtonStatus.Add(ReciveStatuType.Finished);
                    
                }
                else
                {
                    MyGameCountButtonStatus.Add(ReciveStatuType.DontFinish);
                }
            }
            ES2.Save(MyGameCountButtonStatus,"MyGameCountButtonStatus");
        }
        if(ES2.Exists("MyKillBestCountButtonStatus"))
        {
            MyKillBestCountButtonStatus=ES2.LoadList<ReciveStatuType>("MyKillBestCountButtonStatus");
        }
        else
        {
            for(int i=0;i<MyInfoData.gameData._AchievementKillBestCountConfigure.Length;i++)
            {
                if(MyKillBestValue.Value>=int.Parse(MyInfoData.gameData._AchievementKillBestCountConfigure[i].Target))
                {
                    MyKillBestCountButtonStatus.Add(ReciveStatuType.Finished);
                }
                else
                {
                    MyKillBestCountButtonStatus.Add(ReciveStatuType.DontFinish);
                }
            }
            ES2.Save(MyKillBestCountButtonStatus,"MyKillBestCountButtonStatus");
        }
        if(ES2.Exists("MyAccLoginDayButtonStatus"))
        {
            MyAccLoginDayButtonStatus=ES2.LoadList<ReciveStatuType>("MyAccLoginDayButtonStatus");
        }
        else
        {
            for(int i=0;i<MyInfoData.gameData._AchievementAccLoginDayConfigure.Length;i++)
            {
                if(MyAccLoginDay.Value>=int.Parse(MyInfoData.gameData._AchievementAccLoginDayConfigure[i].Target))
                {
                    MyAccLoginDayButtonStatus.Add(ReciveStatuType.Finished);
                }
                else
                {
                    MyAccLoginDayButtonStatus.Add(ReciveStatuType.DontFinish);
                }
            }
            ES2.Save(MyAccLoginDayButtonStatus,"MyAccLoginDayButtonStatus");
        }

        // Used-skin levels are judged by the MyUseSkinCount counter, not by the number of ids in
        // MyUsedSkinList.
        if(ES2.Exists("MyUsedSkinCountButtonStatus"))
        {
            MyUsedSkinCountButtonStatus=ES2.LoadList<ReciveStatuType>("MyUsedSkinCountButtonStatus");
        }
        else
        {
            for(int i=0;i<MyInfoData.gameData._AchievementUsedSkinCountConfigure.Length;i++)
            {
                if(MyUseSkinCount.Value>=int.Parse(MyInfoData.gameData._AchievementUsedSkinCountConfigure[i].Target))
                {
                    MyUsedSkinCountButtonStatus.Add(ReciveStatuType.Finished);
                }
                else
                {
                    MyUsedSkinCountButtonStatus.Add(ReciveStatuType.DontFinish);
                }
            }
            ES2.Save(MyUsedSkinCountButtonStatus,"MyUsedSkinCountButtonStatus");
        }

        if(ES2.Exists("MyShootShellCountButtonStatus"))
        {
            MyShootShellCountButtonStatus=ES2.LoadList<ReciveStatuType>("MyShootShellCountButtonStatus");
        }
        else
        {
            for(int i=0;i<MyInfoData.gameData._AchievementShootShellCountConfigure.Length;i++)
            {
                if(MyShootShellCount.Value>=int.Parse(MyInfoData.gameData._AchievementShootShellCountConfigure[i].Target))
                {
                    MyShootShellCountButtonStatus.Add(ReciveStatuType.Finished);
                }
                else
                {
                    MyShootShellCountButtonStatus.Add(ReciveStatuType.DontFinish);
                }
            }
            ES2.Save(MyShootShellCountButtonStatus,"MyShootShellCountButtonStatus");
        }
        if(ES2.Exists("MyRecieveCoinCountButtonStatus"))
        {
            MyRecieveCoinCountButtonStatus=ES2.LoadList<ReciveStatuType>("MyRecieveCoinCountButtonStatus");
        }
        else
        {
            for(int i=0;i<MyInfoData.gameData._AchievementReciveCoinCountConfigure.Length;i++)
            {
                if(MyReciveCoinCount.Value>=int.Parse(MyInfoData.gameData._AchievementReciveCoinCountConfigure[i].Target))
                {
                    MyRecieveCoinCountButtonStatus.Add(ReciveStatuType.Finished);
                }
                else
                {
                    MyRecieveCoinCountButtonStatus.Add(ReciveStatuType.DontFinish);
                }
            }
            ES2.Save(MyRecieveCoinCountButtonStatus,"MyRecieveCoinCountButtonStatus");
        }

        #endregion 

        #region 奖励成就红点提示

        // Tip flags are built on first run with the same comparison as the matching button states,
        // so a level already reached starts with its red dot on. Each list is saved right after it
        // is built.
        if(ES2.Exists("MyShootShellTip"))
        {
            MyShootShellTip = ES2.LoadList<bool>("MyShootShellTip");
        }
        else
        {
            for (int i = 0; i < MyInfoData.gameData._AchievementShootShellCountConfigure.Length; i++)
            {
                if (MyShootShellCount.Value >= int.Parse(MyInfoData.gameData._AchievementShootShellCountConfigure[i].Target))
                {
                    MyShootShellTip.Add(true);
                }
                else
                {
                    MyShootShellTip.Add(false);
                }
            }
            ES2.Save(MyShootShellTip, "MyShootShellTip");
        }
        if (ES2.Exists("MyKillCountTip"))
        {
            MyKillCountTip = ES2.LoadList<bool>("MyKillCountTip");
        }
        else
        {
            //检查自己的击杀数如果满足就换
            for (int i = 0; i < MyInfoData.gameData._AchievementKillCountConfigure.Length; i++)
            {
                if (MyKillCount.Value >= int.Parse(MyInfoData.gameData._AchievementKillCountConfigure[i].Target))
                {
                    MyKillCountTip.Add(true);
                }
                else
                {
                    MyKillCountTip.Add(false);
                }
            }
            ES2.Save(MyKillCountTip, "MyKillCountTip");
        }
        if (ES2.Exists("MyKillBestCountTip"))
        {
            MyKillBestCountTip = ES2.LoadList<bool>("MyKillBestCountTip");
        }
        else
        {
            for (int i = 0; i < MyInfoData.gameData._AchievementKillBestCountConfigure.Length; i++)
            {
                if (MyKillBestValue.Value >= int.Parse(MyInfoData.gameData._AchievementKillBestCountConfigure[i].Target))
                {
                    MyKillBestCountTip.Add(true);
                }
                else
                {
                    MyKillBestCountTip.Add(false);
                }
            }
            ES2.Save(MyKillBestCountTip, "MyKillBestCountTip");
        }
        if (ES2.Exists("MyGameCountTip"))
        {
            MyGameCountTip = ES2.LoadList<bool>("MyGameCountTip");
        }
        else
        {
            for (int i = 0; i < MyInfoData.gameData._AchievementGameCountConfigure.Length; i++)
            {
                if (MyGameCount.Value >= int.Parse(MyInfoData.gameData._AchievementGameCountConfigure[i].Target))
                {
                    MyGameCountTip.Add(true);

                }
                else
                {
                    MyGameCountTip.Add(false);
                }
            }
            ES2.Save(MyGameCountTip, "MyGameCountTip");
        }
        if (ES2.Exists("MyAccLoginDayTip"))
        {
            MyAccLoginDayTip = ES2.LoadList<bool>("MyAccLoginDayTip");
        }
        else
        {
            for (int i = 0; i < MyInfoData.gameData._AchievementAccLoginDayConfigure.Length; i++)
            {
                if (MyAccLoginDay.Value >= int.Parse(MyInfoData.gameData._AchievementAccLoginDayConfigure[i].Target))
                {
                    MyAccLoginDayTip.Add(true);
                }
                else
                {
                    MyAccLoginDayTip.Add(false);
                }
            }
            ES2.Save(MyAccLoginDayTip, "MyAccLoginDayTip");
        }

        if (ES2.Exists("MyUsedSkinCountTip"))
        {
            MyUsedSkinCountTip = ES2.LoadList<bool>("MyUsedSkinCountTip");
        }
        else
        {
            for (int i = 0; i < MyInfoData.gameData._AchievementUsedSkinCountConfigure.Length; i++)
            {
                if (MyUseSkinCount.Value >= int.Parse(MyInfoData.gameData._AchievementUsedSkinCountConfigure[i].Target))
                {
                    MyUsedSkinCountTip.Add(true);
                }
                else
                {
                    MyUsedSkinCountTip.Add(false);
                }
            }
            ES2.Save(MyUsedSkinCountTip, "MyUsedSkinCountTip");
        }
        if (ES2.Exists("MyRecieveCoinCountTip"))
        {
            MyRecieveCoinCountTip = ES2.LoadList<bool>("MyRecieveCoinCountTip");
        }
        else
        {
            for (int i = 0; i < MyInfoData.gameData._AchievementReciveCoinCountConfigure.Length; i++)
            {
                if (MyReciveCoinCount.Value >= int.Parse(MyInfoData.gameData._AchievementReciveCoinCountConfigure[i].Target))
                {
                    MyRecieveCoinCountTip.Add(true);
                }
                else
                {
                    MyRecieveCoinCountTip.Add(false);
                }
            }
            ES2.Save(MyRecieveCoinCountTip, "MyRecieveCoinCountTip");
        }


        #endregion
        #region 签到面板
        // Without saved data, seven default entries are added first. That lets each configured day
        // be written at index Day minus one, whatever order getSignAwardConfigure returns them in.
        if (ES2.Exists("SignAwardList"))
        {
            SignAwardList = ES2.LoadList<SignAward>("SignAwardList");
        }
        else
        {
            for(int i=0;i<7;i++)
            {
                SignAwardList.Add(new SignAward());
            }
            for(int i=0;i<7;i++)
            {
                // Configuration keys 1 to 7 are read. Day and AwardNum are parsed as integers, and
                // a Day outside 1 to 7 indexes past the seven placeholders and throws. Days must
                // be distinct: a repeated Day overwrites one slot and leaves another as a default
                // SignAward. Each entry gets a fixed early date, the award type from GetAwardType
                // and the state DontFinish.
                SignAwardList[int.Parse(MyInfoData.getSignAwardConfigure(i+1).Day)-1]=new SignAward(new DateTime(2000,1,1),GetAwardType(MyInfoData.getSignAwardConfigure(i+1)),int.Parse(MyInfoData.getSignAwardConfigure(i+1).AwardNum),ReciveStatuType.DontFinish);
            }
            ES2.Save(SignAwardList,"SignAwardList");
        }
        #endregion

        // The share flag defaults to true when nothing is saved.
        if(ES2.Exists("ShareAward"))
        {
            ShareAward= new ReactiveProperty<bool>(ES2.Load<bool>("ShareAward"));
        }
        else
        {
            ShareAward=new ReactiveProperty<bool>(true);
        }
        MyKillCount.Subscribe(x => {
            DebugKillCount(x);
        });
    }
    /// <summary>
    /// Maps the configuration's AwardType label to AwardTypeEnum. Three labels are recognised, and
    /// any other text, null included, falls through the switch to none.
    /// </summary>
    AwardTypeEnum GetAwardType(SignAwardConfigure config)
    {
        switch(config.AwardType)
        {
            case "宝石":
                return AwardTypeEnum.Diamond;
            case "金币":
                return AwardTypeEnum.Coin;
            case "皮肤":
                return AwardTypeEnum.TankSkin;
        }
        return AwardTypeEnum.none;
    }
    void DebugKillCount(int killCount)
    {
    }
    /// <summary>
    /// Writes the counters, each used skin id, the login time and the length of each button status
    /// list to the console at error level.
    /// </summary>
    public void DebugMyinfo()
    {
        Debug.LogError("MyKillCount:"+MyKillCount.Value);
        Debug.LogError("MyGameCount:"+MyGameCount.Value);
        Debug.LogError("MyKillBestValue:"+MyKillBestValue.Value);
        Debug.LogError("MyAccLoginDay:"+MyAccLoginDay.Value);
        Debug.LogError("MyUseSkinCount:"+MyUseSkinCount.Value);
        foreach(var tempID in MyUsedSkinList)
        {
            Debug.LogError("MyUsedSkinListID:"+tempID);
        }
        Debug.LogError("MyShootShellCount:"+MyShootShellCount.Value);
        Debug.LogError("MyReciveCoinCount:"+MyReciveCoinCount.Value);
        Debug.LogError("MyLoginTime:"+MyLoginTime.Value);
        Debug.LogError("MyKillCountButtonStatus:"+MyKillCountButtonStatus.Count);
        Debug.LogError("MyGameCountButtonStatus:"+MyGameCountButtonStatus.Count);
        Debug.LogError("MyKillBestCountButtonStatus:"+MyKillBestCountButtonStatus.Count);
        Debug.LogError("MyAccLoginDayButtonStatus:"+MyAccLoginDayButtonStatus.Count);
        Debug.LogError("MyUsedSkinCountButtonStatus:"+MyUsedSkinCountButtonStatus.Count);
        Debug.LogError("MyShootShellCountButtonStatus:"+MyShootShellCountButtonStatus.Count);
        Debug.LogError("MyRecieveCoinCountButtonStatus:"+MyRecieveCoinCountButtonStatus.Count);

    }
    #region 数据属性

    /// <summary>
    /// 击敌数量
    /// </summary>
    public ReactiveProperty<int> MyKillCount { get; private set; }

    /// <summary>
    /// Adds to the kill total, which pushes the new value to subscribers, then saves it. The value
    /// is not range-checked: a negative value lowers the total, and addition past int.MaxValue
    /// wraps in the default unchecked context.
    /// </summary>
    public static void AddMyKillCount(int value)
    {
        Instance.MyKillCount.Value += value;
        ES2.Save(Instance.MyKillCount.Value,"MyKillCount");
    }

    /// <summary>
    /// 对局次数
    /// </summary>
    public ReactiveProperty<int> MyGameCount { get; private set; }

    /// <summary>
    /// Adds one when called without an argument, then saves the new total.
    /// </summary>
    public static void AddMyGameCount(int value = 1)
    {
        Instance.MyGameCount.Value += value;
        ES2.Save(Instance.MyGameCount.Value,"MyGameCount");
    }


    /// <summary>
    /// 最高击杀
    /// </summary>
    public ReactiveProperty<int> MyKillBestValue { get; private set; }
    /// <summary>
    /// Overwrites the best value unconditionally; comparing with the current best is left to the
    /// caller.
    /// </summary>
    public static void SetMyKillBestValue(int value)
    {
        Instance.MyKillBestValue.Value = value;
        ES2.Save(Instance.MyKillBestValue.Value,"MyKillBestValue");
    }
    /// <summary>
    /// 累计登陆天数
    /// </summary>
    public ReactiveProperty<int> MyAccLoginDay { get; private set; }
    /// <summary>
    /// Login time loaded by Init from MyLoginTime or set to today; SetMyLoginTime below is the
    /// method here that saves it.
    /// </summary>
    public ReactiveProperty<DateTime> MyLoginTime { get; private set; }
    public static void SetMyLoginTime(DateTime time)
    {
        Instance.MyLoginTime.Value=time;
        ES2.Save(Instance.MyLoginTime.Value,"MyLoginTime");
    }

    /// <summary>
    /// Adds to the accumulated login day count and saves it; SetMyAccLoginDay below replaces the
    /// value instead of adding.
    /// </summary>
    public static void AddMyAccLoginDay(int value = 1)
    {
        Instance.MyAccLoginDay.Value += value;
        ES2.Save(Instance.MyAccLoginDay.Value,"MyAccLoginDay");
    }

    public static void SetMyAccLoginDay(int value)
    {
        Instance.MyAccLoginDay.Value = value;
        ES2.Save(Instance.MyAccLoginDay.Value,"MyAccLoginDay");
    }

    /// <summary>
    /// 装备皮肤数量
    /// </summary>
    public ReactiveProperty<int> MyUseSkinCount { get; private set; }
    /// <summary>
    /// Records a skin id once: it returns true and saves the list only when the id was new, and
    /// false for a repeated id, with nothing saved. It does not change MyUseSkinCount, which has
    /// its own Add and Set methods below.
    /// </summary>
    public static bool AddMyUsedSkinList(int id)
    {
        if(!Instance.MyUsedSkinList.Contains(id))
        {
            Instance.MyUsedSkinList.Add(id);
            ES2.Save(Instance.MyUsedSkinList,"MyUsedSkinList");
            return true;
        }
        return false;
    }

    public static void AddMyUseSkinCount(int value = 1)
    {
        Instance.MyUseSkinCount.Value += value;
        ES2.Save(Instance.MyUseSkinCount.Value,"MyUseSkinCount");
    }

    /// <summary>
    /// Replaces the skin counter outright, for example to match a recount, and saves it.
    /// </summary>
    public static void SetMyUseSkinCount(int value)
    {
        Instance.MyUseSkinCount.Value = value;
        ES2.Save(Instance.MyUseSkinCount.Value,"MyUseSkinCount");
    }

    /// <summary>
    /// 发射炮弹数量
    /// </summary>
    public ReactiveProperty<int> MyShootShellCount { get; private set; }

    /// <summary>
    /// Adds shells shot to the total and saves it; the level reached is read through
    /// GetMyShootShellCountLevel.
    /// </summary>
    public static void AddMyShootShellCount(int value)
    {
        Instance.MyShootShellCount.Value += value;
        ES2.Save(Instance.MyShootShellCount.Value,"MyShootShellCount");
    }

    /// <summary>
    /// 领取金币数量
    /// </summary>
    public ReactiveProperty<int> MyReciveCoinCount { get; private set; }

    /// <summary>
    /// Adds coins received to the running total and saves it; the total is compared with the
    /// coin-count achievement targets.
    /// </summary>
    public static void AddMyReciveCoinCount(int value)
    {
        Instance.MyReciveCoinCount.Value += value;
        ES2.Save(Instance.MyReciveCoinCount.Value,"MyReciveCoinCount");
    }

    #endregion
    #region 各个成就按钮的状态

    /// <summary>
    /// Replaces the state of one level, where level is a zero-based index into the list built or
    /// loaded in Init. An index outside the list makes the List indexer throw before anything is
    /// saved. The whole list is saved again after each change, and the six setters below work the
    /// same way on their own lists.
    /// </summary>
    public static void SetMyKillCountButtonStatus(int level,ReciveStatuType statu)
    {
        Instance.MyKillCountButtonStatus[level] = statu;
        ES2.Save(Instance.MyKillCountButtonStatus,"MyKillCountButtonStatus");
    }
    public static void SetMyGameCountButtonStatus(int level,ReciveStatuType statu)
    {
        Instance.MyGameCountButtonStatus[level] = statu;
        ES2.Save(Instance.MyGameCountButtonStatus,"MyGameCountButtonStatus");
    }
    public static void SetMyKillBestCountButtonStatus(int level,ReciveStatuType statu)
    {
        Instance.MyKillBestCountButtonStatus[level] = statu;
        ES2.Save(Instance.MyKillBestCountButtonStatus,"MyKillBestCountButtonStatus");
    }
    public static void SetMyAccLoginDayButtonStatus(int level,ReciveStatuType statu)
    {
        Instance.MyAccLoginDayButtonStatus[level] = statu;
        ES2.Save(Instance.MyAccLoginDayButtonStatus,"MyAccLoginDayButtonStatus");
    }
    public static void SetMyUsedSkinCountButtonStatus(int level,ReciveStatuType statu)
    {
        Instance.MyUsedSkinCountButtonStatus[level] = statu;
        ES2.Save(Instance.MyUsedSkinCountButtonStatus,"MyUsedSkinCountButtonStatus");
    }
    public static void SetMyShootShellCountButtonStatus(int level,ReciveStatuType statu)
    {
        Instance.MyShootShellCountButtonStatus[level] = statu;
        ES2.Save(Instance.MyShootShellCountButtonStatus,"MyShootShellCountButtonStatus");
    }
    public static void SetMyRecieveCoinCountButtonStatus(int level,ReciveStatuType statu)
    {
        Instance.MyRecieveCoinCountButtonStatus[level] = statu;
        ES2.Save(Instance.MyRecieveCoinCountButtonStatus,"MyRecieveCoinCountButtonStatus");
    }
    #endregion
    #region 成就获得等级相关
    /// <summary>
    /// Stored shell achievement level, kept apart from GetMyShootShellCountLevel, which works out a
    /// level from the counter on each call.
    /// </summary>
    public ReactiveProperty<int> MyShootShellAchieveLevel { get; private set; }
    /// <summary>
    /// Instance method that still writes through Instance, so calling it on any reference changes
    /// the singleton's value and storage.
    /// </summary>
    public void AddMyShootShellAchieveLevel(int value = 1)
    {
        Instance.MyShootShellAchieveLevel.Value += value;
        ES2.Save(Instance.MyShootShellAchieveLevel.Value,"MyShootShellAchieveLevel");
    }
    public void SetMyShootShellAchieveLevel(int value)
    {
        Instance.MyShootShellAchieveLevel.Value = value;
        ES2.Save(Instance.MyShootShellAchieveLevel.Value,"MyShootShellAchieveLevel");
    }
    #endregion
    #region 成就可领取提示

    /// <summary>
    /// Sets one level's red-dot flag and saves the whole list. level is a zero-based index, and one
    /// outside the list throws before the save. The six methods below follow the same rule.
    /// </summary>
    public static void SetMyShootShellTip(int level, bool tip)
    {
        Instance.MyShootShellTip[level] = tip;
        ES2.Save(Instance.MyShootShellTip, "MyShootShellTip");
    }
    public static void SetMyKillCountTip(int level, bool tip)
    {
        Instance.MyKillCountTip[level] = tip;
        ES2.Save(Instance.MyKillCountTip, "MyKillCountTip");
    }
    public static void SetMyKillBestCountTip(int level, bool tip)
    {
        Instance.MyKillBestCountTip[level] = tip;
        ES2.Save(Instance.MyKillBestCountTip, "MyKillBestCountTip");
    }
    public static void SetMyGameCountTip(int level, bool tip)
    {
        Instance.MyGameCountTip[level] = tip;
        ES2.Save(Instance.MyGameCountTip, "MyGameCountTip");
    }
    public static void SetMyAccLoginDayTip(int level, bool tip)
    {
        Instance.MyAccLoginDayTip[level] = tip;
        ES2.Save(Instance.MyAccLoginDayTip, "MyAccLoginDayTip");
    }
    public static void SetMyUsedSkinCountTip(int level, bool tip)
    {
        Instance.MyUsedSkinCountTip[level] = tip;
        ES2.Save(Instance.MyUsedSkinCountTip, "MyUsedSkinCountTip");
    }
    public static void SetMyRecieveCoinCountTip(int level, bool tip)
    {
        Instance.MyRecieveCoinCountTip[level] = tip;
        ES2.Save(Instance.MyRecieveCoinCountTip, "MyRecieveCoinCountTip");
    }
    #endregion
    #region 获取当前达到数据的等级
    /// <summary>
    /// Counts configured levels from the first one while the kill count reaches their Target,
    /// stopping at the first level not reached, so the targets must be in ascending order. For
    /// example, targets 10, 50, 100 with 60 kills return 2, 5 kills return 0, and an empty array
    /// returns 0. Unlike the first build in Init, a level reached after an unreached one is not
    /// counted: targets 10, 100, 50 with 60 kills return 1.
    /// </summary>
    public static int GetMyKillCountLevel()
    {
        int tempLevel = 0;
        for (int i = 0; i < MyInfoData.gameData._AchievementKillCountConfigure.Length; i++)
        {
            if (Instance.MyKillCount.Value >= int.Parse(MyInfoData.gameData._AchievementKillCountConfigure[i].Target))
            {
                tempLevel++;
            }
            else
            {
                break;
            }
        }
        return tempLevel;

    }
    /// <summary>
    /// Same counting rule, applied to the game count and its targets.
    /// </summary>
    public static int GetMyGameCountLevel()
    {
        int tempLevel = 0;
        for (int i = 0; i < MyInfoData.gameData._AchievementGameCountConfigure.Length; i++)
        {
            if (Instance.MyGameCount.Value >= int.Parse(MyInfoData.gameData._AchievementGameCountConfigure[i].Target))
            {
                tempLevel++;
            }
            else
            {
                break;
            }
        }
        return tempLevel;

    }
    /// <summary>
    /// Same counting rule, applied to the stored best kill value.
    /// </summary>
    public static int GetMyKillBestValueLevel()
    {
        int tempLevel = 0;
        for (int i = 0; i < MyInfoData.gameData._AchievementKillBestCountConfigure.Length; i++)
        {
            if (Instance.MyKillBestValue.Value >= int.Parse(MyInfoData.gameData._AchievementKillBestCountConfigure[i].Target))
            {
                tempLevel++;
            }
            else
            {
                break;
            }
        }
        return tempLevel;
    }
    /// <summary>
    /// Same counting rule, applied to the accumulated login days.
    /// </summary>
    public static int GetMyAccLoginDayLevel()
    {
        int tempLevel = 0;
        for (int i = 0; i < MyInfoData.gameData._AchievementAccLoginDayConfigure.Length; i++)
        {
            if (Instance.MyAccLoginDay.Value >= int.Parse(MyInfoData.gameData._AchievementAccLoginDayConfigure[i].Target))
            {
                tempLevel++;
            }
            else
            {
                break;
            }
        }
        return tempLevel;
    }

    /// <summary>
    /// Same counting rule, using MyUseSkinCount rather than the size of MyUsedSkinList.
    /// </summary>
    public static int GetMyUseSkinCountLevel()
    {
        int tempLevel = 0;
        for (int i = 0; i < MyInfoData.gameData._AchievementUsedSkinCountConfigure.Length; i++)
        {
            if (Instance.MyUseSkinCount.Value >= int.Parse(MyInfoData.gameData._AchievementUsedSkinCountConfigure[i].Target))
            {
                tempLevel++;
            }
            else
            {
                break;
            }
        }
        return tempLevel;
    }

    /// <summary>
    /// Same counting rule, applied to shells shot.
    /// </summary>
    public static int GetMyShootShellCountLevel()
    {
        int tempLevel = 0;
        for (int i = 0; i < MyInfoData.gameData._AchievementShootShellCountConfigure.Length; i++)
        {
            if (Instance.MyShootShellCount.Value >= int.Parse(MyInfoData.gameData._AchievementShootShellCountConfigure[i].Target))
            {
                tempLevel++;
            }
            else
            {
                break;
            }
        }
        return tempLevel;
    }
    /// <summary>
    /// Same counting rule, applied to coins received.
    /// </summary>
    public static int GetMyReciveCoinCountLevel()
    {
        int tempLevel = 0;
        for (int i = 0; i < MyInfoData.gameData._AchievementReciveCoinCountConfigure.Length; i++)
        {
            if (Instance.MyReciveCoinCount.Value >= int.Parse(MyInfoData.gameData._AchievementReciveCoinCountConfigure[i].Target))
            {
                tempLevel++;
            }
            else
            {
                break;
            }
        }
        return tempLevel;
    }

    #endregion
    #region  //签到面板相关
    /// <summary>
    /// day is a zero-based index into SignAwardList. Values above 6 are logged and ignored, while a
    /// negative day makes the indexer throw. The entry is changed in place, and then the whole list
    /// is saved.
    /// </summary>
    public static void SetSignRecieveStatu(int day, ReciveStatuType statu)
    {
        if (day > 6)
        {
            Debug.LogError("7天签完了还想怎样？？");
            return;
        }
        Instance.SignAwardList[day].recieveType = statu;
        ES2.Save(Instance.SignAwardList, "SignAwardList");
    }
    /// <summary>
    /// Same bounds rule as SetSignRecieveStatu; stores the time of that day's sign-in in the entry
    /// and saves the whole list.
    /// </summary>
    public static void SetSignDateTime(int day,DateTime datetime)
    {
        if(day>6)
        {
            Debug.LogError("7天签完了还想怎样？？");
            return;
        }
        Instance.SignAwardList[day].datetime=datetime;
        ES2.Save(Instance.SignAwardList,"SignAwardList");
    }

    /// <summary>
    /// For days above 6 it returns none instead of reading the list; lower days return the stored
    /// state.
    /// </summary>
    public static ReciveStatuType GetSignRecieveStatu(int day)
    {
        if (day > 6)
        {
            Debug.LogError("第八天？？不存在的");
            return ReciveStatuType.none;
        }
        return Instance.SignAwardList[day].recieveType;
    }
    /// <summary>
    /// For a day above 6, a new default SignAward is returned; it is not in the list, so changes to
    /// it are never saved. Otherwise the stored entry itself is returned, and edits to it reach
    /// storage only on the next save of SignAwardList.
    /// </summary>
    public static SignAward GetSignAward(int day)
    {
        if(day>6)
        {
            Debug.LogError("???");
            return new SignAward();
        }
        return Instance.SignAwardList[day];
    }
    #endregion
    #region 礼包相关
    /// <summary>
    /// Adds a bought package id once and saves it; a repeated id changes nothing and skips the
    /// save.
    /// </summary>
    public static void AddGiftPackageBuyList(string id)
    {
        if(!Instance.GiftPackageBuyList.Contains(id))
        {
            Instance.GiftPackageBuyList.Add(id);
            ES2.Save(Instance.GiftPackageBuyList,"GiftPackageBuyList");
        }
    }
    /// <summary>
    /// Day counter for the gift section, stored under LoginDay and separate from MyAccLoginDay; it
    /// starts at 1 on a fresh install.
    /// </summary>
    public ReactiveProperty<int> LoginDay { get; private set; }
    public static void SetLoginDays(int day)
    {
        Instance.LoginDay.Value=day;
        ES2.Save(Instance.LoginDay.Value,"LoginDay");
    }
    /// <summary>
    /// Adds one day when called without an argument, then saves; SetLoginDays replaces the value
    /// instead.
    /// </summary>
    public static void AddLoginDay(int day=1)
    {
        Instance.LoginDay.Value+=day;
        ES2.Save(Instance.LoginDay.Value,"LoginDay");
    }
    public ReactiveProperty<bool> IsFirstDayBuy { get; private set; }
    public static void SetIsFirstDayBuy(bool buy)
    {
        Instance.IsFirstDayBuy.Value=buy;
        ES2.Save(Instance.IsFirstDayBuy.Value,"IsFirstDayBuy");
    }
    public ReactiveProperty<string> CurrentGiftID { get; private set; }
    /// <summary>
    /// Stores the id of the gift package to show; without a saved value, Init uses a fixed default
    /// id.
    /// </summary>
    public static void SetCurrentGiftID(string id)
    {
        Instance.CurrentGiftID.Value=id;
        ES2.Save(Instance.CurrentGiftID.Value,"CurrentGiftID");
    }
    public ReactiveProperty<bool> NewGiftPackge { get; private set; }
    public static void SetNewGiftPackge(bool isNew)
    {
        Instance.NewGiftPackge.Value=isNew;
        ES2.Save(Instance.NewGiftPackge.Value,"NewGiftPackge");
    }
    #endregion
    #region 分享有礼

    public ReactiveProperty<bool> ShareAward { get; private set; }
    public static void SetShareAward(bool getaward)
    {
        Instance.ShareAward.Value=getaward;
        ES2.Save(Instance.ShareAward.Value,"ShareAward");
    }
    #endregion
    /// <summary>
    /// Listed in the component's inspector context menu as clear. It deletes the stored counters,
    /// skin list, status lists, tip lists, sign-in list and gift keys, while the in-memory values
    /// stay as they are, and the next setter call writes its value back. MyLoginTime,
    /// MyShootShellAchieveLevel and ShareAward are not deleted.
    /// </summary>
    [ContextMenu("clear")]

    void ClearAll()
    {
        ES2.Delete("MyKillCount");
        ES2.Delete("MyGameCount");
        ES2.Delete("MyKillBestValue");
        ES2.Delete("MyAccLoginDay");
        ES2.Delete("MyUseSkinCount");
        ES2.Delete("MyShootShellCount");
        ES2.Delete("MyReciveCoinCount");
        ES2.Delete("MyUsedSkinList");


        Clear("MyKillCountButtonStatus");
        Clear("MyGameCountButtonStatus");
        Clear("MyKillBestCountButtonStatus");
        Clear("MyAccLoginDayButtonStatus");
        Clear("MyUsedSkinCountButtonStatus");
        Clear("MyShootShellCountButtonStatus");
        Clear("MyRecieveCoinCountButtonStatus");

        Clear("MyShootShellTip");
        Clear("MyKillCountTip");
        Clear("MyKillBestCountTip");
        Clear("MyGameCountTip");
        Clear("MyAccLoginDayTip");
        Clear("MyUsedSkinCountTip");
        Clear("MyRecieveCoinCountTip");

        Clear("SignAwardList");
        ClearGift();
    }

    /// <summary>
    /// Deletes one stored key by name; callers pass the same key strings the setters save under.
    /// </summary>
    public void Clear(string name)
    {
        ES2.Delete(name);
    }
    /// <summary>
    /// Logs the date held by each sign-in entry, in list order.
    /// </summary>
    void DebugDateTime()
    {
        foreach(SignAward ss in Instance.SignAwardList)
        {
            Debug.LogError(ss.datetime);
        }
    }

    void Update()
    {				
    }
}
