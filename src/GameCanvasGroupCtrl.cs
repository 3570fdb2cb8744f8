/*
 * Drives the in-match HUD, where Show and Hide switch the main and joystick canvas groups
 * together. GuidanceUIShow is subscribed in Awake and removed in OnDestroy, and it walks the
 * tutorial through its states. Start moves the camera rig and hides the rank border,
 * CreatDestination spawns a joystick hint and StartMove hides it. OnEatEXP shows a skill hint
 * chosen by the ipad flag; OnUpSkill hides it and points the shared hint object at the fire
 * button, which OnKillAi destroys before running the finish sequence. Each pop in or out goes
 * through UiShow and UiHide, which scale with DOTween.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// gameUI
/// </summary>
public class GameCanvasGroupCtrl : MonoBehaviour {
    /// <summary>
    /// Set in Awake to the latest instance; nothing in this class clears it.
    /// </summary>
    public static GameCanvasGroupCtrl instance;
    public CanvasGroup easyTouchCanvas;
    public CanvasGroup MainGameCG;
    /// <summary>
    /// 技能gameObject
    /// </summary>
    public GameObject ipadUpSkill;
    public GameObject notIpadUpskill;
    /// <summary>
    /// 引导提示
    /// </summary>
    public GameObject guidTip;
    /// <summary>
    /// 火位置
    /// </summary>
    public Transform fireTf;
    public Text guidTipTxt;
    public Text leadBorderTxt;
    public GameObject rankBorder;
    /// <summary>
    /// Hint object shared across guidance states: created on CreatDestination (or on OnUpSkill if
    /// still null), hidden on StartMove and destroyed on OnKillAi.
    /// </summary>
    private GameObject particalObj;
    private GameObject upskillPartical;
    private Transform eazyTouch;
    /// <summary>
    /// Once true, later OnKillAi events skip the finish sequence.
    /// </summary>
    private bool isShowGuidFinish;

    private void Awake() {
        instance = this;
        // The joystick icon's local position is where the joystick hint is placed on
        // CreatDestination.
        eazyTouch = transform.Find("JoystickIcon");
        GameEvent.evtGameGuidance.AddListener(GuidanceUIShow);

        leadBorderTxt.text = MainMenuUICtrl.getContentTxt("151");
        Instantiate<GameObject>(SimpleLoader.LoadPrefab("skillTip"), this.transform);

        Camera.main.name = "Camera.main";
    }

    private void OnEnable() {
       
    }

    /// <summary>
    /// Makes both groups fully visible and able to take input; Hide reverses exactly these six
    /// fields.
    /// </summary>
    public void Show() {
        MainGameCG.alpha = 1;
        MainGameCG.interactable = true;
        MainGameCG.blocksRaycasts = true;
        easyTouchCanvas.alpha = 1;
        easyTouchCanvas.interactable = true;
        easyTouchCanvas.blocksRaycasts = true;
    }
    public void Hide() {
        MainGameCG.alpha = 0;
        MainGameCG.interactable = false;
        MainGameCG.blocksRaycasts = false;
        easyTouchCanvas.alpha = 0;
        easyTouchCanvas.interactable = false;
        easyTouchCanvas.blocksRaycasts = false;
    }


    private void GuidanceUIShow(GuidanceState state)
        {
       
        if (state == GuidanceState.Start)
        {
            rankBorder.SetActive(false);
            // Needs the main camera to have a parent: that parent is moved to an aspect-dependent
            // position from GuidanceSettingDate.
            Camera.main.transform.parent.position = GuidanceSettingDate.cameraPos;
        }
        else if (state == GuidanceState.CreatDestination)
        {
            //显示向导提示
            guidTip.SetActive(true);
            guidTipTxt.text = MainMenuUICtrl.getContentTxt("139");
            // A new copy is made each time this state fires, replacing whatever the field held
            // before.
            particalObj = Instantiate<GameObject>(Resources.Load<GameObject>(PathManager.easytouch));
            particalObj.transform.SetParent(this.transform);
            // The hint and the joystick icon share this transform as parent, so copying the local
            // position lines them up.
            particalObj.transform.localPosition = eazyTouch.localPosition;
            particalObj.transform.localScale = Vector3.one;
            particalObj.transform.Find("tip").gameObject.SetActive(true);
            UiShow(particalObj.transform.Find("tip"));
            particalObj.transform.Find("tip/Text").GetComponent<Text>().text = MainMenuUICtrl.getContentTxt("138");
            // Needs an object tagged scenes1 with a child named P_stop in the scene.
            GameObject.FindGameObjectWithTag("scenes1").transform.Find("P_stop").gameObject.SetActive(true);
        }
        else if (state == GuidanceState.StartMove)      // 开始移动
        {
            //关闭摇杆的提示
            if (particalObj != null)
            {
                particalObj.transform.Find("glow").gameObject.SetActive(false);
                // The lambda reads the field when it runs, so it deactivates whatever object the
                // field holds at that moment.
                UiHide(particalObj.transform.Find("tip"), delegate () { particalObj.SetActive(false); });
            }
        }
        else if (state == GuidanceState.OnEatEXP)           //吃到经验的弹出技能
        {
            guidTipTxt.text = MainMenuUICtrl.getContentTxt("140");
            // The ipad flag picks which of the two skill hint layouts is used; the OnUpSkill
            // branch checks the same flag to hide the same one.
            if (SceneCtrl.instance.ipad)
            {
                ipadUpSkill.SetActive(true);
                ipadUpSkill.transform.Find("tip/Text").GetComponent<Text>().text = MainMenuUICtrl.getContentTxt("141");
                UiShow(ipadUpSkill.transform.Find("tip"));
            }
            else
            {
                notIpadUpskill.SetActive(true);
                UiShow(notIpadUpskill.transform.Find("tip"));
                notIpadUpskill.transform.Find("tip/Text").GetComponent<Text>().text = MainMenuUICtrl.getContentTxt("141");
            }         

        }
        else if (state == GuidanceState.OnUpSkill)      //升级技能了
        {
            guidTipTxt.text = MainMenuUICtrl.getContentTxt("142");
            if (SceneCtrl.instance.ipad)
            {
                ipadUpSkill.transform.Find("glow").gameObject.SetActive(false);
                UiHide(ipadUpSkill.transform.Find("tip"),()=> { ipadUpSkill.SetActive(false); });            
            }
            else
            {
                notIpadUpskill.transform.Find("glow").gameObject.SetActive(false);
                UiHide(notIpadUpskill.transform.Find("tip"),()=> { notIpadUpskill.SetActive(false); });
               

            }
            //提示开火
            if(particalObj == null)
            {
                // Reached when no hint exists yet; no local position is set here because the world
                // position is set at the end of this branch.
                particalObj = Instantiate<GameObject>(Resources.Load<GameObject>(PathManager.easytouch));
                particalObj.transform.SetParent(this.transform);
                particalObj.transform.localScale = Vector3.one;
            }

            particalObj.SetActive(true);
            particalObj.transform.Find("tip/Text").GetComponent<Text>().text = MainMenuUICtrl.getContentTxt("143");
            particalObj.transform.Find("glow").gameObject.SetActive(true);
            particalObj.transform.Find("tip").gameObject.SetActive(true);
            UiShow(particalObj.transform.Find("tip"));
            // Uses the fire transform's world position, whereas the joystick hint used a local
            // position.
            particalObj.transform.position = fireTf.transform.position;
        }
        else if (state == GuidanceState.OnKillAi)       //击败AI
        {
            if(particalObj != null)
            {
                guidTip.SetActive(false);
                particalObj.transform.Find("glow").gameObject.SetActive(false);
                // After Destroy the field compares equal to null, so a later OnUpSkill would build
                // a new hint.
                UiHide(particalObj.transform.Find("tip"),()=> { Destroy(particalObj); });
            }
           
            // The finish sequence starts whether or not a hint existed.
            StartCoroutine(ShowGuidFinish());
        }
        else if(state == GuidanceState.OnGuidFinish)
        {
            rankBorder.SetActive(true);
        }
    }

    /// <summary>
    /// After 1 s the finish prefab appears and its guidpassed panel pops in. 0.8 s later it pops
    /// out, and after another 0.8 s startGame pops in. 0.8 s after that it pops out, and as it
    /// shrinks the prefab is destroyed and the countdown start event fires.
    /// </summary>
    IEnumerator ShowGuidFinish()
    {
        yield return new WaitForSeconds(1f);
        if (isShowGuidFinish == false)
        {
            GameObject tip = Instantiate<GameObject>(Resources.Load<GameObject>("guidFinish"), this.transform);
            SetLanguage(tip);
            tip.transform.Find("guidpassed").gameObject.SetActive(true);
            UiShow(tip.transform.Find("guidpassed"));
            yield return new WaitForSeconds(0.8f);
            UiHide(tip.transform.Find("guidpassed"));
            yield return new WaitForSeconds(0.8f);
            tip.transform.Find("startGame").gameObject.SetActive(true);
            UiShow(tip.transform.Find("startGame"));
            yield return new WaitForSeconds(0.8f);
            UiHide(tip.transform.Find("startGame"),()=> {
                Destroy(tip);
                // In guidance mode GameCtrl.init does not fire this event, so this is where the
                // match countdown begins, through GameCtrl.Timming.
                GameEvent.eventTimming.Invoke(TimingState.Start);
            });
            isShowGuidFinish = true;
        }
       
    }

    /// <summary>
    /// Writes one localized string into every Text under each panel, so panels built from several
    /// Text components all show the same words.
    /// </summary>
    private void SetLanguage(GameObject finishObj)
    {
        Text[] passedTexts = finishObj.transform.Find("guidpassed").GetComponentsInChildren<Text>();
        foreach (var item in passedTexts)
        {
            item.text = MainMenuUICtrl.getContentTxt("144");
        }

        Text[] startTexts = finishObj.transform.Find("startGame").GetComponentsInChildren<Text>();
        foreach (var item in startTexts)
        {
            item.text = MainMenuUICtrl.getContentTxt("122");
        }
    }

    /// <summary>
    /// Pops in by snapping to scale 0, growing to 1.2 over 0.2 s, then settling to 1 over 0.15 s.
    /// The callback runs when the overshoot ends, as the settle starts.
    /// </summary>
    private void UiShow(Transform tf, System.Action callBack = null)
    {
        tf.localScale = Vector3.zero;
        Tween tween = tf.DOScale(1.2f, 0.2f);
        tween.OnComplete(() => {
            tf.DOScale(1,0.15f);
            if (callBack != null)
                callBack();
         });
       
    }
    /// <summary>
    /// Pops out by growing from 1 to 1.2 over 0.15 s, then shrinking to 0 over 0.2 s. The callback
    /// runs as the shrink starts, so a callback that deactivates or destroys the object ends it at
    /// that moment.
    /// </summary>
    private void UiHide(Transform tf, System.Action callBack =null)
    {
        tf.localScale = Vector3.one;
        Tween tween = tf.DOScale(1.2f, 0.15f);
        tween.OnComplete(() => //监听DOScale变大的过程完成
        {
            tf.DOScale(0, 0.2f);//启动DOScale变小的动画 
            if (callBack != null)
                callBack();
        });
    }

    private void setPos()
    {
        upskillPartical.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// The guidance event is static, so without this removal it would keep calling a destroyed
    /// component.
    /// </summary>
    void OnDestroy()
    {
        GameEvent.evtGameGuidance.RemoveListener(GuidanceUIShow);
    }
}
