/*
 * Holds the game's global events as static UnityEvent fields, each with its own named subclass for
 * its signature. Any script can invoke or listen to them without a reference to the other side.
 * The fields are static and outlive scenes, so components that add listeners remove them in
 * OnDestroy, as GameCtrl and GameCanvasGroupCtrl do.
 */
using UnityEngine.Events;

public  class GameEvent  {

    public class EventGameOver : UnityEvent<GameOverOperationType>
    { }
    /// <summary>
    /// GameCtrl.GameOver listens here; the operation picks main menu, offline scene, restart or
    /// revive.
    /// </summary>
    public static EventGameOver evtGameOver = new EventGameOver();

    public class EventGameOverUIState : UnityEvent<bool>
    { }
    /// <summary>
    /// Invoked with false when a revive hides the game-over UI.
    /// </summary>
    public static EventGameOverUIState evtShowGameOverUIState = new EventGameOverUIState();
    /// <summary>
    /// 气体用完
    /// </summary>
    public static EventGameOverUIState evtNoHealth = new EventGameOverUIState();
    public class EventGameOverChart : UnityEvent<bool>
    { }
    public static EventGameOverChart evtGameOverChart = new EventGameOverChart();

    /// <summary>
    /// 实验
    /// </summary>
    public class EventGameRebuildTank : UnityEvent<bool>
    { }

    /// <summary>
    /// resetFunc invokes it with false and then true, one right after the other.
    /// </summary>
    public static EventGameRebuildTank evtGameRebuildTank = new EventGameRebuildTank();

    public class EventGameHealthUI : UnityEvent<bool>
    { }

    public static EventGameHealthUI evtGameHealthUI = new EventGameHealthUI();

    /// <summary>
    /// 游戏引导
    /// </summary>
    public class EventGameGuidance : UnityEvent<GuidanceState>
    { }
    /// <summary>
    /// GameCtrl fires Start and CreatDestination; GameCanvasGroupCtrl maps each state to its
    /// tutorial UI step.
    /// </summary>
    public static EventGameGuidance evtGameGuidance = new EventGameGuidance();

    /// <summary>
    /// 游戏开始前3.2.1GO
    /// </summary>
    public class EventTimming : UnityEvent<TimingState>
    { }
    /// <summary>
    /// Start spawns the countdown through GameCtrl.Timming, which init keeps registered once.
    /// </summary>
    public static EventTimming eventTimming = new EventTimming();
    /// <summary>
    /// 升级
    /// </summary>
    public class EventUpSkillShow : UnityEvent<bool>
    { }
    public static EventUpSkillShow evtUpSkillShow = new EventUpSkillShow();

    /// <summary>
    /// 移除广告
    /// </summary>
    public class EventRemoveAd:UnityEvent
    { }
    public static EventRemoveAd eventRemoveAd = new EventRemoveAd();
    public class EventUpgrade:UnityEvent<int>
    { }
    public static EventUpgrade eventUpgrade = new EventUpgrade();
    /// <summary>
    /// 更新领取状态
    /// </summary>
    public class EventUpdateLevelRewardItemState:UnityEvent<int,ItemState>
    { }
    public static EventUpdateLevelRewardItemState eventUpdateLevelRewardItemState = new EventUpdateLevelRewardItemState();
    /// <summary>
    /// 使用金币购买成功
    /// </summary>
    public class EventLocalMoneySuccess:UnityEvent
    { }
    public static EventLocalMoneySuccess eventLocalMoneySuccess = new EventLocalMoneySuccess();

    /// <summary>
    /// 更新buffer
    /// </summary>
    public class EventUpdateBuffer:UnityEvent<BufferType>
    { }
    public static EventUpdateBuffer eventUpdateBuffer = new EventUpdateBuffer();
    /// <summary>
    /// 设置无广告运作中
    /// </summary>
    public class EventNoadOnPlaying:UnityEvent<System.Action>
    { }
    /// <summary>
    /// Listeners receive a callback as the argument.
    /// </summary>
    public static EventNoadOnPlaying eventNoadOnPlaying = new EventNoadOnPlaying();
    /// <summary>
    /// 成功订阅
    /// </summary>
    public class EventSubcribSuccess:UnityEvent<int>
    { }
    public static EventSubcribSuccess eventSubcrib = new EventSubcribSuccess();

    /// <summary>
    /// 坦克升级成功
    /// </summary>
    public class EventTankUpgrade:UnityEvent<int, TankUpgradeState>
    { }
    public static EventTankUpgrade eventTankUpgradeSuccess = new EventTankUpgrade();
    public class TaskUpdateEvent : UnityEvent<int,int>
    { }
    public static TaskUpdateEvent taskUpdateEvent = new TaskUpdateEvent();
    public class OnTaskUnGetEvent : UnityEvent
    { }
    public static OnTaskUnGetEvent onTaskUnGetEvent = new OnTaskUnGetEvent();
}
