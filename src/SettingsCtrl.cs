/*
 * Runs the settings panel. It ties the sound slider, the effects and shadow sliders and the
 * left-handed toggle to GlobalPersistanceData, and logs each slider press to analytics. The
 * effects slider snaps to three steps and the shadow slider to two. Start adds each listener
 * before loading the stored value into its control, so the load may run the listener and save the
 * same setting again. The static Show and Hide depend on Instance.
 */
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class SettingsCtrl : MonoBehaviour
{
    public static SettingsCtrl Instance;//单例

    public Sprite VFXlow, VFXmid, VFXhight;
    public Image VFXImage;
    public Image shadowImage;
    public Sprite shadowlow, shadowhight;

    public Slider SFXSlider;//sfx音效设置滑动条
    public Slider VFXSlider;//特效设置滑动条
    public Slider shadowSlider;//shadow低高画质滑动条
    public Toggle LeftHandedToggle;//左右手模式选择

    public Button CloseBTN;//关闭界面按钮
    public Button OpenBTN;//开启界面按钮
    public CanvasGroup leftHandedCG;//左右手面板(当按下左手模式选择时显示麦克风之类的功能)

    public CanvasGroup UnleftHandedCG;//非左手模式时显示的图片

    public Button SaveBTN;//保存数据按钮
    public Button ResdataBTN;//重置数据才按钮

    public Button openSelectLanguage;//打开选择语言的界面
    public Text SaveInfo;
    /// <summary>
    /// Scratch for the snapped slider position, shared by the effects and shadow listeners and the
    /// startup code.
    /// </summary>
    float value;
    VFXEnum vfxEnum;
    TankMeshShadowEnum tankMeshEnum;
    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization

    void Start()
    {
        // Fires on touch, even if the value never changes, so it is logged apart from
        // onValueChanged.
        Singleton<TjTools>.Instance.AddEventTrigger(SFXSlider.transform, EventTriggerType.PointerDown, delegate(BaseEventData data)
        {
            Singleton<GameAnalysticCtrl>.Instance.GA_SetBt("Sound");
        });
        Singleton<TjTools>.Instance.AddEventTrigger(VFXSlider.transform, EventTriggerType.PointerDown, delegate(BaseEventData data)
        {
            Singleton<GameAnalysticCtrl>.Instance.GA_SetBt("Effects");
        });
        Singleton<TjTools>.Instance.AddEventTrigger(shadowSlider.transform, EventTriggerType.PointerDown, delegate(BaseEventData data)
        {
            Singleton<GameAnalysticCtrl>.Instance.GA_SetBt("Shadow");
        });

        LeftHandedToggle.onValueChanged.AddListener((value) =>
        {
            GlobalPersistanceData.Instance.UseLeftHanded = value;
            if (value)
            {
                leftHandedCG.alpha = 1;//显示左侧麦克风等
                UnleftHandedCG.alpha = 0f;
                Singleton<GameAnalysticCtrl>.Instance.GA_SetBt("Controlmode");
            }
            else
            {
                leftHandedCG.alpha = 0;//隐藏左侧麦克风等
                UnleftHandedCG.alpha = 1f;
            }
        });

        SFXSlider.onValueChanged.AddListener((value) =>
        {
			// Zero or less reports a game-flow event before the volume is saved.
			if(value <=0)
			{
				FlowAnalytics.Instance.GA_EVENT_GAME_FLOW("x");			}
            GlobalPersistanceData.Instance.SFXVolume = value;
        });

        SFXSlider.value = GlobalPersistanceData.Instance.SFXVolume;//初始化滑动条
        VFXSlider.onValueChanged.AddListener((value) =>
        {

            // Snaps to 0, 0.5 or 1. For example, 0.4 is medium and becomes 0.5. Setting the slider
            // re-enters this listener with 0.5, which equals the snapped value, so the recursion
            // stops after one pass.
            if (value >= 0 && value < 0.333f)
            {
                this.value = 0;
                VFXImage.sprite = VFXlow;
                vfxEnum = VFXEnum.low;
            }
            else if (value >= 0.333f && value < 0.666f)
            {
                this.value = 0.5f;
                VFXImage.sprite = VFXmid;
                vfxEnum = VFXEnum.medium;
            }
            else if (value >= 0.666f)
            {
                this.value = 1f;
                VFXImage.sprite = VFXhight;
                vfxEnum = VFXEnum.high;
            }
            GlobalPersistanceData.setVFXType(vfxEnum);
            if (this.value != value)
            {
                VFXSlider.value = this.value;
            }
        });
        // Restores the slider and icon from the saved setting. Medium maps to 0.5.
        if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.high)
        {
            VFXImage.sprite = VFXhight;
            this.value = 1f;
        }
        else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.medium)
        {
            VFXImage.sprite = VFXmid;
            this.value = 0.5f;
        }
        else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.low)
        {
            VFXImage.sprite = VFXlow;
            this.value = 0f;
        }
        VFXSlider.value = this.value;

        shadowSlider.onValueChanged.AddListener((value) =>
        {

            // Two steps: below 0.5 is low, so 0.5 itself becomes high (1). The same one-pass
            // re-entry applies.
            if (value < 0.5)
            {
                this.value = 0;
                shadowImage.sprite = shadowlow;
                tankMeshEnum = TankMeshShadowEnum.low;

            }
            else if (value >= 0.5)
            {
                this.value = 1f;
                shadowImage.sprite = shadowhight;
                tankMeshEnum = TankMeshShadowEnum.high;

            }
            GlobalPersistanceData.setTankMeshShow(tankMeshEnum);
            if (this.value != value)
            {
                shadowSlider.value = this.value;
            }
        });
        if (GlobalPersistanceData.Instance.TankMeshShow.Value == TankMeshShadowEnum.high)
        {
            shadowImage.sprite = shadowhight;
            this.value = 1f;
        }
        else if (GlobalPersistanceData.Instance.TankMeshShow.Value == TankMeshShadowEnum.low)
        {
            shadowImage.sprite = shadowlow;
            this.value = 0f;
        }
        shadowSlider.value = this.value;

        // Assigning isOn fires the listener only if the value changes, so the alphas are also set
        // directly here for the unchanged case.
        LeftHandedToggle.isOn = GlobalPersistanceData.Instance.UseLeftHanded;//初始化左右手配置
        if (GlobalPersistanceData.Instance.UseLeftHanded)
        {
            leftHandedCG.alpha = 1;//显示左侧麦克风等
            UnleftHandedCG.alpha = 0f;
        }
        else
        {
            leftHandedCG.alpha = 0;//隐藏左侧麦克风等
            UnleftHandedCG.alpha = 1f;
        }


        openSelectLanguage.onClick.AddListener(() =>
        {
            SelectLanguage.Show();
            Singleton<GameAnalysticCtrl>.Instance.GA_SetBt("Language");
        });



        // Save and reset are kept hidden on this panel.
        SaveBTN.gameObject.SetActive(false);
        ResdataBTN.gameObject.SetActive(false);

        CloseBTN.onClick.AddListener(Hide);//关闭面板
        OpenBTN.onClick.AddListener(() =>
        {
            GA_Ctrl.clickset();
            Show();
        });
    }

    /// <summary>
    /// Fades in over 0.5 s, but input is enabled at once. The panel goes on the back stack so the
    /// Android back button can close it.
    /// </summary>
    public static void Show()
    {
        MonoSingleton<UITweenTool>.Instance.UIShow(Instance.transform);

        Instance.GetComponent<CanvasGroup>().DOFade(1, 0.5f);

        Instance.GetComponent<CanvasGroup>().interactable = true;
        Instance.GetComponent<CanvasGroup>().blocksRaycasts = true;
        AndroidBack.instance.PushBackStack(Instance.GetComponent<CanvasGroup>());//加入安卓返回中
    }

    /// <summary>
    /// Input is disabled at once, while alpha drops to 0 only when the hide tween completes.
    /// </summary>
    public static void Hide()
    {
        MonoSingleton<UITweenTool>.Instance.UIHide(Instance.transform, () =>
        {
            Instance.GetComponent<CanvasGroup>().alpha = 0;
        });
        Instance.GetComponent<CanvasGroup>().interactable = false;
        Instance.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }


    public void SaveInfoText(string text)
    {
        SaveInfo.text = text;
        // Clears the message after 5 s; a new message drops the clear still pending.
        CancelInvoke("RestoreText");
        Invoke("RestoreText", 5);
    }
    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the delayed clear.
    /// </summary>
    public void RestoreText()
    {
        SaveInfo.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
