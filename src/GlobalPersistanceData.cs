using UnityEngine;
using UnityEngine.Events;
using UniRx;

/// <summary>
/// Settings and persistent player state (kept with Easy Save 2), plus per-match static globals
/// that the main menu sets before a match.
/// </summary>
public class GlobalPersistanceData
{
    /// <summary>Match mode; ToString() is the AIInitConfigure key.</summary>
    public enum GameMode
    {
        Stardard,
        LowLevel,
        MidLevel,
        HighLevel,
        Endless
    }

    /// <summary>Free-trial state of one tank: 1 = offered as a trial, 2 = trial in use.</summary>
    public class TankFreeInfo
    {
        public ReactiveProperty<int> free;
    }

    public class SFXVolumeChange : UnityEvent<float>
    { }

    private static GlobalPersistanceData _instance;

    public static GlobalPersistanceData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GlobalPersistanceData();
            }
            return _instance;
        }
    }

    /// <summary>The match's mode, Endless until the menu sets another: its results are the ones the game-over screen handles fully.</summary>
    public static GameMode CurrentGameMode = GameMode.Endless;

    /// <summary>
    /// Tutorial match; TankInitCtrl saves the key "isGuidance" when the tutorial ends, so only a
    /// first run starts with it.
    /// </summary>
    public static bool isGuidance = !ES2.Exists("isGuidance");

    /// <summary>Playable map extent of the current scene, centred on the origin.</summary>
    public static float xlength = 90, ylength = 90;

    /// <summary>Selected tank skin id; id / 1000 is the tank prefab number.</summary>
    public static ReactiveProperty<int> MyCurrentTankID = new ReactiveProperty<int>(ES2.Exists("MyCurrentTankID") ? ES2.Load<int>("MyCurrentTankID") : 1001);

    /// <summary>Raised whenever SFXVolume is set.</summary>
    public static SFXVolumeChange SFXVolumeEvent = new SFXVolumeChange();

    private static Language language = ES2.Exists("language") ? (Language)ES2.Load<int>("language") : Language.English;
    private static System.Collections.Generic.Dictionary<int, TankFreeInfo> tankFree = new System.Collections.Generic.Dictionary<int, TankFreeInfo>();

    public ReactiveProperty<int> MyCoin;
    public ReactiveProperty<int> MyGem;
    public ReactiveProperty<VFXEnum> VFXType;
    public ReactiveProperty<TankMeshShadowEnum> TankMeshShow;
    public ReviveType reviveVideo = ReviveType.none;
    /// <summary>Current battle scene number 1..4; picks the player's spawn table.</summary>
    public int tankScenes;
    public string bramblesPropsModle = "1";
    public string grassPropsModle = "1";
    public string healthPropsModle = "1";
    public string minePropsModle = "1";
    public string MoreAttackPropsModle = "1";

    private float sfxVolume;
    private bool useLeftHanded;
    private int _gameCount;

    private GlobalPersistanceData()
    {
        MyCoin = new ReactiveProperty<int>(ES2.Exists("MyCoin") ? ES2.Load<int>("MyCoin") : 0);
        MyGem = new ReactiveProperty<int>(ES2.Exists("MyGem") ? ES2.Load<int>("MyGem") : 0);
        VFXType = new ReactiveProperty<VFXEnum>(ES2.Exists("VFXType") ? (VFXEnum)ES2.Load<int>("VFXType") : VFXEnum.medium);
        TankMeshShow = new ReactiveProperty<TankMeshShadowEnum>(ES2.Exists("TankMeshShow") ? (TankMeshShadowEnum)ES2.Load<int>("TankMeshShow") : TankMeshShadowEnum.low);
        sfxVolume = ES2.Exists("SFXVolume") ? ES2.Load<float>("SFXVolume") : 1f;
        useLeftHanded = ES2.Exists("UseLeftHanded") && ES2.Load<bool>("UseLeftHanded");
        _gameCount = ES2.Exists("gameCount") ? ES2.Load<int>("gameCount") : 0;
    }

    /// <summary>Sound volume 0..1; saved, and SFXVolumeEvent is raised.</summary>
    public float SFXVolume
    {
        get { return sfxVolume; }
        set
        {
            sfxVolume = value;
            ES2.Save(value, "SFXVolume");
            SFXVolumeEvent.Invoke(value);
        }
    }

    public bool UseLeftHanded
    {
        get { return useLeftHanded; }
        set
        {
            useLeftHanded = value;
            ES2.Save(value, "UseLeftHanded");
        }
    }

    /// <summary>Games started, saved on every change.</summary>
    public int gameCount
    {
        get { return _gameCount; }
        set
        {
            _gameCount = value;
            ES2.Save(value, "gameCount");
        }
    }

    public static void SetMyCurrentTankID(int id)
    {
        ES2.Save(id, "MyCurrentTankID");
        MyCurrentTankID.Value = id;
    }

    public static void AddCoin(int count)
    {
        ES2.Save(Instance.MyCoin.Value + count, "MyCoin");
        Instance.MyCoin.Value += count;
        // Spending passes a negative count; only coins received count for the achievement.
        if (count > 0)
        {
            MyAchievementData.AddMyReciveCoinCount(count);
        }
    }

    public static void AddGem(int count)
    {
        ES2.Save(Instance.MyGem.Value + count, "MyGem");
        Instance.MyGem.Value += count;
    }

    public static int GetCoinCount()
    {
        return Instance.MyCoin.Value;
    }

    public static Language GetCurrentLanguage()
    {
        return language;
    }

    public static void SetCurrentLanguage(Language lan)
    {
        language = lan;
        ES2.Save((int)lan, "language");
    }

    public static TankFreeInfo getTankFree(int tankId)
    {
        if (!tankFree.ContainsKey(tankId))
        {
            string key = "tankFree" + tankId;
            tankFree[tankId] = new TankFreeInfo { free = new ReactiveProperty<int>(ES2.Exists(key) ? ES2.Load<int>(key) : 1) };
        }
        return tankFree[tankId];
    }

    public static void setTankFree(int tankId, int state)
    {
        ES2.Save(state, "tankFree" + tankId);
        getTankFree(tankId).free.Value = state;
    }

    public static void setTankMeshShow(TankMeshShadowEnum value)
    {
        ES2.Save((int)value, "TankMeshShow");
        Instance.TankMeshShow.Value = value;
    }

    public static void setVFXType(VFXEnum value)
    {
        ES2.Save((int)value, "VFXType");
        Instance.VFXType.Value = value;
    }
}
