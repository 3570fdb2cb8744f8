/*
 * Shows a persistent loading overlay with a tip while a scene loads, then fades it out and signals
 * that the game has started. show hides all seven style groups and picks a tip record: in order
 * for the first games counted in GlobalPersistanceData, at random afterwards. It fills the
 * matching group's image and text, then restarts the TipsRotine coroutine. The coroutine fades the
 * canvas in and starts the scene load. For non-zero scenes it waits for GameCtrl.instance and
 * raises startGameEvt with false. It then runs the slider for holdTime seconds, fades out, unloads
 * the tip sprite and raises startGameEvt with true. The object survives scene loads, so the
 * coroutine keeps running across the switch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Events;

public class LoadingUICtrl : MonoBehaviour
{
    public static LoadingUICtrl instance;

    /// <summary>
    /// Static, so listeners can subscribe without holding an instance. It receives false once the
    /// new scene's GameCtrl exists and true after the overlay has faded out, and both calls happen
    /// only for scene indexes other than 0.
    /// </summary>
    public static StartGameEvent startGameEvt = new StartGameEvent();

    public CanvasGroup canvasGroup;

    /// <summary>
    /// Each numbered style has its own group, image and one to four Text lines. The style field of
    /// a tip record ("1" to "7") selects which set is filled and shown.
    /// </summary>
    public Image style1_image;
    public Text style1_content;

    public Image style2_image;
    public Text style2_content_1;
    public Text style2_content_2;
    public Text style2_content_3;

    public Image style3_image;
    public Text style3_content_1;
    public Text style3_content_2;
    public Text style3_content_3;
    public Text style3_content_4;

    public Image style4_image;
    public Text style4_content_1;
    public Text style4_content_2;

    public Image style5_image;
    public Text style5_content_1;

    public Image style6_image;
    public Text style6_content_1;

    public Image style7_image;
    public Text style7_content_1;
    public Text style7_content_2;
    public Text style7_content_3;
    public Text style7_content_4;

    public CanvasGroup styleGroup1;
    public CanvasGroup styleGroup2;
    public CanvasGroup styleGroup3;
    public CanvasGroup styleGroup4;
    public CanvasGroup styleGroup5;
    public CanvasGroup styleGroup6;
    public CanvasGroup styleGroup7;


    public Slider slider;

    /// <summary>
    /// Sprite loaded for the current tip. It is kept in a field so TipsRotine can unload it after
    /// the overlay fades, and each show call overwrites it.
    /// </summary>
    Sprite sprite;

    float time;
    /// <summary>
    /// Seconds the slider takes to fill, parsed in Start from the tips time setting. float.Parse
    /// throws if that string is not a number.
    /// </summary>
    float holdTime;

    void Awake()
    {
        instance = this;
        FitScreen();
        // Keeps the overlay and its running coroutine alive through the scene switch that
        // TipsRotine starts.
        DontDestroyOnLoad(this);

    }
    /// <summary>
    /// Sets every CanvasScaler found at Awake according to aspect ratio, where 0.5625 is 9/16. A
    /// 1080x1920 screen (0.5625) is not above it and matches height fully (1). A 1080x1800 screen
    /// (0.6) is above it and leans toward width with 0.3. Scalers created later are not adjusted.
    /// </summary>
    void FitScreen()
    {
        float scale = Screen.width * 1f / Screen.height;

        CanvasScaler[] scalers = FindObjectsOfType<CanvasScaler>();
        if (scale > 0.5625f)
        {
            foreach (var item in scalers)
            {
                item.matchWidthOrHeight = 0.3f;
            }
        }
        else
        {
            foreach (var item in scalers)
            {
                item.matchWidthOrHeight = 1f;
            }
        }



    }

    void Start()
    {
        // Parsed once, so later changes to the tips time setting do not reach this instance.
        holdTime = float.Parse(MyInfoData.getTipsTime());
    }
    void Update()
    {

    }
    void OnDestroy()
    {
        // Clearing the static reference keeps callers from reaching a destroyed overlay through
        // instance.
        instance = null;
    }


    [ContextMenu("show")]
    public void show(int sceneIndex)
    {
        // All groups start hidden, so only the group chosen below becomes visible. If no record is
        // returned or its style is not "1" to "7", the overlay shows no tip.
        styleGroup1.alpha = 0;
        styleGroup2.alpha = 0;
        styleGroup3.alpha = 0;
        styleGroup4.alpha = 0;
        styleGroup5.alpha = 0;
        styleGroup6.alpha = 0;
        styleGroup7.alpha = 0;

        // The counter is incremented before the lookup, so the first game reads ordered tip "1",
        // the second "2", and so on until gameCount equals the ordered tip count. For example,
        // with 3 ordered tips, games 1 to 3 get tips 1 to 3 and every later load uses a random
        // tip.
        if (GlobalPersistanceData.Instance.gameCount < MyInfoData.getTipsByOrderCount())
        {
            GlobalPersistanceData.Instance.gameCount++;

            TipsByOrder _tipsByOrder = MyInfoData.getTipsByOrder(GlobalPersistanceData.Instance.gameCount.ToString());
            // A missing ordered record still uses up its count, so that game shows no tip.
            if(_tipsByOrder != null)
            {
                if(_tipsByOrder.style == "1")
                {
                    styleGroup1.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByOrder.sprite);
                    // If the sprite fails to load, the group is already visible, but its image and
                    // text keep whatever they held from an earlier show.
                    if(sprite != null)
                    {
                        style1_image.sprite = sprite;
                        // Style 1 shows the whole localized text in one field without splitting
                        // it.
                        style1_content.text = MainMenuUICtrl.getContentTxt(_tipsByOrder.content);
                    }

                }else
                if (_tipsByOrder.style == "2")
                {
                    styleGroup2.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByOrder.sprite);
                    if (sprite != null)
                    {
                        style2_image.sprite = sprite;

                        // The localized text is split on underscores, one piece per Text field.
                        // Pieces beyond the third are ignored, and fewer pieces leave the
                        // remaining fields with their previous text. For example, "a_b" sets the
                        // first two lines and leaves the third unchanged.
                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByOrder.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style2_content_1.text = content[i];
                            }
                            else if (i == 1)
                            {
                                style2_content_2.text = content[i];
                            }
                            else if (i == 2)
                            {
                                style2_content_3.text = content[i];
                            }
                        }
                    }
                }else
                if (_tipsByOrder.style == "3")
                {
                    styleGroup3.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByOrder.sprite);
                    if (sprite != null)
                    {
                        style3_image.sprite = sprite;

                        // Style 3 takes up to four pieces, and any fifth piece onward is dropped.
                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByOrder.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style3_content_1.text = content[i];
                            }
                            else if (i == 1)
                            {
                                style3_content_2.text = content[i];
                            }
                            else if (i == 2)
                            {
                                style3_content_3.text = content[i];
                            }
                            else if (i == 3)
                            {
                                style3_content_4.text = content[i];
                            }
                        }
                    }
                }else
                if (_tipsByOrder.style == "4")
                {
                    styleGroup4.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByOrder.sprite);
                    if (sprite != null)
                    {
                        style4_image.sprite = sprite;

                        // Style 4 takes up to two pieces.
                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByOrder.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style4_content_1.text = content[i];
                            }
                            else if (i == 1)
                            {
                                style4_content_2.text = content[i];
                            }
                        }
                    }
                }else
                if (_tipsByOrder.style == "5")
                {
                    styleGroup5.alpha = 1;

                    sprite = Resources.Load<Sprite>(_tipsByOrder.sprite);
                    if (sprite != null)
                    {
                        style5_image.sprite = sprite;

                        // Only the first piece is shown, so text containing underscores is cut at
                        // the first one. Style 6 below behaves the same way.
                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByOrder.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style5_content_1.text = content[i];
                            }
                        }
                    }
                }else
                if (_tipsByOrder.style == "6")
                {
                    styleGroup6.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByOrder.sprite);
                    if (sprite != null)
                    {
                        style6_image.sprite = sprite;

                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByOrder.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style6_content_1.text = content[i];
                            }
                        }
                    }
                }else
                if (_tipsByOrder.style == "7")
                {
                    styleGroup7.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByOrder.sprite);
                    if (sprite != null)
                    {
                        style7_image.sprite = sprite;

                        // Style 7 takes up to four pieces, with the same splitting rules as style
                        // 3.
                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByOrder.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style7_content_1.text = content[i];
                            }
                            else if (i == 1)
                            {
                                style7_content_2.text = content[i];
                            }
                            else if (i == 2)
                            {
                                style7_content_3.text = content[i];
                            }
                            else if (i == 3)
                            {
                                style7_content_4.text = content[i];
                            }
                        }
                    }
                }

            }
        }else
        {

            // The random branch repeats the ordered one style by style, reading from a
            // TipsByRandom record. A change to how one style is filled needs the same change in
            // both branches. This branch does not touch gameCount.
            TipsByRandom _tipsByRandom = MyInfoData.getTipsByRandom();
            if(_tipsByRandom != null)
            {
                if (_tipsByRandom.style == "1")
                {
                    styleGroup1.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByRandom.sprite);
                    if (sprite != null)
                    {
                        style1_image.sprite = sprite;
                        style1_content.text = MainMenuUICtrl.getContentTxt(_tipsByRandom.content);
                    }

                }
                else
                if (_tipsByRandom.style == "2")
                {
                    styleGroup2.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByRandom.sprite);
                    if (sprite != null)
                    {
                        style2_image.sprite = sprite;

                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByRandom.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style2_content_1.text = content[i];
                            }
                            else if (i == 1)
                            {
                                style2_content_2.text = content[i];
                            }
                            else if (i == 2)
                            {
                                style2_content_3.text = content[i];
                            }
                        }
                    }
                }
                else
                if (_tipsByRandom.style == "3")
                {
                    styleGroup3.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByRandom.sprite);
                    if (sprite != null)
                    {
                        style3_image.sprite = sprite;

                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByRandom.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style3_content_1.text = content[i];
                            }
                            else if (i == 1)
                            {
                                style3_content_2.text = content[i];
                            }
                            else if (i == 2)
                            {
                                style3_content_3.text = content[i];
                            }
                            else if (i == 3)
                            {
                                style3_content_4.text = content[i];
                            }
                        }
                    }
                }
                else
                if (_tipsByRandom.style == "4")
                {
                    styleGroup4.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByRandom.sprite);
                    if (sprite != null)
                    {
                        style4_image.sprite = sprite;

                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByRandom.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style4_content_1.text = content[i];
                            }
                            else if (i == 1)
                            {
                                style4_content_2.text = content[i];
                            }
                        }
                    }
                }
                else
                if (_tipsByRandom.style == "5")
                {
                    styleGroup5.alpha = 1;

                    sprite = Resources.Load<Sprite>(_tipsByRandom.sprite);
                    if (sprite != null)
                    {
                        style5_image.sprite = sprite;

                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByRandom.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style5_content_1.text = content[i];
                            }
                        }
                    }
                }
                else
                if (_tipsByRandom.style == "6")
                {
                    styleGroup6.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByRandom.sprite);
                    if (sprite != null)
                    {
                        style6_image.sprite = sprite;

                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByRandom.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style6_content_1.text = content[i];
                            }
                        }
                    }
                }
                else
                if (_tipsByRandom.style == "7")
                {
                    styleGroup7.alpha = 1;
                    sprite = Resources.Load<Sprite>(_tipsByRandom.sprite);
                    if (sprite != null)
                    {
                        style7_image.sprite = sprite;

                        string[] content = MainMenuUICtrl.getContentTxt(_tipsByRandom.content).Split(new char[] { '_' });
                        for (int i = 0; i < content.Length; i++)
                        {
                            if (i == 0)
                            {
                                style7_content_1.text = content[i];
                            }
                            else if (i == 1)
                            {
                                style7_content_2.text = content[i];
                            }
                            else if (i == 2)
                            {
                                style7_content_3.text = content[i];
                            }
                            else if (i == 3)
                            {
                                style7_content_4.text = content[i];
                            }
                        }
                    }
                }
            }
        }

        // Stopping by name before restarting means a second show call during a load drops the
        // earlier sequence, including its pending startGameEvt calls and sprite unload. The string
        // form is required because StopCoroutine by name only finds coroutines started by name.
        StopCoroutine("TipsRotine");
        StartCoroutine("TipsRotine",sceneIndex);
    }

    /// <summary>
    /// Runs the whole loading sequence for one scene index. It mixes deltaTime-driven fades and
    /// slider fill with fixed frame waits.
    /// </summary>
    IEnumerator TipsRotine(int index)
    {
        time = 0;
        slider.value = 0;
        // The overlay blocks input from the first frame of the fade-in until the fade-out ends.
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
        while (time < 0.2f)
        {
            time += Time.deltaTime;
            // Values within 0.001 of 0.2 are snapped so that the division below gives exactly 1 on
            // that frame.
            if (Mathf.Abs(time - 0.2f) <= 0.001f)
            {
                time = 0.2f;
            }
            canvasGroup.alpha = time / 0.2f;
            yield return null;
        }
        // The returned operation is not kept and activation is left on, so the new scene switches
        // in as soon as it is ready. The overlay stays because of DontDestroyOnLoad.
        SceneManager.LoadSceneAsync(index);

        // Six frames pass between starting the load and checking for GameCtrl, or before starting
        // the slider when the index is 0.
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;

        yield return null;


        // Scene index 0 skips waiting for GameCtrl and both startGameEvt calls.
        if (index != 0)
        {
            // Polls once per frame with no time limit. If GameCtrl.instance stays null, the
            // coroutine remains here and the overlay stays up.
            while (GameCtrl.instance == null)
            {
                yield return null;
            }
            yield return null;
yield return null;
            startGameEvt.Invoke(false);
        }
        time = 0;
        // The slider goes from 0 to 1 over holdTime seconds measured by deltaTime. For example,
        // holdTime 2 at 60 fps takes about 120 frames. With holdTime 0 the loop is skipped, so no
        // division by zero occurs.
        while (time < holdTime)
        {
            time += Time.deltaTime;

            if (Mathf.Abs(time - holdTime) <= 0.001f)
            {
                time = holdTime;

            }
            slider.value = time / holdTime;
            yield return null;
        }


        // Fixed half-second pause with the slider full before the fade-out.
        yield return new WaitForSeconds(0.5f);

        time = 0;
        while (time < 0.2f)
        {
            time += Time.deltaTime;

            if(Mathf.Abs(time - 0.2f) <= 0.001f)
            {
                time = 0.2f;
            }
            // Alpha falls from 1 to 0 as time goes from 0 to 0.2. For example, time 0.05 gives
            // 0.75.
            canvasGroup.alpha = (0.2f - time) / 0.2f;
            yield return null;
        }



        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;

        // Releases the sprite loaded by show. The field is then cleared so a later run does not
        // try to unload the same asset again.
        if(sprite != null)
        {
            Resources.UnloadAsset(sprite);
        }
        sprite = null;
        // Two frames pass after the overlay stops blocking input, and then the second event is
        // raised.
        yield return null;
        yield return null;

        if (index != 0)
        {
            startGameEvt.Invoke(true);
        }



    }
}

/// <summary>
/// UnityEvent&lt;T&gt; is abstract, so a concrete subclass is needed to create startGameEvt.
/// </summary>
public class StartGameEvent : UnityEvent<bool>
{

}
