/*
 * Runs the end-of-round screen. ShowGameOverUI stores the round's results on one instance,
 * creating it from a resource prefab if there is none, and then goes either to a free-trial tank
 * purchase panel or to setMessage. setMessage fills in the texts and, for top ranks, waits out a
 * celebration prefab before calling initUI, which picks by game mode between a revive offer and
 * the results panel. gameOverShow grants experience and coins or gems, spending one charge of any
 * active multiplier buff. GameOverShowAni then opens the panel, sets up a random video-ad reward
 * and, after a delay, pays a level-up reward queued earlier by the upgrade event. isShowing blocks
 * re-entry until HideGameOverUI clears it.
 */
using System;
using System.Collections;
using UniRx;
using Entitas;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using FlowAndroid;
using System.Collections.Generic;

/// <summary>
/// There is one scene instance, reached through the static instance field; the static entry points
/// and the button handlers all act on it.
/// </summary>
public class GameOverUIController : MonoBehaviour
{
    public float ReviveTime = 10f;
    float reviveTime = 10f;
    public int reviveKillCount = 8;
    public int reviveTask = 100;
    public int reviveLevel = 8;
    public static int propTime = 300;
    /// <summary>
    /// True from ShowGameOverUI until HideGameOverUI.
    /// </summary>
    public bool inGameOver;
    public Text GemCountText;
    public Text CoinCountText;
    public Text killTip;
    public Animation aniRevive;
    public GameOverTip gameOverTip;
    /// <summary>
    /// Loaded in Awake with a default of true, cleared at the end of each gameOverShow, and written
    /// back in OnDestroy under isFirstGameOverKey.
    /// </summary>
    public static bool isFirstGameOver;
    public CanvasGroup freePlayGroup;
    public GameObject demoParticalObj;
    public Button freeBuyBt;
    public Button freeNoBuyBt;
    public Text lastPriceTxt;
    public Text nowPriceTxt;
    public Text realPriceTxt;
    public Text unitPriceTxt;
    public Text coinCountTxt;
    public Text gemCountTxt;
    public Image tankImg;
    public Sprite gemIcon;
    public Sprite coinIcon;
    public Text lastLevelTxt;
    public Text nowLevelTxt;
    public Text firstTxt;
    public Text secondTxt;
    public Image firstIcon;
    public Image secondIcon;
    public GameObject upgradeObj;
    /// <summary>
    /// Set in Awake; ShowGameOverUI and HideGameOverUI dereference it directly, so it must exist
    /// before HideGameOverUI is called.
    /// </summary>
    public static GameOverUIController instance;
    /// <summary>
    /// Set by the upgrade event and consumed once by the Upgrade coroutine, which clears it after
    /// opening the upgrade panel.
    /// </summary>
    private bool isShowUpgrade;
    /// <summary>
    /// Together with levelUpRewardGood and levelRewardCount, holds the last non-auto level reward
    /// found by UpdateIsShowUpgrade until Upgrade passes it to RewardManager.
    /// </summary>
    private bool isGetUpgradeReward;
    private RewardGood levelUpRewardGood;
    private int levelRewardCount;
    /// <summary>
    /// Gem and coin amounts from the last matching level-reward row; ShowUpgrade adds them to the
    /// wallet and shows them.
    /// </summary>
    private int gemCount;
    private int coinCount;
    private string isFirstGameOverKey = "isFirstGameOverGameOverUIController";
    /// <summary>
    /// Compared with AdMgr.reviveCount in initUI; reset to zero in Awake and in GameOverShowAni.
    /// </summary>
    public static int reviveTimes;
    /// <summary>
    /// Level reached by the last upgrade event; ShowTip checks it for 2 and then zeroes it.
    /// </summary>
    private int upgradeLevel;
    /// <summary>
    /// Static, so OnContinueShow, OnFreeNoBuyBtClick and waitinitUI can reuse the last round's
    /// kills; every ShowGameOverUI call overwrites it.
    /// </summary>
    public static int killCount;
    private int level;
    private int task;
    private string killByWho;
    public CanvasGroup canvasGroup;
    /// <summary>
    /// Set by ShowGameOverUI and the public gameOverShow, cleared only by HideGameOverUI.
    /// </summary>
    private bool isShowing;
    public CanvasGroup reviveCanvasGroup;
    /// <summary>
    /// Resets the per-session flags, binds the wallet texts and closes every panel, so nothing is
    /// visible until ShowGameOverUI runs. The upgrade listener added here is removed in OnDestroy.
    /// </summary>
    void Awake()
    {
        instance = this;
        isShowUpgrade = false;
        upgradeLevel = 0;
        isGetUpgradeReward = false;
        // The results group starts fully transparent; gameOverHide below also starts a fade toward
        // zero.
        gameOverCanvasGroup.alpha = 0;
        // 配置读取一次
        isFirstGameOver = TjTools.Instance.LoadES2<bool>(isFirstGameOverKey, true);
        upgradeObj.SetActive(false);
        gameOverTip.gameObject.SetActive(false);
        reviveTimes = 0;
        // From here on, the wallet texts follow the reactive coin and gem values.
        GlobalPersistanceData.Instance.MyCoin.SubscribeToText(CoinCountText);
        GlobalPersistanceData.Instance.MyGem.SubscribeToText(GemCountText);
        // hide also closes the revive group and cuts input on the root group at once, while its
        // alpha fades over one second.
        hide();
        HideFreePLay();
        gameOverHide();
        GameEvent.eventUpgrade.AddListener(UpdateIsShowUpgrade);
    }
    // Use this for initialization
    void Start()
    {
        // Buttons are wired once, in Start, after this object's Awake has run.
        initBtn();
    }
    /// <summary>
    /// Runs on each upgrade event. For every level-reward row, it checks each level from
    /// PlayerInfoSystem.lastLevel + 1 up to and including the new level. A row whose levelId
    /// matches overwrites gemCount and coinCount, so when several levels are crossed, the last
    /// matching row in table order wins. Example: with lastLevel 3 and level 5, levels 4 and 5 are
    /// checked against every row. Rows with isAuto "0" also queue a reward for Upgrade.
    /// </summary>
    void UpdateIsShowUpgrade(int level)
    {
        isShowUpgrade = true;
        FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("k");//升级
        // 升级节点红点显示
        if (level >= AdMgr.lockLevel && !MainMenuUICtrl.isHaveShowLockAni)
        {
            // Set only when the new level reaches AdMgr.lockLevel and the lock animation has not
            // been shown yet.
            MainMenuUICtrl.isShowLockAni = true;
        }
        upgradeLevel = level;
        for (int i = 0; i < MyInfoData.getLevelRewardConfigure().Length; i++)
        {
            for (int j = PlayerInfoSystem.lastLevel + 1; j < level + 1; j++)
            {
                // levelId is compared as text against the plain decimal form of j, such as "4".
                if (j.ToString() == MyInfoData.getLevelRewardConfigure()[i].levelId)
                {
                    gemCount = int.Parse(MyInfoData.getLevelRewardConfigure()[i].rewardGem);
                    coinCount = int.Parse(MyInfoData.getLevelRewardConfigure()[i].rewardCoin);
                    // isAuto "0" marks the item Get and queues its reward; any other value marks
                    // it unGet and queues nothing.
                    if (MyInfoData.getLevelRewardConfigure()[i].isAuto == "0")
                    {
                        isGetUpgradeReward = true;
                        levelUpRewardGood = (RewardGood)int.Parse(MyInfoData.getLevelRewardConfigure()[i].rewardType);
                        levelRewardCount = int.Parse(MyInfoData.getLevelRewardConfigure()[i].rewardValue);
                        GameEvent.eventUpdateLevelRewardItemState.Invoke(j, ItemState.Get);
                    }
                    else
                    {
                        GameEvent.eventUpdateLevelRewardItemState.Invoke(j, ItemState.unGet);
                    }
                    // Leaves the inner loop once a level matches this row, moving on to the next
                    // row.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Makes the root group visible and clickable at once, with no fade.
    /// </summary>
    public void show()
    {
        canvasGroup.alpha = 1;
        canvasGroup.blocksRaycasts = true;
        canvasGroup.interactable = true;
    }
    public void hide()
    {
        reviveHide();
        canvasGroup.DOFade(0, 1);
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }
    /// <summary>
    /// Blocks input on the root group but leaves it visible; used on the way back to the main menu.
    /// </summary>
    void setCanvasGroupInteractable()
    {
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }
    // 显示升级UI
    void ShowUpgrade()
    {
        // Both level texts use the same format string. The amounts saved by UpdateIsShowUpgrade
        // are paid into the wallet here, when the upgrade panel opens, not when the level changes.
        lastLevelTxt.text = string.Format(MainMenuUICtrl.getContentTxt("175"), PlayerInfoSystem.lastLevel.ToString());
        nowLevelTxt.text = string.Format(MainMenuUICtrl.getContentTxt("175"), PlayerInfoSystem.playerLevel.Value.ToString());
        GlobalPersistanceData.AddCoin(coinCount);
        GlobalPersistanceData.AddGem(gemCount);
        firstTxt.text = gemCount.ToString();
        secondTxt.text = coinCount.ToString();
    }

    /// <summary>
    /// 对外公布接口
    /// </summary>
    public static void ShowGameOverUI(int _killCount, int level, int task, int goldCount, string killByWho, int rank)
    {
        // A screen made here sets instance in its Awake.
        if (instance == null)
        {
            // Instantiate runs the new object's Awake, which also closes every panel, so the fresh
            // screen starts hidden.
            GameObject.Instantiate(Resources.Load<GameObject>("GameOverUI"));
        }
        // level, task and killByWho are not passed along here; OnContinueShow, OnFreeNoBuyBtClick
        // and setNameText read them later from these fields.
        instance.inGameOver = true;
        instance.goldCount = goldCount;
        killCount = _killCount;
        instance.level = level;
        instance.task = task;
        instance.killByWho = killByWho;
        // isShowing stops a second call from re-running the whole end-of-round flow until
        // HideGameOverUI clears it. The fields above are still overwritten on every call.
        if (instance.isShowing)
        {
            return;
        }
        instance.isShowing = true;

        instance.show();
        // Goes to setMessage unless a free-trial round is active and finished. In that case the
        // purchase panel opens first, and setMessage runs only through OnFreeNoBuyBtClick, after
        // declining or after the purchase reward popup closes.
        if (!Singleton<TankFreeManager>.Instance.isFreePlay || !Singleton<TankFreeManager>.Instance.IsFreePlayFinish())
        {
            instance.setMessage(_killCount, level, task, goldCount, killByWho, rank);
        }
        else
        {
            instance.ShowFreePlay();
        }
        // Hides the crown on the ChartCtrl found in the scene; HideGameOverUI turns it back on.
        FindObjectOfType<ChartCtrl>().SetIsShowCrown(false);
    }

    /// <summary>
    /// 对外公布接口
    /// </summary>
    public static void HideGameOverUI()
    {
        // A second hide does nothing, because isShowing is already false.
        if (!instance.isShowing)
        {
            return;
        }
        instance.inGameOver = false;
        instance.isShowing = false;
        instance.hide();
        instance.gameOverHide();
        FindObjectOfType<ChartCtrl>().SetIsShowCrown(true);
    }
    /// <summary>
    /// Clears isFreePlay at once, so the next ShowGameOverUI goes straight to setMessage.
    /// </summary>
    private void ShowFreePlay()
    {
        Singleton<TankFreeManager>.Instance.isFreePlay = false;
        StartCoroutine(_ShowFreePlay());
    }
    /// <summary>
    /// After one second, opens the purchase panel for the current demo tank. startTiming is
    /// recorded only on the first showing, as tracked by isShowStart. The buy listener is reset
    /// each time so repeated showings do not stack purchase requests.
    /// </summary>
    IEnumerator _ShowFreePlay()
    {
        yield return new WaitForSeconds(1);
        if (!Singleton<TankFreeManager>.Instance.isShowStart)
        {
            Singleton<TankFreeManager>.Instance.startTiming = DateTime.Now;
            Singleton<TankFreeManager>.Instance.isShowStart = true;
        }
        freePlayGroup.alpha = 1;
        freePlayGroup.interactable = true;
        freePlayGroup.blocksRaycasts = true;
        demoParticalObj.SetActive(true);
        gemCountTxt.text = Singleton<TankFreeManager>.Instance.GetCurrentDemoInfo().rewardGemCount.ToString();
        coinCountTxt.text = Singleton<TankFreeManager>.Instance.GetCurrentDemoInfo().rewardCoinCount.ToString();
        // RemoveAllListeners removes only listeners added in code; persistent ones set in the
        // inspector stay.
        freeBuyBt.onClick.RemoveAllListeners();
        Singleton<TankFreeManager>.Instance.MarkCurrentFreeTank();
        freeBuyBt.onClick.AddListener(() =>
        {
            IAP_Ad.RequestBuy(Singleton<TankFreeManager>.Instance.GetCurrentDemoGoodId());
        });
        // Assigning null first leaves exactly one success handler, the one added below.
        TankFreeManager.tanFreeBuySuccessEvent = null;
        // Captured now, so the unlock reward names this tank even if demoTankId changes before the
        // purchase completes.
        int tankId = Singleton<TankFreeManager>.Instance.demoTankId;
        TankFreeManager.tanFreeBuySuccessEvent += () =>
        {
            // When the unlock popup closes, the screen returns to the results flow, resets the
            // trial flags and then pays the demo's coin and gem bonus.
            MonoSingleton<RewardManager>.Instance.ShowReward(RewardType.UnLock, RewardGood.tankSkin, tankId, () =>
            {
                OnFreeNoBuyBtClick();
                Singleton<TankFreeManager>.Instance.isShowStart = false;
                Singleton<TankFreeManager>.Instance.isFreePlay = false;
                GlobalPersistanceData.AddCoin(Singleton<TankFreeManager>.Instance.GetCurrentDemoInfo().rewardCoinCount);
                GlobalPersistanceData.AddGem(Singleton<TankFreeManager>.Instance.GetCurrentDemoInfo().rewardGemCount);
            });
            Singleton<TankFreeManager>.Instance.SetIsShowMain(false);
        };
        tankImg.sprite = SimpleLoader.LoadTankIcon(Singleton<TankFreeManager>.Instance.demoTankId.ToString());
        UPdateLocalMoney();
    }
    /// <summary>
    /// Splits the store's price label on spaces: the first part becomes the currency unit, the
    /// second the price, and lastPriceTxt shows twice that. Example: "USD 1.99" gives "USD", "1.99"
    /// and "3.98". The label needs at least two parts, and float.Parse follows the current
    /// culture's decimal separator.
    /// </summary>
    private void UPdateLocalMoney()
    {
        var tempPrices = Singleton<TankFreeManager>.Instance.GetCurrentPriceTxt().text.Split(' ');
        unitPriceTxt.text = tempPrices[0];
        nowPriceTxt.text = tempPrices[1];
        Debug.Log(" tempPrices[0]:" + tempPrices[0] + " tempPrices[1]:" + tempPrices[1]);
        lastPriceTxt.text = (float.Parse(tempPrices[1]) * 2).ToString();
    }
    private void HideFreePLay()
    {
        freePlayGroup.alpha = 0;
        freePlayGroup.interactable = false;
        freePlayGroup.blocksRaycasts = false;
        demoParticalObj.SetActive(false);
    }
    /// <summary>
    /// Closes the purchase panel and continues with setMessage, using the values stored by
    /// ShowGameOverUI and the rank last recorded by setMessage.
    /// </summary>
    private void OnFreeNoBuyBtClick()
    {
        HideFreePLay();
        setMessage(killCount, level, task, goldCount, killByWho, _rank);
    }
    /// <summary>
    /// Marks the trial-tank entry in the reward list. The switch in SetRewardShow uses it as a case
    /// label, which requires a constant.
    /// </summary>
    const string demoPlayPath = "demoPlayPath";
    /// <summary>
    /// Tank id, as text, chosen by the last SetRewardShow for the trial-tank icon.
    /// </summary>
    string _demoPlayPath = string.Empty;
    /// <summary>
    /// Candidate tank ids for the trial reward; SetRewardShow keeps only those still free.
    /// </summary>
    int[] demoId = new int[] { 4001, 4002, 4003, 4004, 4005, 4006, 4007, 5001, 5002, 5003, 5004, 5005,
                                5006, 5007, 6001,6002,6003,6004,6005,6006,6007};
    public static string hurtMenName = string.Empty;
    /// <summary>
    /// Opens the revive offer. It hides the results panel, re-enables the revive buttons, shows the
    /// kill count, fades the revive group in over half a second and makes the back key act like
    /// continue. A death banner fades in over 1.5 seconds; when it finishes, the banner is cleared
    /// and the large revive button and its animation appear.
    /// </summary>
    private void reviveShow()
    {
        //为了布局
        transform.Find("revive/tip").GetComponent<Text>().color = new Color(1, 1, 1, 0);
        Singleton<GameAnalysticCtrl>.Instance.GA_ReviveShow();
        gameOverHide();
        bigRevive.SetActive(false);
        deadShowCanvaGroup.alpha = 0;
        reviveUIBtn.interactable = true;
        reviveUIBtnCircle.interactable = true;
        contineBtn.interactable = true;
        reviveKillText.text = killCount.ToString();
        reviveCanvasGroup.DOFade(1, 0.5f);
        reviveCanvasGroup.interactable = true;
        reviveCanvasGroup.blocksRaycasts = true;
        // The back key on this group runs OnContinueShow, the same as the continue button.
        AndroidBack.instance.PushBackStack(reviveCanvasGroup, OnContinueShow);
        Tween tween = deadShowCanvaGroup.DOFade(1, 1.5f);
        tween.OnComplete(() =>
        {
            bigRevive.SetActive(true);
            deadShowCanvaGroup.alpha = 0;
            // 死亡界面动画
            UITweenTool.Instance.playAnimation(instance.aniRevive, "Revive");
        });
    }
    private void reviveHide()
    {
        reviveCanvasGroup.alpha = 0;
        reviveCanvasGroup.interactable = false;
        reviveCanvasGroup.blocksRaycasts = false;
    }

    /// <summary>
    /// Moves the replay button to a fixed anchored position; SetReplayLeft differs only in x.
    /// </summary>
    public void SetReplayMiddle()
    {
        replayBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(506, -178, 0);
    }

    public void SetReplayLeft()
    {
        replayBtn.GetComponent<RectTransform>().anchoredPosition = new Vector3(230, -178, 0);
    }
    public Image Heart;
    public Image reviveTimeSprite;
    public Button reviveUIBtnCircle;
    public Button reviveUIBtn;
    public Button contineBtn;
    public GameObject bigRevive;
    public CanvasGroup deadShowCanvaGroup;
    public Text reviveKillText;
    public Text reviveTxt;
    public Sprite gemsp;
    public Sprite coinsp;
    public Image coinImg;
    public TextView coinTexView;
    public Image doubleImage;
    public CanvasGroup gameOverCanvasGroup;
    public GameObject rankGo;
    public GameObject box_startPartical;
    public Button replayBtn;
    public Button reviveBtn;
    public Button doubleBtn;
    public Button backtoMainUIBtn;
    public Button shareBtn;
    public Button upgradeBtn;
    public Text rankText;
    public Text rankNameText;
    public Text killCountText;
    public Text killNameText;
    public Text goldCountText;
    public Text goldNameCountText;
    public Text expTxt;
    public Text replayNameText;
    public Text reviveNameText;
    public Text expNameTxt;
    public Text rewardsNameText;
    public Text tiptxt;
    public Text rewardsCountText;
    public CanvasGroup midGameoverPanel;
    public Text tipTxt;
    public ParticleSystem gemPartical;
    public GemPartical getGemAni;
    public Animator gameOverAni;
    public CanvasGroup rewardAdGroup;
    public CanvasGroup nativeadGroup;
    public Button rewardNativeBt;

    /// <summary>
    /// Loops the heart between its current scale and 1.4, every 0.7 seconds in each direction,
    /// until stopped. DOKill(false) stops the tween without completing it, so the scale stays
    /// wherever it was.
    /// </summary>
    private void HeartAnimPlay(bool isPlay)
    {
        if (isPlay)
        {
            Heart.rectTransform.DOScale(1.4f, 0.7f).SetLoops(-1, LoopType.Yoyo);
        }
        else
        {
            Heart.rectTransform.DOKill(false);
        }
    }
    public int gameOverKillCount;
    public int gameOverTask;
    public int gameOverLevel;
    public Image rewardImg;
    public Button rewardBt;
    public Text rewardTxt;
    public Text rewardBtTxt;
    /// <summary>
    /// Marks the screen as showing and reruns the results flow with the stored kills, level and
    /// task.
    /// </summary>
    public void gameOverShow()
    {
        isShowing = true;
        gameOverShow(killCount, level, task);
    }
    /// <summary>
    /// Builds and opens the results panel. It records a play, flags a first-ever death by a saved
    /// key, logs the mode and grants experience and the currency reward. For Endless it decides
    /// whether revive is offered. It then enables input and makes the back key return home.
    /// Experience and currency are granted again on every run.
    /// </summary>
    private void gameOverShow(int killCount, int level, int task)
    {
        Singleton<TaskMgr>.Instance.SetPlayTimes(1);
        // The key is saved on the first call, so IsFirstDiedNewuser is true only on the call that
        // first saves it.
        if (ES2.Exists(IAP_Ad.IsFirstDiedNewuserKey))
        {
            IAP_Ad.IsFirstDiedNewuser = false;
        }
        else
        {
            IAP_Ad.IsFirstDiedNewuser = true;
            ES2.Save(true, IAP_Ad.IsFirstDiedNewuserKey);
        }
        if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.Endless)
        {
            AnalyzeLogic.LogEvent("SettlementScreen", "click", "Settlement_EndLess_time");
        }
        else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
        {
            AnalyzeLogic.LogEvent("SettlementScreen", "click", "Settlement_Time_time");
        }
        else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
        {
            AnalyzeLogic.LogEvent("SettlementScreen", "click", "Settlement_Battle_time");
        }

        GiftPackageCtrl.playCount++;
        Singleton<GameAnalysticCtrl>.Instance.interId = 0;
        replayBtn.interactable = true;
        reviveBtn.interactable = true;
        doubleBtn.interactable = true;
        shareBtn.interactable = true;
        backtoMainUIBtn.interactable = true;

        // Reads _killCount and _rank from setMessage, not this method's parameters, and spends one
        // exp buffer charge.
        instance.UpdateExp(_killCount, _rank);

        // Returns gems in HighLevel and coins otherwise, already multiplied; it also fills in the
        // amount text.
        int bufferCount = SetReward();

        if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
        {
            GlobalPersistanceData.AddGem(bufferCount);
        }
        else
        {
            GlobalPersistanceData.AddCoin(bufferCount);
        }

        // 分情况显示界面
        if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.Endless)
        {
            // The revive button needs canRevice plus any one of AdMgr's kill, level or task
            // thresholds. Example: with a kill threshold of 8, a round with 9 kills shows it even
            // at level 1. Every branch below still opens the panel with GameOverShowAni.
            if (GameCtrl.instance.canRevice)
            {
                MyLog.DebugLog(string.Format("结算界面： killCount:{0}  {1},level:{2}  {3},task:{4} {5},canRevice:{6},Value:{7}",
                    killCount, AdMgr.settlementrevivekill, level, AdMgr.settlementrevivelevel, task, AdMgr.settlementrevivetask, GameCtrl.instance.canRevice, IAP_Ad.IsVideoADPlayable.Value), MyLog.LogColor.blue);
                if (killCount >= AdMgr.settlementrevivekill || level >= AdMgr.settlementrevivelevel || task >= AdMgr.settlementrevivetask)
                {
                    if (GameCtrl.instance.canRevice)
                    {
                        reviveBtn.gameObject.SetActive(true);
                        GameOverShowAni(1);
                    }
                }
                else
                {
                    reviveBtn.gameObject.SetActive(false);
                    GameOverShowAni(1);
                }

            }
            else
            {
                reviveBtn.gameObject.SetActive(false);
                GameOverShowAni(1);
            }
            // Endless shows its interstitial here; HighLevel and MidLevel show theirs in initUI
            // before reaching this method.
            IAP_Ad.ShowInterAd();
        }
        else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
        {
            // Stops AI attack and movement while the HighLevel results are up; RePlayGame turns
            // both back on.
            TestCtrl.instance.ai攻击 = false;
            TestCtrl.instance.ai移动 = false;
            reviveBtn.gameObject.SetActive(false);
            GameOverShowAni(1);
        }
        else
        {
            reviveBtn.gameObject.SetActive(false);
            GameOverShowAni(1);
        }
        // The box particle is hidden when no video ad is ready.
        if (!IAP_Ad.IsVideoADPlayable.Value)
        {
            box_startPartical.SetActive(false);
        }
        gameOverCanvasGroup.interactable = true;
        gameOverCanvasGroup.blocksRaycasts = true;
        // The back key on the results panel goes to the main menu.
        AndroidBack.instance.PushBackStack(gameOverCanvasGroup, OnBackToMainUi);
        isFirstGameOver = false;
    }
    /// <summary>
    /// Wires every button. The handlers read fields when clicked, so they act on the current
    /// round's values.
    /// </summary>
    void initBtn()
    {
        reviveUIBtnCircle.onClick.AddListener(() =>
       {
           Singleton<GameAnalysticCtrl>.Instance.videoId = 0;
           GlobalPersistanceData.Instance.reviveVideo = ReviveType.clickNotDone;
           if (GlobalPersistanceData.Instance.reviveVideo == ReviveType.normal)
           {
               GameCanvasGroupCtrl.instance.Show();
           }
           if (GlobalPersistanceData.Instance.reviveVideo == ReviveType.clickNotDone)
           {
               // When the revive video completes, the button is disabled, canRevice is cleared so
               // this round cannot offer revive again, and the screen closes.
               IAP_Ad.ShowAD(new IAP_Ad.AdCallbackRevive(ReviveType.clickNotDone), () =>
               {
                   reviveUIBtnCircle.interactable = false;
                   GameCtrl.instance.canRevice = false;
                   HideGameOverUI();
               });

           }

       });
        // Same revive flow as the circle button above, for the second revive button.
        reviveUIBtn.onClick.AddListener(() =>
        {
            Singleton<GameAnalysticCtrl>.Instance.videoId = 0;
            GlobalPersistanceData.Instance.reviveVideo = ReviveType.clickNotDone;
            if (GlobalPersistanceData.Instance.reviveVideo == ReviveType.normal)
            {
                GameCanvasGroupCtrl.instance.Show();
            }
            if (GlobalPersistanceData.Instance.reviveVideo == ReviveType.clickNotDone)
            {
                IAP_Ad.ShowAD(new IAP_Ad.AdCallbackRevive(ReviveType.clickNotDone), () =>
                {
                    reviveUIBtn.interactable = false;
                    GameCtrl.instance.canRevice = false;
                    HideGameOverUI();
                });

            }

        });
        contineBtn.onClick.AddListener(OnContinueShow);
        replayBtn.onClick.AddListener(RePlayGame);
        backtoMainUIBtn.onClick.AddListener(OnBackToMainUi);
        // Returns home and flags the main menu to open the upgrade page.
        upgradeBtn.onClick.AddListener(() =>
        {
            OnBackToMainUi();
            MainMenuUICtrl.isShowUpgradePage = true;
        });
        // The share button is hidden and disabled before the share dialog opens.
        shareBtn.onClick.AddListener(() =>
        {
            Singleton<GameAnalysticCtrl>.Instance.GA_ShareSettlement(100);
            shareBtn.gameObject.SetActive(false);
            shareBtn.interactable = false;
            GA_Ctrl.ShareCount(true);
            ShareBtnClick();
        });
        // Video slot 4 pays 25 gems times the active gem multiplier. The buffer is read but not
        // spent here, unlike in SetReward. Example: with a multiplier of 2 the reward is 50 gems.
        rewardNativeBt.onClick.AddListener(() =>
        {
            Singleton<GameAnalysticCtrl>.Instance.videoId = 4;
            if (IAP_Ad.GetIsVideoADPlayable(4))
            {
                int times = 1;
                // A five-times buffer takes precedence over a double buffer when both have
                // charges.
                if (Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Value.ContainsKey(PlayerBufferCtrl.fivetimes) && Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Value[PlayerBufferCtrl.fivetimes] > 0)
                {
                    times = PlayerBufferCtrl.fivetimes;
                }
                else if (Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Value.ContainsKey(PlayerBufferCtrl.doubleTimes) && Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Value[PlayerBufferCtrl.doubleTimes] > 0)
                {
                    times = PlayerBufferCtrl.doubleTimes;
                }
                IAP_Ad.ShowAD(new IAP_Ad.AdCallbackGem(0, "Dam_Freevideowatch", () =>
                {
                    MonoSingleton<RewardManager>.Instance.ShowReward(RewardType.WatchAd, RewardGood.gem, 25 * times, () =>
                    {
                        rewardNativeBt.gameObject.SetActive(false);
                    });
                }));
            }
        });
        freeNoBuyBt.onClick.AddListener(OnFreeNoBuyBtClick);
    }

    /// <summary>
    /// Disables the home button and input on the root group, switches the music and raises the
    /// gotoMainUI event; this method does not call HideGameOverUI.
    /// </summary>
    void OnBackToMainUi()
    {
        Singleton<GameAnalysticCtrl>.Instance.GA_HomeBtn();
        backtoMainUIBtn.interactable = false;
        setCanvasGroupInteractable();
        MusicCtrl.PlaylistPlay("mainmenu");
        FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("m");//主菜单
        GameEvent.evtGameOver.Invoke(GameOverOperationType.gotoMainUI);
    }
    /// <summary>
    /// Handles declining revive: it logs the choice, disables continue until reviveShow re-enables
    /// it, closes the revive group and shows the results with the stored values.
    /// </summary>
    void OnContinueShow()
    {
        Singleton<GameAnalysticCtrl>.Instance.GA_NoReviveWatchVedio(killCount);

        contineBtn.interactable = false;
        // 关闭复活界面
        reviveHide();
        gameOverShow(killCount, level, task);
    }
    /// <summary>
    /// Shows twice the raw gold from ShowGameOverUI, with no buffer applied.
    /// </summary>
    public void doubleText()
    {
        goldCountText.text = (goldCount * 2).ToString();
    }

    /// <summary>
    /// Raises the restart event, closes the screen, shows the game canvas and turns AI back on.
    /// replayBtn is disabled and re-enabled within this same call.
    /// </summary>
    void RePlayGame()
    {
        Singleton<GameAnalysticCtrl>.Instance.GA_RestartBtn();
        replayBtn.interactable = false;
        TestCtrl.instance.ai攻击 = true;
        TestCtrl.instance.ai移动 = true;
        GameEvent.evtGameOver.Invoke(GameOverOperationType.restart);
        HideGameOverUI();
        GameCanvasGroupCtrl.instance.Show();
        replayBtn.interactable = true;
        // Materials are reset only when a battle controller exists.
        if (BattleMonoCtrl.instance != null)
        {
            BattleMonoCtrl.instance.resetMat();
        }
        // Switches off the double button's canvas components rather than deactivating its object.
        SetGemShow(doubleBtn.gameObject, false);
        box_startPartical.SetActive(false);
        Singleton<GameAnalysticCtrl>.Instance.AddPlayTimes();
        Singleton<GameAnalysticCtrl>.Instance.UpdateStartGameTime();

        FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("l");//重玩
    }
    /// <summary>
    /// Chooses what follows setMessage by mode. In Endless, when any Bigrevive threshold is met,
    /// revive is offered while reviveTimes is below AdMgr.reviveCount and a slot-0 video is ready;
    /// otherwise the results show directly. HighLevel shows an interstitial and a timeOver overlay
    /// that fades in over one second, then the results. MidLevel shows an interstitial, then the
    /// results. Any other mode does nothing here.
    /// </summary>
    void initUI(int killCount, int level = 1, int task = 0)
    {
        if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.Endless)
        {
            MyLog.DebugLog(string.Format("killCount:{0}  {1},level:{2}  {3},task:{4} {5},canRevice:{6},Value:{7},reviveTimes{8}  {9}",
                killCount, AdMgr.Bigrevivekill, level, AdMgr.Bigrevivelevel, task, AdMgr.Bigrevivetask, GameCtrl.instance.canRevice, IAP_Ad.IsVideoADPlayable.Value, reviveTimes, AdMgr.reviveCount), MyLog.LogColor.blue);
            if (killCount >= AdMgr.Bigrevivekill || level >= AdMgr.Bigrevivelevel || task >= AdMgr.Bigrevivetask)
            {
                if (reviveTimes < AdMgr.reviveCount && IAP_Ad.GetIsVideoADPlayable(0))
                {
                    MyLog.DebugLog("显示复活", MyLog.LogColor.blue);
                    reviveShow();
                    HeartAnimPlay(true);
                }
                else
                {
                    MyLog.DebugLog("不显示复活", MyLog.LogColor.blue);
                    reviveHide();
                    HeartAnimPlay(false);
                    // gameOverShow shows the Endless interstitial; a second call here, after it
                    // cleared isFirstGameOver, showed one on the first game over too.
                    gameOverShow(killCount, level, task);
                }
            }
            else
            {
                MyLog.DebugLog("不显示复活", MyLog.LogColor.blue);
                reviveHide();
                HeartAnimPlay(false);
                gameOverShow(killCount, level, task);
            }
        }
        else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
        {
            Singleton<GameAnalysticCtrl>.Instance.interId = 1;
            IAP_Ad.ShowInterAd();
            reviveHide();
            // The overlay starts transparent and is destroyed in the same callback that shows the
            // results.
            GameObject timeOver = GameObject.Instantiate(Resources.Load<GameObject>("timeOver"));
            CanvasGroup cs = timeOver.GetComponent<CanvasGroup>();
            cs.alpha = 0;
            Tween tween = cs.DOFade(1, 1f);
            tween.OnComplete(() => {
                gameOverShow(killCount, level, task);
                Destroy(timeOver);
            });
            // The rank row is turned on here for HighLevel and MidLevel.
            rankGo.SetActive(true);
        }
        else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel)
        {
            IAP_Ad.ShowInterAd();
            reviveHide();
            gameOverShow(killCount, level, task);
            rankGo.SetActive(true);
        }
    }
    /// <summary>
    /// Fills in the rank and kill texts and stores kills, rank and gold in the underscore fields
    /// that UpdateExp and SetReward read. A MidLevel win or a HighLevel rank of 3 or better spawns
    /// the celebration prefab and waits its holdOnTime before initUI; every other case goes
    /// straight to initUI.
    /// </summary>
    public void setMessage(int killCount, int level, int task, int goldCount, string killByWho, int rank)
    {
        MyLog.DebugLog("jinbishuliang:  " + goldCount, MyLog.LogColor.yellow);
        AdMgr.Instance.interCout++;

        MyLog.DebugLog("paihang:" + rank, MyLog.LogColor.blue);
        killCountText.text = killCount.ToString();
        rankText.text = rank.ToString();
        // After the rank and kill texts, which the tip in setNameText is built from.
        setNameText();
        _killCount = killCount;
        _rank = rank;
        _goldCount = goldCount;
        // MidLevel celebrates rank 1 only, while HighLevel passes the actual rank to the prefab.
        if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel && rank == 1)
        {
            //获胜UI

            GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("BattleNo1"));
            BattleFPXCtrl ctrl = go.GetComponent<BattleFPXCtrl>();
            ctrl.init(1);
            float holdTime = go.GetComponent<BattleFPXCtrl>().holdOnTime;
            // Started by name, so the string must match the coroutine. waitinitUI passes level 1
            // and task 0, which only the Endless branch of initUI would read.
            StartCoroutine("waitinitUI", holdTime);
        }
        else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel && rank <= 3)
        {
            FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("h");//timelimit 冠军

            GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("BattleNo1"));
            BattleFPXCtrl ctrl = go.GetComponent<BattleFPXCtrl>();
            ctrl.init(rank);
            float holdTime = go.GetComponent<BattleFPXCtrl>().holdOnTime;
            StartCoroutine("waitinitUI", holdTime);
        }
        else
        {
            FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("e");//endless 结算

            //结算UI
            initUI(killCount, level, task);

        }
    }
    IEnumerator waitinitUI(float time)
    {
        yield return new WaitForSeconds(time);
        initUI(killCount, 1, 0);
    }
    /// <summary>
    /// Loads the labels by content id. The kill tip replaces its XXX placeholder with killByWho in
    /// red, padded with spaces. tiptxt comes from rank and kills parsed back out of the texts, so
    /// those must hold plain integers. Every Text under Mid/gameover and revive/deadShow/Image gets
    /// one shared string.
    /// </summary>
    void setNameText()
    {
        expNameTxt.text = MainMenuUICtrl.getContentTxt("179");
        rankNameText.text = MainMenuUICtrl.getContentTxt("116");
        killNameText.text = MainMenuUICtrl.getContentTxt("117");
        goldNameCountText.text = MainMenuUICtrl.getContentTxt("51");
        replayNameText.text = MainMenuUICtrl.getContentTxt("65");
        reviveNameText.text = MainMenuUICtrl.getContentTxt("62");
        rewardsNameText.text = MainMenuUICtrl.getContentTxt("118");
        rewardsCountText.text = MainMenuUICtrl.getContentTxt("119");
        killTip.text = MainMenuUICtrl.getContentTxt("61").Replace("XXX", string.Format("<color=#FF0000FF>{0}{1}{2}</color>", " ", killByWho, " "));
        reviveTxt.text = MainMenuUICtrl.getContentTxt("62");
        MyLog.DebugLog(rankText.text + "   " + killCountText.text, MyLog.LogColor.blue);
        tiptxt.text = GetTip.GetOGameOverTip(int.Parse(rankText.text), int.Parse(killCountText.text));
        foreach (Text item in transform.Find("Mid/gameover").GetComponentsInChildren<Text>())
        {
            item.text = MainMenuUICtrl.getContentTxt("123");
        }
        foreach (Text item in transform.Find("revive/deadShow/Image").GetComponentsInChildren<Text>())
        {
            item.text = MainMenuUICtrl.getContentTxt("124");
        }
    }
    /// <summary>
    /// The player's ranking is appended to this prefix to build the shared link.
    /// </summary>
    string url = "http://share.example?rank=";
    /// <summary>
    /// Opens the share dialog, using the ranking link as both the content and the image URI;
    /// ShareRes receives the result.
    /// </summary>
    void ShareBtnClick()//分享
    {
        Facebook.Unity.FB.ShareLink(
        new Uri(url+ChartCtrl.MyRanking), "Tankr.io", string.Empty,
         new Uri(url + ChartCtrl.MyRanking), ShareRes);
    }
    void ShareRes(Facebook.Unity.IShareResult result)
    {
        // The gem award is paid once only. The flag is cleared after the first share that is not
        // cancelled and did not fail.
        if (!result.Cancelled && string.IsNullOrEmpty(result.Error) && MyAchievementData.Instance.ShareAward.Value)
        {
            GlobalPersistanceData.AddGem(20);
            MyAchievementData.SetShareAward(false);
        }
    }
    /// <summary>
    /// Sets the animator flags to stop, cuts input on the results group at once while its alpha
    /// fades over one second, and hides the glow particle.
    /// </summary>
    void gameOverHide()
    {
        gameOverAni.SetBool("isStop", true);
        gameOverAni.SetBool("isStart", false);
        gameOverCanvasGroup.DOFade(0, 1);
        gameOverCanvasGroup.interactable = false;
        gameOverCanvasGroup.blocksRaycasts = false;
        guangPtclObj.SetActive(false);
        UITweenTool.Instance.UpdateShadow();
    }
    /// <summary>
    /// Values stored by the last setMessage; UpdateExp and SetReward read these rather than the
    /// static killCount.
    /// </summary>
    int _killCount;
    int _rank;
    int _goldCount;
    Tween tween;
    bool doubleBtnShow;
    /// <summary>
    /// Opens the results panel. It logs a time event chosen by mode and by whether the player
    /// revived, resets reviveTimes, makes both groups visible and clickable and starts the
    /// animator. It then sets up the ad row and the random reward, updates AdMgr's game count,
    /// schedules the level-2 tip and starts the Upgrade coroutine.
    /// </summary>
    void GameOverShowAni(int index)
    {

        if (!Singleton<GameAnalysticCtrl>.Instance.isRevive)
        {
            if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.Endless)
            {
                Singleton<GameAnalysticCtrl>.Instance.GA_EndlseeTime(killCount);
            }
            else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
            {
                Singleton<GameAnalysticCtrl>.Instance.GA_TimeLimitTime(killCount);
            }
        }
        else
        {
            if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.Endless)
            {
                Singleton<GameAnalysticCtrl>.Instance.GA_EndlessTimeRevive(killCount);
            }
            else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
            {
                Singleton<GameAnalysticCtrl>.Instance.GA_TimelimitTimeRevive(killCount);
            }
        }
        Singleton<GameAnalysticCtrl>.Instance.GA_SettlementScreen(GlobalPersistanceData.CurrentGameMode.ToString());
        // reviveTimes restarts from zero each time the results show, so the revive limit in initUI
        // counts from here.
        reviveTimes = 0;
        canvasGroup.alpha = 1;
        gameOverCanvasGroup.alpha = 1;
        gameOverCanvasGroup.interactable = true;
        gameOverCanvasGroup.blocksRaycasts = true;
        gameOverAni.SetBool("isStart", true);
        gameOverAni.SetBool("isStop", false);
        ShowNativeAd();
        SetRewardShow();
        AdMgr.Instance.setGameCount();
        //获取升级奖励
        ShowTip();
        StartCoroutine(Upgrade());
    }

    /// <summary>
    /// Only an upgrade that reached exactly level 2 schedules the tip; upgradeLevel is zeroed
    /// either way, so each such upgrade shows it once.
    /// </summary>
    void ShowTip()
    {
        if (upgradeLevel == 2)
        {
            StartCoroutine(ShowTip2());
        }
        upgradeLevel = 0;
    }

    /// <summary>
    /// Waits six seconds, then shows the second tip and hides the glow particle.
    /// </summary>
    IEnumerator ShowTip2()
    {
        yield return new WaitForSeconds(6f);
        gameOverTip.gameObject.SetActive(true);
        gameOverTip.Show2();
        guangPtclObj.SetActive(false);
    }

    IEnumerator ShowTip3()
    {
        yield return new WaitForSeconds(6f);
        gameOverTip.gameObject.SetActive(true);
        gameOverTip.Show3();
        guangPtclObj.SetActive(false);
    }

    /// <summary>
    /// When a level-up is pending, clicks on the root group are blocked for 3.5 seconds, then the
    /// upgrade panel opens and pays out. Either way, two more seconds later the panel is closed and
    /// any queued non-auto reward goes to RewardManager.
    /// </summary>
    IEnumerator Upgrade()
    {
        if (isShowUpgrade)
        {
            canvasGroup.blocksRaycasts = false;
            yield return new WaitForSeconds(3.5f);
            //如果升级并且获取升级奖励是宝箱的话，需要等动画播完再显示，宝箱动画2.5s
            canvasGroup.blocksRaycasts = true;
            upgradeObj.SetActive(true);
            ShowUpgrade();
            isShowUpgrade = false;
        }
        yield return new WaitForSeconds(2f);
        upgradeObj.SetActive(false);
        if (isGetUpgradeReward)
        {
            MonoSingleton<RewardManager>.Instance.ShowReward(RewardType.LevelUp, levelUpRewardGood, levelRewardCount);
            isGetUpgradeReward = false;
        }
    }
    public GameObject guangPtclObj;
    public GameObject hasRewardObj;
    public CanvasGroup noadTipCanvasGroup;
    /// <summary>
    /// Rolls one video-ad reward for the results panel. Endless and HighLevel each have four
    /// entries at indexes 0 to 3, with index 3 always the trial tank; the other modes hide the
    /// button.
    /// </summary>
    void SetRewardShow()
    {
        noadTipCanvasGroup.alpha = 0;
        hasRewardObj.SetActive(false);
        string[] rewardImgsPath = new string[] { };
        if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.Endless)
        {
            rewardImgsPath = new string[] { "UI/shop/coinCard5", "UI/shop/expCard5", "gameover/gift", demoPlayPath };
        }
        else if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
        {
            rewardImgsPath = new string[] { "UI/shop/gemCard5", "UI/shop/expCard5", "gameover/gift", demoPlayPath };
        }
        // Other modes have no video reward; the roll below would index the empty list.
        if (rewardImgsPath.Length == 0)
        {
            rewardBt.gameObject.SetActive(false);
            return;
        }
        // 随机一个试玩坦克
        string tempPath = "5003";
        // With no candidate still free, the fallback id above is used for the trial tank.
        List<int> tempList = new List<int>();
        foreach (var item in demoId)
        {
            //解锁的就不显示了
            if (GlobalPersistanceData.getTankFree(item).free.Value == 1 && Singleton<TankFreeManager>.Instance.isFreeTank(item))
            {
                tempList.Add(item);
            }
        }
        if (tempList.Count > 0)
        {
            // The int overload of Random.Range excludes its upper bound, so the result is always a
            // valid list index.
            int tankId = tempList[UnityEngine.Random.Range(0, tempList.Count)];
            tempPath = tankId.ToString();
        }
        // _demoPlayPath feeds the icon below, while the trial handler captures tempPath itself.
        _demoPlayPath = tempPath;
        {
            int i = 0;
            guangPtclObj.SetActive(true);
            // A roll of 0 to 99 maps below 40 to index 3 (40%), 40 to 69 to index 2 (30%), 70 to
            // 87 to index 1 (18%) and 88 to 99 to index 0 (12%). Example: 75 gives index 1, the
            // exp card.
            i = UnityEngine.Random.Range(0, 100);
            if (i < 40)
            {
                i = 3;
            }
            else if (i < 70)
            {
                i = 2;
            }
            else if (i < 87.5f)
            {
                i = 1;
            }
            else
            {
                i = 0;
            }
            // Card entries load their sprite from Resources by path; the trial tank loads its icon
            // by id.
            if (i != 3)
            {
                rewardImg.sprite = Resources.Load<Sprite>(rewardImgsPath[i]);
                rewardBtTxt.text = MainMenuUICtrl.getContentTxt("196");
            
            }
            else
            {
                rewardImg.sprite = SimpleLoader.LoadTankIcon(_demoPlayPath);
                rewardBtTxt.text = MainMenuUICtrl.getContentTxt("111");
            }
            // Fits the picture to 200 by 200; the gift and trial cases below refit it to their own
            // sizes.
            TjTools.Instance.SetTextureFit(rewardImg,new Vector2(200,200));

            rewardBt.gameObject.SetActive(true);
            rewardBt.onClick.RemoveAllListeners();
            Debug.Log("随机到的奖励：" + i);
            // The chosen path sets the text and the click handler. Each handler first checks that
            // its video slot is playable and otherwise shows the no-ad tip.
            switch (rewardImgsPath[i])
            {
                case "UI/shop/coinCard5":
                    rewardTxt.text = string.Format(MainMenuUICtrl.getContentTxt("194"), "<color=#FF0000FF>5</color>");
                    rewardBt.onClick.AddListener(() =>
                    {
                        if (IAP_Ad.GetIsVideoADPlayable(5))
                        {
                            Singleton<GameAnalysticCtrl>.Instance.videoId = 5;
                            FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("ga");//广告
                            IAP_Ad.ShowAD(new IAP_Ad.AdCallBackBuffer(RewardGood.coinBufferfive, OnGetRewardSuccess));
                        }
                        else
                        {
                            NoAdTip();
                        }
                    });
                    break;
                case "UI/shop/expCard5":
                    rewardTxt.text = string.Format(MainMenuUICtrl.getContentTxt("193"), "<color=#FF0000FF>5</color>");
                    rewardBt.onClick.AddListener(() =>
                    {
                        if (IAP_Ad.GetIsVideoADPlayable(7))
                        {
                            Singleton<GameAnalysticCtrl>.Instance.videoId = 7;
                            FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("ga");//广告
                            IAP_Ad.ShowAD(new IAP_Ad.AdCallBackBuffer(RewardGood.expBufferfive, OnGetRewardSuccess));
                        }
                        else
                        {
                            NoAdTip();
                        }
                    });
                    break;
                case "UI/shop/gemCard5":
                    rewardTxt.text = string.Format(MainMenuUICtrl.getContentTxt("195"), "<color=#FF0000FF>5</color>");
                    rewardBt.onClick.AddListener(() =>
                    {
                        if (IAP_Ad.GetIsVideoADPlayable(6))
                        {
                            Singleton<GameAnalysticCtrl>.Instance.videoId = 6;
                            FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("ga");//广告
                            IAP_Ad.ShowAD(new IAP_Ad.AdCallBackBuffer(RewardGood.gemBufferfive, OnGetRewardSuccess));
                        }
                        else
                        {
                            NoAdTip();
                        }
                    });
                    break;
                case "gameover/gift":
                    rewardTxt.text = MainMenuUICtrl.getContentTxt("198");
                    TjTools.Instance.SetTextureFit(rewardImg, new Vector2(350, 300));
                    rewardBt.onClick.AddListener(() =>
                    {
                        if (IAP_Ad.GetIsVideoADPlayable(1))
                        {
                            Singleton<GameAnalysticCtrl>.Instance.videoId = 2;
                            IAP_Ad.ShowAD(new IAP_Ad.AdCallbackGem(0, "Dam_Freevideowatch", () =>
                             {
                                 FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("ga");//广告
                                 // Pays a flat 25 gems; no buffer applies here.
                                 MonoSingleton<RewardManager>.Instance.ShowReward(RewardType.WatchAd, RewardGood.gem, 25, OnGetRewardSuccess);
                             }));
                        }
                        else
                        {
                            NoAdTip();
                        }
                    });
                    break;
                case demoPlayPath:
                    rewardTxt.text = MainMenuUICtrl.getContentTxt("111");
                    TjTools.Instance.SetTextureFit(rewardImg,new Vector2(230,230));
                    rewardBt.onClick.AddListener(delegate {
                        if (IAP_Ad.GetIsVideoADPlayable(1))
                        {
                            Singleton<GameAnalysticCtrl>.Instance.videoId = 2;
                            IAP_Ad.ShowAD(new IAP_Ad.AdCallBackCommon(() =>
                            {
                                // After the ad, a tank that is still free becomes the current demo
                                // and is marked with free value 2. Either way it is then selected
                                // and a new round starts.
                                if (Singleton<TankFreeManager>.Instance.isFreeTank(int.Parse(tempPath)))
                                {
                                    Singleton<TankFreeManager>.Instance.UpdateCurrentDemoTankInfo(int.Parse(tempPath));
                                    //试玩的时候也选中坦克权益
                                    GlobalPersistanceData.setTankFree(int.Parse(tempPath), 2);
                                }
                                GlobalPersistanceData.SetMyCurrentTankID(int.Parse(tempPath));
                                RePlayGame();
                            }, null));
                        }
                        else
                        {
                            NoAdTip();
                        }
                    });
                    break;
            }
        }

    }
    /// <summary>
    /// Stops any running fade and shows the tip fully, then a UniRx timer starts a one-second
    /// fade-out after one second. The DOKill keeps an earlier fade from dimming the fresh tip.
    /// </summary>
    private void NoAdTip()
    {
        noadTipCanvasGroup.DOKill(false);
        noadTipCanvasGroup.alpha = 1;
        Observable.Timer(System.TimeSpan.FromSeconds(1)).Subscribe(_=> {
            noadTipCanvasGroup.DOFade(0,1);
        });
    }
    /// <summary>
    /// Replaces the reward button with the claimed marker.
    /// </summary>
    void OnGetRewardSuccess()
    {
        rewardBt.gameObject.SetActive(false);
        hasRewardObj.SetActive(true);
    }
    /// <summary>
    /// Sets Canvas, CanvasScaler and GraphicRaycaster on obj to show, skipping any it lacks; the
    /// GameObject itself stays active.
    /// </summary>
    void SetGemShow(GameObject obj, bool show)
    {
        if (obj.GetComponent<GraphicRaycaster>() != null)
        {
            obj.GetComponent<GraphicRaycaster>().enabled = show;
        }
        if (obj.GetComponent<CanvasScaler>() != null)
        {
            obj.GetComponent<CanvasScaler>().enabled = show;
        }
        if (obj.GetComponent<Canvas>() != null)
        {
            obj.GetComponent<Canvas>().enabled = show;
        }
    }
    /// <summary>
    /// Raw gold for this round as passed to ShowGameOverUI; doubleText reads it.
    /// </summary>
    int goldCount;
    /// <summary>
    /// Works out the round's currency reward and spends one charge of the strongest active buffer.
    /// HighLevel pays gems: (_goldCount / 50 + 1) with integer division, times the multiplier.
    /// Example: 120 gold with a multiplier of 2 gives (2 + 1) * 2 = 6 gems, shown as 3 plus an
    /// orange 3. Other modes pay _goldCount coins times the multiplier.
    /// </summary>
    int SetReward()
    {
        int count = 0;
        if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
        {
            int bufferCount = 1;
            if (Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Value.ContainsKey(PlayerBufferCtrl.fivetimes) && Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Value[PlayerBufferCtrl.fivetimes] > 0)
            {
                bufferCount = PlayerBufferCtrl.fivetimes;
                Singleton<PlayerBufferCtrl>.Instance.AddGemBufffer(PlayerBufferCtrl.fivetimes, -1);
            }
            else if (Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Value.ContainsKey(PlayerBufferCtrl.doubleTimes) && Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Value[PlayerBufferCtrl.doubleTimes] > 0)
            {
                bufferCount = PlayerBufferCtrl.doubleTimes;
                Singleton<PlayerBufferCtrl>.Instance.AddGemBufffer(PlayerBufferCtrl.doubleTimes, -1);
            }
            coinImg.sprite = gemsp;
            count = (_goldCount / 50 + 1) * bufferCount;
            if (bufferCount == 1)
            {
                goldCountText.text = string.Format("+{0}", count.ToString());
            }
            else
            {
                // count is a multiple of bufferCount, so count / bufferCount recovers the
                // unbuffered base exactly and the orange part is the extra.
                goldCountText.text = string.Format("{0}<color=#FE7A19FF>+{1}</color>", count / bufferCount, count - count / bufferCount);
            }
            coinTexView.SetCurrentID(0);
        }
        else
        {
            coinImg.sprite = coinsp;
            
            int bufferCount = 1;
            if (Singleton<PlayerBufferCtrl>.Instance.coinBuffer.Value.ContainsKey(PlayerBufferCtrl.fivetimes) && Singleton<PlayerBufferCtrl>.Instance.coinBuffer.Value[PlayerBufferCtrl.fivetimes] > 0)
            {
                bufferCount = PlayerBufferCtrl.fivetimes;
                Singleton<PlayerBufferCtrl>.Instance.AddCoinBufffer(PlayerBufferCtrl.fivetimes, -1);
            }
            else if (Singleton<PlayerBufferCtrl>.Instance.coinBuffer.Value.ContainsKey(PlayerBufferCtrl.doubleTimes) && Singleton<PlayerBufferCtrl>.Instance.coinBuffer.Value[PlayerBufferCtrl.doubleTimes] > 0)
            {
                bufferCount = PlayerBufferCtrl.doubleTimes;
                Singleton<PlayerBufferCtrl>.Instance.AddCoinBufffer(PlayerBufferCtrl.doubleTimes, -1);
            }
            count = _goldCount * bufferCount;
            if (bufferCount == 1)
            {
                goldCountText.text = string.Format("+{0}", count.ToString());
            }
            else
            {
                goldCountText.text = string.Format("{0}<color=#FE7A19FF>+{1}</color>", count / bufferCount, count - count / bufferCount);
            }
            coinTexView.SetCurrentID(1);
        }
        coinImg.SetNativeSize();
        return count;
    }
    /// <summary>
    /// Adds kill and rank experience from the config tables to baseExp and multiplies by the exp
    /// buffer, spending one charge. The result goes into the player's experience and the text, and
    /// is returned.
    /// </summary>
    public int UpdateExp(int skillCount, int rank)
    {
        int skillExp = 0, rankExp = 0, totalExp = 0;
        // Kills below the first row's threshold take the last row's exp. Otherwise rows are walked
        // while the kills reach each threshold, stopping before the last row. Example: thresholds
        // 2, 5 and 10 with 7 kills end on row 1; 1 kill takes the last row.
        if (skillCount < int.Parse(MyInfoData.getLevelExpSkillConfig()[0].killCount))
        {
            skillExp = int.Parse(MyInfoData.getLevelExpSkillConfig()[MyInfoData.getLevelExpSkillConfig().Length - 1].expCount);

        }
        else
        {
            for (int i = 0; i < MyInfoData.getLevelExpSkillConfig().Length - 1; i++)
            {
                if (skillCount >= int.Parse(MyInfoData.getLevelExpSkillConfig()[i].killCount))
                {
                    skillExp = int.Parse(MyInfoData.getLevelExpSkillConfig()[i].expCount);
                }
                else
                {
                    break;
                }
            }
        }
        // A rank above the second-to-last row's value takes the last row's exp. Otherwise rows are
        // walked while the rank reaches each value, and the last one reached wins; a rank below
        // the first row's value leaves rankExp at 0. Example: values 1, 3, 10 and 11 give row 0
        // for rank 2 and the last row for rank 12.
        if (rank > int.Parse(MyInfoData.getLevelRankSkillConfig()[MyInfoData.getLevelRankSkillConfig().Length - 2].rank))
        {

            rankExp = int.Parse(MyInfoData.getLevelRankSkillConfig()[MyInfoData.getLevelRankSkillConfig().Length - 1].expCount);
        }
        else
        {
            for (int i = 0; i < MyInfoData.getLevelRankSkillConfig().Length - 1; i++)
            {
                if (rank >= int.Parse(MyInfoData.getLevelRankSkillConfig()[i].rank))
                {
                    rankExp = int.Parse(MyInfoData.getLevelRankSkillConfig()[i].expCount);
                }
                else
                {
                    break;
                }
            }
        }
        int bufferCount = 1;
        if (Singleton<PlayerBufferCtrl>.Instance.expBuffer.Value.ContainsKey(PlayerBufferCtrl.fivetimes) && Singleton<PlayerBufferCtrl>.Instance.expBuffer.Value[PlayerBufferCtrl.fivetimes] > 0)
        {
            bufferCount = PlayerBufferCtrl.fivetimes;
            Singleton<PlayerBufferCtrl>.Instance.AddExpBuffer(PlayerBufferCtrl.fivetimes, -1);
        }
        else if (Singleton<PlayerBufferCtrl>.Instance.expBuffer.Value.ContainsKey(PlayerBufferCtrl.doubleTimes) && Singleton<PlayerBufferCtrl>.Instance.expBuffer.Value[PlayerBufferCtrl.doubleTimes] > 0)
        {
            bufferCount = PlayerBufferCtrl.doubleTimes;
            Singleton<PlayerBufferCtrl>.Instance.AddExpBuffer(PlayerBufferCtrl.doubleTimes, -1);
        }
        // Example: 30 kill exp, 20 rank exp and a base of 10 with a multiplier of 2 give 120,
        // shown as 60 plus an orange 60.
        totalExp = (skillExp + rankExp + Singleton<PlayerInfoSystem>.Instance.baseExp) * bufferCount;
        PlayerInfoSystem.SetplayerExp(PlayerInfoSystem.playerExp.Value + totalExp);
        if (bufferCount == 1)
        {
            instance.expTxt.text = string.Format("+{0}", totalExp);
        }
        else
        {
            instance.expTxt.text = string.Format("{0}<color=#FE7A19FF>+{1}</color>", totalExp / bufferCount, totalExp - totalExp / bufferCount);
        }
        return totalExp;
    }

    /// <summary>
    /// Shows the ad group and keeps the gem video button hidden.
    /// </summary>
    public void ShowNativeAd()
    {
        {
            rewardAdGroup.alpha = 1;
            rewardAdGroup.interactable = true;
            rewardAdGroup.blocksRaycasts = true;
            rewardAdGroup.gameObject.SetActive(true);
            rewardNativeBt.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Saves isFirstGameOver for the next Awake and removes the upgrade listener, so the event no
    /// longer calls into a destroyed object.
    /// </summary>
    void OnDestroy()
    {
        ES2.Save(isFirstGameOver, isFirstGameOverKey);
        GameEvent.eventUpgrade.RemoveListener(UpdateIsShowUpgrade);
    }
}
