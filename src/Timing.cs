/*
 * Runs a 3-2-1-GO countdown when the object starts. A coroutine clears the two TestCtrl flags,
 * then shows each digit sprite with a sound one second apart, then shows the GO child and disables
 * the raycaster. Each step calls ChangeImg to swap the visuals and play a scale pop. At the end it
 * sets the flags again, hides the image, schedules the parent's destruction and raises the
 * countdown-end event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;


// 倒计时开始
public class Timing : MonoBehaviour
{
    
    public static bool isMove = false;

    /// <summary>
    /// Must be assigned in the inspector; the countdown disables it at the GO step.
    /// </summary>
    public GraphicRaycaster raycast;
    GameObject goObj;
    Image timmingImg;
    float timmer;
    float dis = 100;
    /// <summary>
    /// ChangeImg appends the step name, e.g. "UI/timing/3".
    /// </summary>
    string path = "UI/timing/";

	// Use this for initialization
	void Start ()
    {
        timmingImg = GetComponent<Image>();
        // Hidden until the first digit appears half a second into the coroutine.
        timmingImg.enabled = false;
        goObj = transform.Find("GO").gameObject;
        foreach(Text t in goObj.GetComponentsInChildren<Text>())
        {
            // Every Text under GO gets the content text for key "122".
            t.text = MainMenuUICtrl.getContentTxt("122");
        }
        StartCoroutine(PlayTimingAni());
    }
    
	// Update is called once per frame
	void Update ()
    {
	   
	}

    IEnumerator PlayTimingAni()
    {
        yield return 0;
        TestCtrl.instance.ai攻击 = false;
        TestCtrl.instance.ai移动 = false;
        yield return new WaitForSeconds(0.5f);
        timmingImg.enabled = true;
        StartCoroutine(ChangeImg ("3"));
        MasterAudio.PlaySound3DAtVector3AndForget(PathManager.timmingAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
        yield return new WaitForSeconds(1f);
        StartCoroutine(ChangeImg ("2"));
        MasterAudio.PlaySound3DAtVector3AndForget(PathManager.timmingAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
        yield return new WaitForSeconds(1f);
        StartCoroutine(ChangeImg ("1"));
        MasterAudio.PlaySound3DAtVector3AndForget(PathManager.timmingAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
        yield return new WaitForSeconds(1f);
        StartCoroutine (ChangeImg ("GO"));
        raycast.enabled = false;

        MasterAudio.PlaySound3DAtVector3AndForget (PathManager.goAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
        yield return new WaitForSeconds (1f);
        // Destruction is delayed 4 seconds, so the parent survives while this coroutine runs its
        // remaining steps.
        Destroy (transform.parent.gameObject, 4f);
        timmingImg.transform.gameObject.SetActive (false);
        TestCtrl.instance.ai攻击 = true;
        TestCtrl.instance.ai移动 = true;
        // 发送倒计时动画播放结束事件
        GameEvent.eventTimming.Invoke(TimingState.End);
        // Only during guidance is the guidance-finish event raised and the crown shown.
        if (GlobalPersistanceData.isGuidance) {
            // 引导控制器设定当前的引导状态为新手引导结束
            GameEvent.evtGameGuidance.Invoke(GuidanceState.OnGuidFinish);
            GameObject.FindObjectOfType<ChartCtrl>().SetIsShowCrown(true);
            yield return new WaitForSeconds(3f);
            MyLog.DebugLog("设置为false", MyLog.LogColor.blue);
        }
    }

    void setBool()
    {
        isMove = false;
    }

    IEnumerator ChangeImg(string imgName)
    {
        // Digits load their sprite and hide GO; "GO" hides the image and shows the GO child
        // instead.
        if(imgName != "GO")
        {
            timmingImg.sprite = Resources.Load<Sprite>(path + imgName);
            timmingImg.enabled = true;
            goObj.SetActive(false);
        }
        else
        {
            timmingImg.enabled = false;
            goObj.SetActive(true);
        }
        timmingImg.SetNativeSize();
        // Pop: scale jumps to 2, shrinks to 1, bounces to 1.2, settles at 1, about 0.45 s in all.
        timmingImg.transform.localScale = Vector3.one * 2;
        timmingImg.transform.DOScale(1,0.15f);
        yield return new WaitForSeconds(0.15f);
        timmingImg.transform.DOScale(1.2f, 0.15f);
        yield return new WaitForSeconds(0.15f);
        timmingImg.transform.DOScale(1f, 0.15f);
    }

}
