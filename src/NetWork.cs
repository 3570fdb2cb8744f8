using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public class NetWork : MonoBehaviour
{
    public static NetWork Instance;
    public CanvasGroup canvasGroup;
    public Button goSetBt;
    public Button laterBt;
    public GameObject noNetObj;
    public GameObject noFillObj;

    public GameObject shadowObj;

    public static bool isShowShadow;

    [DllImport("__Internal")]
    private static extern void ToIosSetting();

    /// <summary>
    /// One instance persists across scenes and duplicates are destroyed. The dialog starts hidden
    /// and ignores clicks.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyObject(gameObject);
            return;
        }

        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;

        noFillObj.SetActive(false);
        noNetObj.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        laterBt.onClick.AddListener(Hide);

        goSetBt.onClick.AddListener(() =>
        {
            // Native plugin call bound through __Internal, which means statically linked native
            // code.
#if UNITY_IOS
            ToIosSetting();
#endif
            Hide();
        });

        // Being offline at launch opens the no-network panel at once.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowNoNet();
        }

        GameEvent.eventNoadOnPlaying.AddListener(OnPlayingNoad);
    }

    void Show()
    {

        // Stops every running DOTween tween without completing it, not just this panel's.
        DG.Tweening.DOTween.KillAll(false);
        UITweenTool.Instance.UIShow(canvasGroup.transform);
        AndroidBack.instance.PushBackStack(canvasGroup);
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;

        // The shadow shows away from the main screen, or once when isShowShadow is set; Hide
        // clears the flag.
        if (!UITweenTool.Instance.isMain || isShowShadow)
        {
            shadowObj.SetActive(true);
        }
        else {
            shadowObj.SetActive(false);
        }
    }

    public void Hide()
    {
        // Input turns off at once, but alpha drops to 0 only after the hide tween ends.
        UITweenTool.Instance.UIHide(canvasGroup.transform, () => { canvasGroup.alpha = 0; });
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
        noFillObj.SetActive(false);
        noNetObj.SetActive(false);

        isShowShadow = false;
        shadowObj.SetActive(false);
    }

    public void ShowNoNet()
    {
        Show();
        noNetObj.SetActive(true);
        noFillObj.SetActive(false);
    }

    private void ShowNoFill()
    {
        Show();
        noNetObj.SetActive(false);
        noFillObj.SetActive(true);
    }

    void OnPlayingNoad(Action callBack) {
        ShowNoFill();
        // Stored so NoFill can run it once a video becomes playable.
        NoFill.callBack = callBack;
    }

    void Update()
    {
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.Space))
        {
            IAP_Ad.SetIsVideoADPlayable(!IAP_Ad.IsVideoADPlayable.Value);
            Debug.Log("广告状态：" + IAP_Ad.IsVideoADPlayable.Value);
        }
#endif
    }
}
