/*
 * Runs a loading screen that fills a progress image, animates a dotted label and switches scenes
 * through a paused asynchronous load. Show makes the canvas visible and stores the target index.
 * Update then eases the fill toward 1, starts loadScene once the fill passes 0.6, and allows the
 * loaded scene to activate once the fill reaches 0.95. The load starts with activation off, so the
 * scene switch waits for the progress image and not for the load itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using PathologicalGames;
using DarkTonic.MasterAudio;

public class LoadingScenesCtrl : MonoBehaviour
{

    public static LoadingScenesCtrl instance;

    public Image sliderImg;

    public CanvasGroup canvasGroup;

    public Text laodingTxt;

    AsyncOperation operate;

    float timmer;
    /// <summary>
    /// Number of frames that each dot-count step of the loading text lasts.
    /// </summary>
    float disTime;

    bool isShow;
    bool isLoading;

    float tempTimer;

    float isLoadingScenes;
    int scenesIndex;

    string loadingStr;

    private void Awake()
    {

        instance = this;
        canvasGroup.alpha = 0;

        timmer = 0;
        tempTimer = 0;
        disTime = 50f;
        isLoading = false;
        isShow = false;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
        sliderImg.fillAmount = 0;
    }
    /// <summary>
    /// 显示场景切换界面
    /// </summary>
    /// <param name="_sceneIndex">目标场景索引</param>
    public void Show(int _sceneIndex)
    {
        GameObject eyeObj = Instantiate<GameObject>(SimpleLoader.LoadPrefab("circle"), transform);
        eyeObj.transform.localPosition = new Vector3(-10f, 66f, 0f);
        MyLog.DebugLog("show scene:" + _sceneIndex, MyLog.LogColor.blue);
        isShow = true;
        AndroidBack.instance.ClearStack();
        scenesIndex = _sceneIndex;
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
        loadingStr = MainMenuUICtrl.getContentTxt("153");
    }

    void Update()
    {
        if (!isShow)
            return;
        // Counts frames, not seconds. With disTime 50 the label shows one dot below 50, two dots
        // below 100 and three dots below 150, and at 150 the counter restarts.
        timmer+=1;
        // Lerping by deltaTime closes a fraction of the remaining gap each frame, so the fill
        // slows as it nears 1. For example, at 60 fps the first frame moves it from 0 to about
        // 0.0167.
        sliderImg.fillAmount = Mathf.Lerp(sliderImg.fillAmount, 1, Time.deltaTime);


        if (timmer < disTime)
        {
            laodingTxt.text = loadingStr+".";
        }else
        if (timmer < 2 * disTime)
        {
            laodingTxt.text = loadingStr + "..";
        }else
        if (timmer < 3 * disTime)
        {
            laodingTxt.text = loadingStr + "...";
        }else
        {
            timmer = 0;
        }


        if (sliderImg.fillAmount > 0.6f && !isLoading)
        {
            StartCoroutine(loadScene(scenesIndex));
            // The flag stops the coroutine from being started again on later frames.
            isLoading = true;
        }

        if (sliderImg.fillAmount >= 0.95f)
        {
            sliderImg.fillAmount = 1;
            operate.allowSceneActivation = true;
        }

    }
    IEnumerator loadScene(int index)
    {
        yield return new WaitForEndOfFrame();
        operate = SceneManager.LoadSceneAsync(index);
        // With activation off, the operation stops short of switching scenes until Update sets
        // allowSceneActivation at 0.95 fill.
        operate.allowSceneActivation = false;//禁止激活场景
        yield return operate;//执行加载

    }
}
