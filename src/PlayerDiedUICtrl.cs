/*
 * Runs the death screen, which has two canvas-group pages: C1 offers a revive with a countdown,
 * and C2 shows results with coin doubling, restart, main menu and share. Awake starts waitInit.
 * After a short delay, and once the rate guide is closed, waitInit subscribes to the video-ad
 * flag. When the flag reports a playable ad and GameCtrl still allows a revive, C1 opens and
 * updateRevive counts down. Otherwise an interstitial is shown and C2 opens. The continue button,
 * the countdown running out and the no-revive branch each lead to C2. IsShowInterAd keeps those
 * paths to one interstitial between them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using DG.Tweening;
using Facebook.Unity;
public class PlayerDiedUICtrl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. The static SetKillCountRewardCount uses it, so it
    /// needs this screen to exist.
    /// </summary>
    public static PlayerDiedUICtrl Instance;//单例

    /// <summary>
    /// Full length of the countdown in seconds. The revive fill is reviveTime divided by this
    /// value, so with 10 s and 2.5 s left the fill is 0.25.
    /// </summary>
    public float ReviveTime = 10;//复活时间
    private float reviveTime = 10;
    public Image ReviveTimeSprite;//复活时间sprite
    public Button ReviveBTN,ReviveBTN_Circle, ClickToContinueBTN;//复活BTN和点击继续按钮
    public Image Heart;
    public Text KillCountText;//击杀数量文本
    public Text KillCoinCountText;//击杀获得的金币文本


    /// <summary>
    /// Reward before doubling. The double-coin ad callback receives this value, while the results
    /// text shows twice the amount.
    /// </summary>
    public int KillCointCount;//击杀获得的金币的数量
    public Text PlayerWhoKillMe;//最终击杀我的那个单位

    //点击继续后的界面数值
    public Button RestartBTN, WatchVideoBTN, gotoMainUIBTN;
    public Text KillCoinCountText2, CoinCountX2, KillCountText2;
    public Image MVP;
    public Image myTankIcon;

    /// <summary>
    /// C1 is the revive page and C2 is the results page. Each switch sets alpha, interactable and
    /// blocksRaycasts together, so a hidden page cannot be clicked.
    /// </summary>
    public CanvasGroup C1, C2;


    /// <summary>
    /// Once set, pageSub ignores later ad-flag changes, and the timeout in updateRevive does not
    /// switch pages.
    /// </summary>
    private bool IsReviveClicked = false;//是否已经点击了复活
    private bool IsContinueClicked = false;//是否已经点击了继续
    /// <summary>
    /// Shared by all three routes to the results page, so only the first of them shows an
    /// interstitial.
    /// </summary>
    private bool IsShowInterAd = false;//是否已经显示了插屏广告
    private IDisposable buttonSub, pageSub;

    private string url = "http://share.tankgame.example?rank=";
    /// <summary>
    /// Static, so the last kill count stays readable after this screen is destroyed.
    /// </summary>
    public static int LastKillCount;
    public Button ShareBtn;

    public RectTransform rect;
    public RectTransform CoinStartPos, CoinEndPos;

    public Image adImg;

    public Sprite DiamondSprit, CoinSprit;
    public RectTransform Prefab;
    private void Awake()
    {
        Instance = this;
        // Stays hidden until the buttonSub subscription in waitInit reports a playable video ad.
        WatchVideoBTN.gameObject.SetActive(false);
        StartCoroutine(waitInit());


    }
    public void DestoryUI()
    {
        Destroy(this.gameObject);
    }
    void Start()
    {
        // Both revive buttons share this flow; disabling both stops a second ad request.
        ReviveBTN.onClick.AddListener(() =>
        {
            IsReviveClicked = true;
            GA_Ctrl.ScreenReviveClick();

            ReviveBTN.interactable = false;
            ReviveBTN_Circle.interactable = false;
            IAP_Ad.ShowAD(new IAP_Ad.AdCallbackRevive(ReviveType.none));

            GameCanvasGroupCtrl.instance.Show();
        });
        ReviveBTN_Circle.onClick.AddListener(() =>
        {
            IsReviveClicked = true;
            GA_Ctrl.ScreenReviveClick();

            ReviveBTN_Circle.interactable = false;
            ReviveBTN.interactable = false;
            IAP_Ad.ShowAD(new IAP_Ad.AdCallbackRevive(ReviveType.none));

            GameCanvasGroupCtrl.instance.Show();
        });
        // Leaves the revive page early: shows the interstitial if none was shown yet, swaps C1 for
        // C2, reports whether a video ad was loaded, sets up the MVP view and stops the heart
        // pulse.
        ClickToContinueBTN.onClick.AddListener(() =>
              {
                  IsContinueClicked = true;
                  if (!IsShowInterAd)
                  {
                      IsShowInterAd = true;
                      IAP_Ad.ShowInterAd();
                      Debug.Log("show in click btn");
                  }
                  GA_Ctrl.ScreenContinueclick();
                  C1.alpha = 0;
                  C1.interactable = false;
                  C1.blocksRaycasts = false;

                  C2.alpha = 1;
                  C2.interactable = true;
                  C2.blocksRaycasts = true;
                  if (IAP_Ad.IsVideoADPlayable.Value)
                  {
                      GA_Ctrl.SettlementScreeneviveloaded(true);
                  }
                  else
                  {
                      GA_Ctrl.SettlementScreeneviveloaded(false);
                  }
                  MVPInit();
                  HeartAnimPlay(false);
              });
        WatchVideoBTN.onClick.AddListener(() =>
        {
            GA_Ctrl.SettlementDoubleCoinClick();
            // The label is set to double right away, before the ad callback runs.
            IAP_Ad.ShowAD(new IAP_Ad.AdCallbackDoubleCoin(KillCointCount));//看广告的回调函数
            WatchVideoBTN.interactable = false;

            KillCoinCountText2.text = (KillCointCount * 2).ToString();
        });
        gotoMainUIBTN.onClick.AddListener(() =>
        {
            MusicCtrl.PlaylistPlay("mainmenu");
            GameEvent.evtGameOver.Invoke(GameOverOperationType.gotoMainUI);
        });
        RestartBTN.onClick.AddListener(() =>
        {
            RestartBTN.interactable = false;//防止重复操作
            GameEvent.evtGameOver.Invoke(GameOverOperationType.restart);
            GameCanvasGroupCtrl.instance.Show();

        });
        ShareBtn.onClick.AddListener(() =>
        {
            GA_Ctrl.ShareCount(true);
            ShareBtnClick();
        });

    }

    /// <summary>
    /// Waits 0.7 s. While the rate guide is up, setUIState(3) hides both pages and the coroutine
    /// polls every 0.1 s. Only after that does it reset the timer and subscribe to the ad flag.
    /// </summary>
    IEnumerator waitInit()
    {
        yield return new WaitForSeconds(0.7f);
        if (RateGuid.IsRateGuidShow)
        {
            setUIState(3);
        }
        while (RateGuid.IsRateGuidShow)
        {
            yield return new WaitForSeconds(0.1f);
        }
        reviveTime = ReviveTime;
        if (IAP_Ad.IsVideoADPlayable.Value)
        {
            GA_Ctrl.ScreenReviveloaded(true);
        }
        else
        {
            GA_Ctrl.ScreenReviveloaded(false);
        }
        buttonSub = IAP_Ad.IsVideoADPlayable.Subscribe(x =>
        {
            // OnDestroy disposes this subscription; the Unity null check skips a destroyed button.
            if (WatchVideoBTN)
            {
                WatchVideoBTN.gameObject.SetActive(x);
            }
        });
        // Makes the page decision on each value the flag publishes, unless a revive was clicked or
        // an interstitial was already shown. Later emissions still run this check.
        pageSub = IAP_Ad.IsVideoADPlayable.Subscribe(x =>
        {
            if (IsReviveClicked)
            {
                return;
            }
            if (IsShowInterAd)
            {
                return;
            }
            if (C1 == null || C2 == null)
            {
                return;
            }
            // Both conditions are needed. For example, an ad that is ready after the revive was
            // already used takes the else branch.
            if (x && GameCtrl.instance.canRevice)//广告加载完毕且可以复活；可以选择是否复活
            {
                // Cleared at once, so a later emission takes the else branch. If the revive page
                // is still open and nothing was clicked, that moves to results with an
                // interstitial.
                GameCtrl.instance.canRevice = false;
                Debug.Log(" GameCtrl.instance.canRevice" + GameCtrl.instance.canRevice);
                reviveTime = ReviveTime;

                C1.alpha = 1;
                C1.interactable = true;
                C1.blocksRaycasts = true;

                C2.alpha = 0;
                C2.interactable = false;
                C2.blocksRaycasts = false;

                ReviveBTN.interactable = true;
                ReviveBTN_Circle.interactable = true;

                Debug.Log("show in fuhuo ye mian");
                HeartAnimPlay(true);
                StartCoroutine(updateRevive());
            }
            else//否则就是跑动全屏广告
            {
                if (!IsShowInterAd)
                {
                    IAP_Ad.ShowInterAd();
                    IsShowInterAd = true;
                    Debug.Log("show in no shipin");
                }
                C1.alpha = 0;
                C1.interactable = false;
                C1.blocksRaycasts = false;

                C2.alpha = 1;
                C2.interactable = true;
                C2.blocksRaycasts = true;

                MVPInit();
                HeartAnimPlay(false);
            }
            // Runs on both branches, so the in-game canvas is hidden whichever page opens.
            GameCanvasGroupCtrl.instance.Hide();
        });
    }
    /// <summary>
    /// 设置击杀数量
    /// </summary>
    /// <param name="killCount"></param>
    /// <param name="RewardCount"></param>
    public static void SetKillCountRewardCount(int killCount, int RewardCount, string PlayerKillMe)
    {
        // Adds the coins to saved data on every call. Doubling adds its share separately through
        // the ad callback.
        LastKillCount = killCount;

        GlobalPersistanceData.AddCoin(RewardCount);
        Instance.KillCointCount = RewardCount;
        Instance.KillCountText.text = killCount.ToString();
        Instance.KillCoinCountText.text = RewardCount.ToString();
        Instance.KillCoinCountText2.text = RewardCount.ToString();
        // For example, RewardCount 35 shows "+70".
        Instance.CoinCountX2.text = "+" + (RewardCount * 2).ToString();
        Instance.KillCoinCountText2.text = RewardCount.ToString();
        Instance.KillCountText2.text = killCount.ToString();
        Instance.PlayerWhoKillMe.text = PlayerKillMe;
    }
    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        Instance = null;//允许重入
        // The ad flag outlives this screen; waitInit subscribes only after its first wait.
        if (buttonSub != null) buttonSub.Dispose();
        if (pageSub != null) pageSub.Dispose();
    }


    /// <summary>
    /// Pulses the heart to 1.4x over 0.7 s and back, looping forever. DOKill stops the tween but
    /// leaves the scale where it was.
    /// </summary>
    private void HeartAnimPlay(bool isPlay)
    {
        if (isPlay)//播放心跳动画
        {
            Heart.rectTransform.DOScale(1.4f, 0.7f).SetLoops(-1, LoopType.Yoyo);
        }
        else//关闭心跳动画
        {
            Heart.rectTransform.DOKill();
        }
    }
    /// <summary>
    /// Skips one frame, then lowers reviveTime by each frame's deltaTime until it reaches zero or
    /// below. If neither revive nor continue was clicked by then, it counts as a timeout: it
    /// records the event, shows the interstitial once and switches to results.
    /// </summary>
    IEnumerator updateRevive()
    {
        yield return null;

        while (true)
        {
            reviveTime -= Time.deltaTime;
            ReviveTimeSprite.fillAmount = reviveTime / ReviveTime;

            if (reviveTime <= 0) break;
            yield return null;
        }
        Debug.Log(IsReviveClicked + "IsReviveClicked");
        if (!IsReviveClicked && !IsContinueClicked)//如果复活按钮没有别点击，继续按钮也没有被点击
        {
            GA_Ctrl.Settlementcontinue();
            if (!IsShowInterAd)
            {
                IAP_Ad.ShowInterAd();
                IsShowInterAd = true;
                Debug.Log("show in fuhuo chao shi");
            }
            Debug.Log("show in fuhuo ye mian tiao zhuan");

            C1.alpha = 0;
            C1.interactable = false;
            C1.blocksRaycasts = false;

            C2.alpha = 1;
            C2.interactable = true;
            C2.blocksRaycasts = true;
            MVPInit();
            HeartAnimPlay(false);

        }
    }

    /// <summary>
    /// State 2 also runs MVPInit. Any other value leaves both pages unchanged.
    /// </summary>
    public void setUIState(int state)//1:复活状态，2：继续倒计时状态，3，只显示右侧界面
    {
        switch (state)
        {
            case 1:
                C1.alpha = 1;
                C1.interactable = true;
                C1.blocksRaycasts = true;

                C2.alpha = 0;
                C2.interactable = false;
                C2.blocksRaycasts = false;
                break;
            case 2:
                C1.alpha = 0;
                C1.interactable = false;
                C1.blocksRaycasts = false;

                C2.alpha = 1;
                C2.interactable = true;
                C2.blocksRaycasts = true;

                MVPInit();
                break;
            case 3:
                C1.alpha = 0;
                C1.interactable = false;
                C1.blocksRaycasts = false;

                C2.alpha = 0;
                C2.interactable = false;
                C2.blocksRaycasts = false;
                break;
        }
    }
    /// <summary>
    /// Loads the current tank's icon from Resources under "TankICON/" plus its ID, and hides the
    /// image when no sprite is found. The MVP badge shows only for ranking 1.
    /// </summary>
    private void MVPInit()
    {
        if (!(myTankIcon == null))
        {
            Debug.Log("Mvpinit  11111" + GlobalPersistanceData.MyCurrentTankID.ToString());
            Sprite mySprite = Resources.Load("TankICON/" + GlobalPersistanceData.MyCurrentTankID.ToString(), typeof(Sprite)) as Sprite;
            if (mySprite != null)
            {
                myTankIcon.enabled = true;
                Debug.Log("Mvpinit  222222");
                myTankIcon.sprite = mySprite;
            }
            else
            {
                myTankIcon.enabled = false;
                Debug.Log("Mvpinit  3333");
            }
        }
        Debug.Log("Mvpinit  444");
        if (ChartCtrl.MyRanking == 1)
        {
            Debug.Log("Mvpinit  555");
            MVP.enabled = true;
        }
        else
        {
            Debug.Log("Mvpinit  3666");
            MVP.enabled = false;
        }
        Debug.Log("Mvpinit 777");
    }

    private void ShareBtnClick()
    {
        // Builds the same address for the link and the picture, with the player's ranking
        // appended.
        FB.ShareLink(new Uri(url + ChartCtrl.MyRanking.ToString()), "Tankr.io", string.Empty, new Uri(url + ChartCtrl.MyRanking.ToString()), ShareRes);

    }

    /// <summary>
    /// Grants 20 gems only if the share was not cancelled, had no error and the share award is
    /// still open. The award is then closed, so repeated shares pay nothing.
    /// </summary>
    private void ShareRes(IShareResult result)
    {
        if (!result.Cancelled && string.IsNullOrEmpty(result.Error))
        {
            if (MyAchievementData.Instance.ShareAward.Value)
            {
                GlobalPersistanceData.AddGem(20);
                MyAchievementData.SetShareAward(false);
            }
        }
    }


    /// <summary>
    /// Spawns a copy of Prefab under parentRect. Coin and Diamond swap in their sprite at native
    /// size, while other types keep the prefab image. The copy moves from startPos to targetPos
    /// over 1.5 s at the given scale and is then faded and destroyed.
    /// </summary>
    public void RecieveAwardAnim(AwardTypeEnum type, RectTransform startPos, RectTransform targetPos, RectTransform parentRect, float scale)
    {
        var icon = GameObject.Instantiate(Prefab);
        icon.SetParent(parentRect);

        switch (type)
        {
            case AwardTypeEnum.none:
                break;
            case AwardTypeEnum.Coin:
                icon.GetComponent<Image>().sprite = CoinSprit;
                icon.GetComponent<Image>().SetNativeSize();
                break;
            case AwardTypeEnum.Diamond:
                icon.GetComponent<Image>().sprite = DiamondSprit;
                icon.GetComponent<Image>().SetNativeSize();
                break;
            case AwardTypeEnum.TankSkin:
                break;
            default:
                break;
        }

        icon.position = startPos.position;
        icon.localScale = Vector3.one * scale;
        icon.DOMove(targetPos.position, 1.5f);

        StartCoroutine(AwardDestroy(icon));
    }

    /// <summary>
    /// Waits 1.2 s, fades until alpha is at most 0.1, then destroys the icon. The prefab must carry
    /// a CanvasGroup.
    /// </summary>
    IEnumerator AwardDestroy(RectTransform icon)
    {
        yield return new WaitForSeconds(1.2f);
        while (icon.GetComponent<CanvasGroup>().alpha > 0.1f)
        {
            icon.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
            yield return null;
        }
        Destroy(icon.gameObject);
    }

    /// <summary>
    /// Does nothing when no ad image is assigned.
    /// </summary>
    private void setAdImgEnable(bool show)
    {
        if (adImg != null)
        {
            adImg.gameObject.SetActive(show);
        }
    }
}
