/*
 * Drives the prop-mode HUD through Entitas group events: it turns the prop control entity's
 * cooldown into a timer label and plays a five-step revive countdown when a revive entity appears.
 * Start subscribes both handlers and OnDestroy removes them, so Start must have run before the
 * object is destroyed. The main panel is shown only in HighLevel mode, and the countdown panel
 * canvas1 starts hidden. The countdown coroutine is started by name so updatePropCtrlTime can stop
 * it by name once the cooldown gets low.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Entitas;
using UnityEngine.UI;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class PropUICtrl : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public CanvasGroup canvas1;
    public CanvasGroup timeCanvas;
    public Text text;
    public Text reviveText;

    public Sprite[] sprite;
    public Image image;
    public Animator proCtlAni;

    IGroup<GameEntity> propCtrlGroup;
    IGroup<GameEntity> reviveGroup;

    /// <summary>
    /// Splits each one-second countdown step: the sprite is held for waitTime, then the scale and
    /// fade tween runs for the remaining 1 - waitTime. With 0.8 that is a 0.8s hold and a 0.2s
    /// tween.
    /// </summary>
    public float waitTime = 0.8f;
    public float scale = 2f;

    /// <summary>
    /// Recomputed on every update, while _minute and _second keep the last shown values so the
    /// label is rebuilt only when one of them changes.
    /// </summary>
    int Minute;
    int Second;

    int _minute;
    int _second;

    int id;
    string min;
    string sec;

    WaitForSeconds waitFor1;
    WaitForSeconds waitForScale;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Built once from waitTime, so later edits to waitTime change the tween length but not
        // these waits.
        waitFor1 = new WaitForSeconds(waitTime);
        waitForScale = new WaitForSeconds(1f - waitTime);
        initUI();

        propCtrlGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.PropCtrl, GameMatcher.PropCtrlCurrentTime));
        propCtrlGroup.OnEntityUpdated += updatePropCtrlTime;

        reviveGroup = Contexts.sharedInstance.game.GetGroup(GameMatcher.AllOf(GameMatcher.ReviveInProp, GameMatcher.ReviveStatusInProp));
        reviveGroup.OnEntityAdded += reviveInProp;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        propCtrlGroup.OnEntityUpdated -= updatePropCtrlTime;

        reviveGroup.OnEntityAdded -= reviveInProp;
    }

    void updatePropCtrlTime(IGroup<GameEntity> group, GameEntity entity, int index, IComponent previousComponent, IComponent newComponent)
    {
        if (!entity.hasPropCtrlCurrentTime)
            return;

        if (entity.propCtrlCurrentTime.cd <= 30)
        {
            StopCoroutine("waitReviveRotine");
            StartCoroutine("waitReset");
        }

        // With FPSCtrl.FPS at 30, for illustration, cd = 2250 gives Minute 2250 / 1800 = 1 and
        // Second (2250 % 1800) / 30 = 15, shown as 01:15.
        Minute = (entity.propCtrlCurrentTime.cd / (60 * FPSCtrl.FPS));
        Second = (entity.propCtrlCurrentTime.cd % (60 * FPSCtrl.FPS)) / FPSCtrl.FPS;

        if (_minute != Minute || _second != Second)
        {
            _second = Second;
            _minute = Minute;
            updateUI(_minute, _second);
        }
    }

    void updateUI(int min, int sec)
    {
        if (min < 10)
            this.min = "0" + min.ToString();
        else
            this.min = min.ToString();
        if (sec < 10)
            this.sec = "0" + sec.ToString();
        else
            this.sec = sec.ToString();

        // Above ten seconds the label reads mm:ss at a fixed size with the animator off. At ten or
        // fewer, with min at 0, it shows bare seconds ("09" becomes "9" through int.Parse) and the
        // animator is on.
        if (min > 0 || sec > 10)
        {
            text.text = this.min + ":" + this.sec;
            text.GetComponent<RectTransform>().sizeDelta = new Vector2(208f,53f);
            proCtlAni.enabled = false;
        }
        else
        {
            text.text = int.Parse(this.sec).ToString();
            proCtlAni.enabled = true;
        }
    }

    IEnumerator waitReset()
    {
        yield return new WaitForSeconds(2f);
        hide1();
    }

    void initUI()
    {
        if (GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.HighLevel)
            show();
        else
            hide();

        hide1();
    }

    void show()
    {
        reviveText.text = MainMenuUICtrl.getContentTxt("120");
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
    }

    void hide()
    {
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }

    void show1()
    {
        canvas1.alpha = 1;
        canvas1.interactable = true;
        canvas1.blocksRaycasts = true;
    }

    void hide1()
    {
        canvas1.alpha = 0;
        canvas1.interactable = false;
        canvas1.blocksRaycasts = false;
    }

    void reviveInProp(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        MyLog.DebugLog("1，2，3,4,5倒计时",MyLog.LogColor.blue);
        show1();
        StartCoroutine("waitReviveRotine");
        // The triggering entity is flagged for destruction only after the countdown has started.
        entity.isDestroy = true;//原来的道具删除
    }

    /// <summary>
    /// Waits one frame, then shows sprite[0]. Each of four rounds tweens the image up and fades
    /// timeCanvas, then resets the scale, shows the next sprite, restores the alpha and plays the
    /// tick sound, so sprite needs at least five entries. The revive game-over event fires at the
    /// end.
    /// </summary>
    IEnumerator waitReviveRotine()
    {
        yield return null;

        image.sprite = sprite[0];
        yield return waitFor1;

        tweening();
        yield return waitForScale;
        image.rectTransform.localScale = Vector3.one;
        image.sprite = sprite[1];
        timeCanvas.alpha = 1;
        MasterAudio.PlaySound3DAtVector3AndForget(PathManager.timmingAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume, null, 0f, null);
        yield return waitFor1;

        tweening();
        yield return waitForScale;
        image.rectTransform.localScale = Vector3.one;
        image.sprite = sprite[2];
        timeCanvas.alpha = 1;
        MasterAudio.PlaySound3DAtVector3AndForget(PathManager.timmingAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume, null, 0f, null);
        yield return waitFor1;

        tweening();
        yield return waitForScale;
        image.rectTransform.localScale = Vector3.one;
        image.sprite = sprite[3];
        timeCanvas.alpha = 1;
        MasterAudio.PlaySound3DAtVector3AndForget(PathManager.timmingAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume, null, 0f, null);
        yield return waitFor1;

        tweening();
        yield return waitForScale;
        image.rectTransform.localScale = Vector3.one;
        image.sprite = sprite[4];
        timeCanvas.alpha = 1;
        MasterAudio.PlaySound3DAtVector3AndForget(PathManager.timmingAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume, null, 0f, null);
        yield return waitFor1;

        GameEvent.evtGameOver.Invoke(GameOverOperationType.revive);
        hide1();
    }

    void tweening()
    {
        // Both tweens last 1 - waitTime, the same as waitForScale, so the scale reset after that
        // wait comes as they finish.
        image.rectTransform.DOScale(Vector3.one * scale, 1f - waitTime);
        timeCanvas.DOFade(0, 1f - waitTime);
    }
}
