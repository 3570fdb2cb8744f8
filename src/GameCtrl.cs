/*
 * Runs the Entitas game loop as a scene-persistent singleton. init creates or reuses the GameCtrl
 * object and initializes its LogicSystem feature. It also starts the countdown and music and
 * records analytics, and Update executes and cleans up the systems while running is true. The
 * running flag is switched by the loading screen's start event, the no-health event and GameOver,
 * which loads another scene, rebuilds the tanks through resetFunc, or revives the local tank.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Entitas;
using UnityEngine.SceneManagement;

public class GameCtrl : MonoBehaviour
{
	/// <summary>
	/// Cleared in OnDestroy, so the next init builds a new controller.
	/// </summary>
	public static GameCtrl instance;
    /// <summary>
    /// Backing field for canRevice; starts false, but init sets it true.
    /// </summary>
    private bool _canRevive = false;

    private float timmer;

    Systems system;
    Contexts ctx;

    /// <summary>
    /// Fetched in init rather than Awake, and read by the revive branch of GameOver.
    /// </summary>
    IGroup<GameEntity> tanks;
    /// <summary>
    /// 坦克
    /// </summary>
    IGroup<GameEntity> tanksGroup;
    /// <summary>
    /// 角色
    /// </summary>
    IGroup<GameEntity> tanksCharacter;
    /// <summary>
    ///  炮弹
    /// </summary>
    IGroup<GameEntity> shellGroup;
    /// <summary>
    /// 氮气
    /// </summary>
    IGroup<GameEntity> gasCtrlGroup;
    /// <summary>
    /// 道具控制
    /// </summary>
    IGroup<GameEntity> propCtrlGroup;

    /// <summary>
    /// Gates Update: while false, no system executes or cleans up.
    /// </summary>
    public bool running = true;

    public static bool isStartGuid = true;

    public static void init()
    {
        // Fired before the controller is created or re-initialized; GameCanvasGroupCtrl moves the
        // camera and hides the rank border on it.
        if(GlobalPersistanceData.isGuidance)
        {
            GameEvent.evtGameGuidance.Invoke(GuidanceState.Start);

        }
        if (instance == null)
        {
            GameObject game = new GameObject();
            // AddComponent runs Awake at once, so system and the groups already exist at the check
            // below and a new controller is initialized in this same call.
            instance = game.AddComponent<GameCtrl>();
            game.name = "GameCtrl";
            instance.canRevice = true;
            // Survives scene loads, so later calls reuse this object and only re-initialize it.
            DontDestroyOnLoad(game);
        }
        if (instance.system != null)
        {
            instance.system.Initialize();
            instance.running = true;
            instance.canRevice = true;
            instance.tanks = instance.ctx.game.GetGroup(GameMatcher.Tank);
        }
        // Static listener; removed first so it is registered once however many matches ran.
        GameEvent.eventTimming.RemoveListener(Timming);
        GameEvent.eventTimming.AddListener(Timming);
        // Outside guidance the countdown starts at once; in guidance it starts from the HUD's
        // finish sequence.
        if (!GlobalPersistanceData.isGuidance)
            GameEvent.eventTimming.Invoke(TimingState.Start);
        instance.playBkMusic();
        instance.Fit();
        Singleton<GameAnalysticCtrl>.Instance.AddPlayTimes();
        if(Singleton<GameAnalysticCtrl>.Instance.isFirstEnterGame)
        {
            Singleton<GameAnalysticCtrl>.Instance.GA_EnterGame();
        }
        Singleton<GameAnalysticCtrl>.Instance.UpdateStartGameTime();
        // HasKey guard stores the first-open time once and never overwrites it.
        if (!PlayerPrefs.HasKey("Hw_firstOpenGame"))
        {
            PlayerPrefs.SetString("Hw_firstOpenGame", AdMgr.GetSecondsByCurrentTime().ToString());
        }
        // Clears isFirst after setting the ad timestamps, so later inits skip this while the flag
        // stays false.
        if (InterChangeToVedio.Instace.isFirst == true)
        {
            AdMgr.Instance.setLastShowAdTime();
            InterChangeToVedio.Instace.fistrEnterGame = System.DateTime.Now;
            InterChangeToVedio.Instace.isFirst = false;
        }

    }

    /// <summary>
    /// 背景适配
    /// </summary>
    void Fit()
    {
        // Only scalers in Match Width Or Height mode are changed.
        var arrayCS = FindObjectsOfType<CanvasScaler>();
        for (int i = 0; i < arrayCS.Length; i++)
        {
            var cs = arrayCS[i];
            if (cs.screenMatchMode == CanvasScaler.ScreenMatchMode.MatchWidthOrHeight)
            {
                // Compares aspect ratios rounded to two decimals against 16:9, which rounds to
                // 1.78. A 2340x1080 screen gives 2.17, so match becomes 1 (height). 1920x1080
                // gives 1.78, which is not greater, so match becomes 0 (width), as does 4:3 at
                // 1.33.
                if (System.Math.Round(((Screen.width * 1f) / Screen.height), 2) > System.Math.Round((16f / 9f), 2))
                {
                    cs.matchWidthOrHeight = 1;
                }
                else
                {
                    cs.matchWidthOrHeight = 0;
                }

            }
        }
    }

    /// <summary>
    /// 游戏背景音乐
    /// </summary>
    void playBkMusic()
    {
        // Invoke finds the method by name after 0.5 s, so _playBkMusic must keep its name.
        Invoke("_playBkMusic",0.5f);
    }
    void _playBkMusic()
    {
        MusicCtrl.PlaylistPlay("game");
    }

    void _GuidanceCreatDestination()
    {
        GameEvent.evtGameGuidance.Invoke(GuidanceState.CreatDestination);
    }

    /// <summary>
    /// 开始时间
    /// </summary>
    /// <param name="state"></param>
    static void Timming(TimingState state)
    {
        // Each Start spawns a new countdown prefab with no parent, at the origin and unit scale;
        // other states are ignored.
        if (state == TimingState.Start)
        {
            GameObject countdown = Instantiate<GameObject>(Resources.Load<GameObject>("Timming"));
            countdown.transform.localPosition = Vector3.zero;
            countdown.transform.localScale = Vector3.one;
        }
    }

	public bool canRevice
    {
        get
        {
            return _canRevive;
        }

        set
        {
            // Every assignment is logged in red with the new value.
            MyLog.DebugLog(value + "----------------------", MyLog.LogColor.red);
            _canRevive = value;
        }
    }

    void setGameStatus(bool start)
    {
        // Writes through the static instance, which is this object while a single controller
        // exists.
        instance.running = start;
    }

	void Awake(){
        // Listens to the loading screen, game-over and no-health events; OnDestroy removes all
        // three.
        LoadingUICtrl.startGameEvt.AddListener(setGameStatus);
        GameEvent.evtGameOver.AddListener(GameOver);
        GameEvent.evtNoHealth.AddListener(noHealth);
        ctx = Contexts.sharedInstance;
        // The feature holds one LogicSystem; it is built here but initialized in init.
        system = new Feature("system")
                     .Add(new LogicSystem(ctx));
        tanksGroup = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Tank));
        tanksCharacter = ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Character));
        shellGroup= ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Shell));
        gasCtrlGroup= ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.Battle));
        propCtrlGroup= ctx.game.GetGroup(GameMatcher.AllOf(GameMatcher.PropCtrl));
        if (GlobalPersistanceData.isGuidance)
            Invoke("_GuidanceCreatDestination", 0.5f);

    }

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (running)
        {
            system.Execute();
            system.Cleanup();
        }
    }

	void OnDestroy()
	{
        GameEvent.evtGameOver.RemoveListener(GameOver);
        GameEvent.evtNoHealth.RemoveListener(noHealth);
        LoadingUICtrl.startGameEvt.RemoveListener(setGameStatus);
        // Tears down the systems before instance is cleared for the next init.
        system.TearDown();
        instance = null;
    }

    public void noHealth(bool state)
    {
        // The bool from the no-health event becomes running directly: false pauses every system,
        // true resumes them.
        running = state;
    }

    [ContextMenu("text")]
    public void test()
    {
        system.Initialize();
    }

    /// <summary>
    /// gotoMainUI and gotoOffline stop the loop and unload entities before loading scene 0 or 5.
    /// restart rebuilds the tanks inside the running match, and revive respawns the local tank. Any
    /// other value does nothing.
    /// </summary>
    public  void GameOver(GameOverOperationType operation)
    {
        if (operation == GameOverOperationType.gotoMainUI)
        {
            running = false;
            // Clears the reactive systems' collected entities before the coroutine destroys all
            // entities.
            system.ClearReactiveSystems();
            instance.canRevice = true;
            StartCoroutine(waitDestoryEntities(0));
            return;
        }
        if (operation == GameOverOperationType.gotoOffline)
        {
            running = false;
            system.ClearReactiveSystems();
            instance.canRevice = true;
            StartCoroutine(waitDestoryEntities(5));
            return;
        }
        if (operation == GameOverOperationType.restart)
        {
            if (TestCtrl.instance != null)
            {
                TestCtrl.instance.ai移动 = true;
                TestCtrl.instance.ai移动 = true;
            }
            instance.canRevice = true;
            resetFunc();
            return;
        }
        if (operation == GameOverOperationType.revive)
        {
            GameEvent.evtShowGameOverUIState.Invoke(false);
            // Only the tank whose ID equals the local player's ID is revived; with no match
            // nothing is revived, but the game still resumes.
            foreach (var item in tanks.GetEntities())
            {
                if (item.iD.ID == MyInfoData.ID)
                {
                   
                    revive( item);
                }
            }
            running = true;
            return;
        }
        
    }

    void revive( GameEntity tank)
    {
        MyLog.DebugLog(EazyToRead.revice, MyLog.LogColor.blue);
       LogicData levelData= MyInfoData.getLevelData(0);
       TankSkinConfigure data=  MyInfoData.getTankSkinConfigure(tank.tankSkinID.tankSkinID);
        tank.ReplaceHaveWhichPropType(PropsModleType.none,true,BattlePropType.none);
        tank.ReplaceFirePutDown(FirePutDownEnum.none);
        tank.ReplaceTankCanFire(true);
        tank.ReplaceNoHealth(false);
        tank.ReplaceTankDontMove(false);
        // The configured time is in seconds and is multiplied by FPS to give ticks: a time of "3"
        // with an FPS of 30 gives 90.
        tank.ReplaceInvincibleTime((float.Parse( MyInfoData.getInvincibleConfigure().time))*FPSCtrl.FPS);
        tank.isInvincible = true;
        Vector3 randPos= RangomPosition.getRandomPosition(GlobalPersistanceData.xlength, GlobalPersistanceData.ylength,2.5f,15);

        // Both the scene object and the entity position are moved, so the view and the logic
        // agree.
        tank.characterMove.value.gameObject.gameObject.transform.position = randPos;
        tank.ReplacePosition(randPos);
        // A tank that was revived before keeps its Revive component and only has its countdown
        // refreshed; its buff values stay as first added.
        if (tank.hasRevive)
        {
            tank.revive.cdTick = (int)((float.Parse(MyInfoData.getReviveBuffConfigure("num1").holdOnTime)) * FPSCtrl.FPS);
        }
        else
            tank.AddRevive((int)((float.Parse(MyInfoData.getReviveBuffConfigure("num1").holdOnTime)) * FPSCtrl.FPS), float.Parse(MyInfoData.getReviveBuffConfigure("num1").attackBuff), float.Parse(MyInfoData.getReviveBuffConfigure("num1").critBuff));
        // Level and exp are read now and applied again over the next frames.
        StartCoroutine(waitSetTankInfo(tank, tank.level.Level, tank.currentExp.value));

    }

    /// <summary>
    /// Sets the level at once, waits two frames, then restores the saved exp and sets current
    /// health to the health component's value.
    /// </summary>
    IEnumerator waitSetTankInfo( GameEntity tank,int level,int exp)
    {
        tank.ReplaceLevel(level);
        yield return null;
        yield return null;
        tank.ReplaceCurrentExp(exp);
        tank.ReplaceCurrentHealth(tank.health.Health);
        
    }
    
    /// <summary>
    /// Totals the exp spent reaching level from 1 plus the leftover exp, scales it by game mode,
    /// then climbs levels again from 1. Each step costs 100 plus the Exp of every level row up to
    /// it. If rows 1 and 2 have Exp 20 and 30, level 3 with exp 50 costs 120 plus 150, and adding
    /// 50 gives 320. Stardard returns level 3 with 50; HighLevel keeps 224 and returns level 2 with
    /// 104.
    /// </summary>
    void getLevelExp(int level,int exp,out  int _level, out int _exp)
    {
        _level = 1;
        _exp = 0;
        int upNum = 100;
        for (int i = 1; i < level; i++)
        {
            LogicData data = MyInfoData.getLevelData(i);
            upNum += int.Parse(data.Exp);
            _exp += upNum;
        }

        _exp += exp;

        if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.Stardard)
        {
            _exp = _exp * 1;
        }
        else if(GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
        {
            _exp = (int)(_exp * 0.7f);
        }

        upNum = 100;

        // The loop stops at the input level, so the result never exceeds it.
        for (int i = 1; i < level; i++)
        {
            LogicData dataS = MyInfoData.getLevelData(i);
            upNum += int.Parse(dataS.Exp);

            if (_exp >= upNum)
            {
                _level += 1;
                _exp -= upNum;
            }else
            {
                break;
            }
        }
        

    }

    /// <summary>
    /// Waits a frame, destroys every game and input entity, then waits another frame before
    /// loading. Indices 0 and 5 load directly by build index; any other goes through the loading
    /// screen.
    /// </summary>
    IEnumerator waitDestoryEntities(int index)
    {
        yield return null;
        system.ClearReactiveSystems();
        ctx.game.DestroyAllEntities();
        ctx.input.DestroyAllEntities();
        yield  return null;
        if (index == 0 || index == 5)
            SceneManager.LoadSceneAsync(index);
        else
        LoadingScenesCtrl.instance.Show(index);
        
    }
    /// <summary>
    /// Flags tank, character, shell, battle and prop entities with isDestroy so the systems remove
    /// them. Then fires health-UI false and rebuild-tank false followed by true.
    /// </summary>
    void resetFunc()
    {
        foreach (var item in tanksGroup.GetEntities())
        {
            item.isDestroy = true;
        }
        foreach (var item in tanksCharacter.GetEntities())
        {
            item.isDestroy= true;
        }
        foreach (var item in shellGroup.GetEntities())
        {
            item.isDestroy = true;
        }
        foreach (var item in gasCtrlGroup.GetEntities())
        {
            item.isDestroy = true;
        }
        foreach (var item in propCtrlGroup.GetEntities())
        {
            item.isDestroy = true;
        }
        // The tanks' fire inputs go too: each new tank makes its own in TankCtrl.Start.
        foreach (var item in ctx.input.GetGroup(InputMatcher.InputFire).GetEntities())
        {
            item.Destroy();
        }

        GameEvent.evtGameHealthUI.Invoke(false);
        GameEvent.evtGameRebuildTank.Invoke(false);
        GameEvent.evtGameRebuildTank.Invoke(true);
    }
}
