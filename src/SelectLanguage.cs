using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Language picker panel, shown and hidden through its CanvasGroup through static calls that need
/// Instance to be set.
/// </summary>
public class SelectLanguage : MonoBehaviour
{
    public Button closeBtn;//关闭按钮
    public CanvasGroup canvasGroup;
    public static SelectLanguage Instance;
    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {

        closeBtn.onClick.AddListener(() =>
        {
            Hide();
        });
    }
    void Update()
    {

    }
    void OnDestroy()
    {
        Instance = null;
    }
    public static void Show()
    {
        // Scale is reset to one in case another path left the panel shrunk.
        Instance.transform.localScale = Vector3.one;
        Instance.canvasGroup.DOFade(1, 0.5f);

        Instance.canvasGroup.interactable = true;
        Instance.canvasGroup.blocksRaycasts = true;
        // Pushed on the Android back stack, so the back key can close it. Hide does not pop it.
        AndroidBack.instance.PushBackStack(Instance.canvasGroup);//加入安卓返回中
    }

    public static void Hide()
    {
        // Hides at once, with no fade, unlike Show; Show's fade, if still running, is stopped so
        // that it does not bring the panel back.
        Instance.canvasGroup.DOKill();
        Instance.canvasGroup.alpha = 0;

        Instance.canvasGroup.interactable = false;
        Instance.canvasGroup.blocksRaycasts = false;
    }
}
