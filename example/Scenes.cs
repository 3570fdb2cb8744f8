using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;

/// <summary>
/// The scenes' contents, built in code as the editor would have placed them: the objects, and the
/// field values the scenes set. Null object fields are left to the engine's placeholders.
/// </summary>
static class Scenes
{
    public static void Register()
    {
        // The project's layer settings, which the scripts look up by name (LayerCtrl).
        EngineHost.SetLayerName(8, "Tank"); EngineHost.SetLayerName(9, "Scene");
        EngineHost.SetLayerName(10, "Wood"); EngineHost.SetLayerName(11, "Magnet");
        // The tanks' character objects (CreateTankViewSystem) stay out of the collisions of the
        // shells, which fly on Default.
        EngineHost.SetLayerName(12, "Character"); Physics.IgnoreLayerCollision(12, 0);
        EngineHost.RegisterScene(0, First);
        for (int i = 1; i <= 4; i++) EngineHost.RegisterScene(i, Battle);
        // The offline scene shows the network dialog, which looks its backdrop's shadowBar up by name.
        EngineHost.RegisterScene(5, () => Add<Image>("shadowBar", Canvas()));
    }

    static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    /// <summary>Makes each object of a slash path that is missing under root; returns the last.</summary>
    static GameObject Path(Transform root, string path)
    {
        foreach (var part in path.Split('/'))
        {
            var child = root.Find(part);
            root = child != null ? child : Go(part, root).transform;
        }
        return root.gameObject;
    }

    static Text TextAt(Transform root, string path)
    {
        return Path(root, path).AddComponent<Text>();
    }

    /// <summary>
    /// A panel of a screen (its CanvasGroup field, hidden at first) holding the screen's buttons of
    /// those Button fields, as the layout nests them: a hidden panel's buttons take no taps.
    /// </summary>
    static CanvasGroup Panel(MonoBehaviour screen, string group, params string[] buttons)
    {
        const BindingFlags fields = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        var g = Add<CanvasGroup>(group, screen.transform);
        g.alpha = 0;
        g.interactable = g.blocksRaycasts = false;
        screen.GetType().GetField(group, fields).SetValue(screen, g);
        foreach (var b in buttons) screen.GetType().GetField(b, fields).SetValue(screen, Add<Button>(b, g.transform));
        return g;
    }

    /// <summary>A slider that the settings panel hooks a PointerDown trigger to.</summary>
    static Slider SliderWithTrigger(string name, Transform parent)
    {
        var s = Add<Slider>(name, parent);
        s.gameObject.AddComponent<EventTrigger>();
        return s;
    }

    static Transform Canvas(string name = "Canvas")
    {
        var c = Go(name);
        c.AddComponent<Canvas>();
        c.AddComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
        return c.transform;
    }

    /// <summary>Build index 0: the persistent services, the settings and language panels.</summary>
    static void First()
    {
        // Init saves every system on focus loss and quit, in a match too: it sits on the object that
        // AndroidBack keeps across scenes (a later copy is destroyed, and Init's guard skips its setup).
        var back = Go("AndroidBack");
        back.AddComponent<Init>();
        var music = Add<MusicCtrl>("MusicCtrl");
        music.playListCtrl = Add<PlaylistController>("playListCtrl", music.transform).gameObject;
        Panel(back.AddComponent<AndroidBack>(), "backGoup", "noBt", "yesBt");

        var ui = Canvas();
        Add<Image>("shadowBar", ui);
        // The network dialog and the loading screen keep themselves across scenes, which only a root
        // object can: each is a canvas of its own. The loading screen starts hidden; it keeps itself
        // with no check for a copy, so it is placed at launch only, as a boot scene would.
        var net = Canvas("NetWork").gameObject.AddComponent<NetWork>();
        net.canvasGroup = net.gameObject.AddComponent<CanvasGroup>();
        var noFill = Go("NoFill", net.transform, false);
        noFill.AddComponent<NoFill>();
        net.noFillObj = noFill;
        if (LoadingUICtrl.instance == null)
        {
            var loading = Canvas("LoadingUICtrl").gameObject.AddComponent<LoadingUICtrl>();
            loading.canvasGroup = loading.gameObject.AddComponent<CanvasGroup>();
            loading.canvasGroup.alpha = 0;
            loading.canvasGroup.interactable = loading.canvasGroup.blocksRaycasts = false;
        }

        // The menu's settings button opens the panel, so it sits outside it.
        var settings = Add<SettingsCtrl>("Settings", ui);
        settings.OpenBTN = Add<Button>("OpenBTN", ui);
        var settingsGroup = settings.gameObject.AddComponent<CanvasGroup>();
        settingsGroup.alpha = 0;
        settingsGroup.interactable = settingsGroup.blocksRaycasts = false;
        settings.SFXSlider = SliderWithTrigger("SFXSlider", settings.transform);
        settings.VFXSlider = SliderWithTrigger("VFXSlider", settings.transform);
        settings.shadowSlider = SliderWithTrigger("shadowSlider", settings.transform);

        var language = Add<SelectLanguage>("SelectLanguage", ui);
        language.canvasGroup = language.gameObject.AddComponent<CanvasGroup>();
        language.canvasGroup.alpha = 0;
        language.canvasGroup.interactable = language.canvasGroup.blocksRaycasts = false;
        var toggles = language.gameObject.AddComponent<ToggleGroup>();
        foreach (Language l in Enum.GetValues(typeof(Language)))
        {
            var item = Add<SelectLanguageItemCtrl>(l.ToString(), language.transform);
            item.language = l;
            item.toggle = item.gameObject.AddComponent<Toggle>();
            item.toggle.group = toggles;
        }

        // The countdown of the missing tank upgrade page (坦克升级系统) that MonoCtl fills.
        var upgrade = Go("UpgradeTiming", ui);
        Add<Image>("timing", upgrade.transform); Add<Image>("timingAd", upgrade.transform); Add<Text>("timingTxt", upgrade.transform);

        Go("LogicAccDayCtrl").AddComponent<LogicAccDayCtrl>();
        Add<BufferBar>("BufferBar", ui);
        Go("Notification").AddComponent<Notification>();

        // The ad and analytics bridges and the store's local prices (LocalMoney) sit on AdMgr's
        // object, which AdMgr keeps across scenes; AdMgr comes last, as it adds the bridges it finds missing.
        var ads = Go("AdMgr");
        ads.AddComponent<LocalMoney>();
        ads.AddComponent<Applpvin_Ads>();
        ads.AddComponent<Fb_Reward1>();
        ads.AddComponent<Fb_Reward2>();
        ads.AddComponent<Fb_Reward3>();
        ads.AddComponent<IronSource_Inter>();
        ads.AddComponent<IronSource_Reward>();
        ads.AddComponent<GameExample>();
        ads.AddComponent<TenJinsdk>();
        ads.AddComponent<AdMgr>();
    }

    /// <summary>Build indices 1 to 4: a battle map and its HUD.</summary>
    static void Battle()
    {
        // The rig places the camera, which sits at its local origin (the shake returns it there).
        var rig = Go("CameraRig");
        rig.transform.position = new Vector3(0, 40, 0);
        var cam = Go("Main Camera", rig.transform);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);

        var init = Add<TankInitCtrl>("TankInitCtrl");
        init.num = 1;
        init.gameModle = GlobalPersistanceData.CurrentGameMode;
        init.initGames = new[] { Resources.Load<GameObject>("BattleHelpers") };

        // The map's size, as its settings give it: the 380 by 380 arena MidLevel spawns in, else 90 by 90.
        float size = GlobalPersistanceData.CurrentGameMode == GlobalPersistanceData.GameMode.MidLevel ? 380 : 90;
        GlobalPersistanceData.xlength = GlobalPersistanceData.ylength = size;
        // The map's ground, on the Scene layer for the tap-to-aim ray; a trigger, so nothing rests on it.
        var ground = Go("Ground");
        ground.layer = LayerMask.NameToLayer("Scene");
        ground.transform.position = new Vector3(0, -0.5f, 0);
        var groundBox = ground.AddComponent<BoxCollider>();
        groundBox.isTrigger = true;
        groundBox.size = new Vector3(size * 2 + 20, 1, size * 2 + 20);
        // The map's walls around the arena.
        for (int i = 0; i < 4; i++)
        {
            var wall = Go("Wall");
            wall.layer = LayerMask.NameToLayer("Scene");
            wall.transform.position = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 1, size / 2 + 1);
            wall.transform.rotation = Quaternion.Euler(0, 90 * i, 0);
            wall.AddComponent<BoxCollider>().size = new Vector3(size + 4, 2, 2);
        }

        var scenes1 = Go("scenes1");
        scenes1.tag = "scenes1";
        Go("P_stop", scenes1.transform, false);
        Go("SpikeWeedTimeCtrl").AddComponent<SpikeWeedTimeCtrl>();
        foreach (var pos in new[] { new Vector3(15, 0, 15), new Vector3(-15, 0, -15), new Vector3(15, 0, -15) })
        {
            var trap = Go("Spikeweed");
            trap.transform.position = pos;
            var box = trap.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(4, 2, 4);
            trap.AddComponent<SpikeweedCtrl>();
        }
        var grass = Go("GrassPatch");
        grass.transform.position = new Vector3(-15, 0, 15);
        var grassCtrl = grass.AddComponent<GrassCtrl>();
        grassCtrl.id = 1;
        grassCtrl.boxCollider = grass.AddComponent<BoxCollider>();
        grassCtrl.boxCollider.isTrigger = true;
        grassCtrl.boxCollider.size = new Vector3(8, 2, 8);

        var ui = Canvas();
        Add<Image>("shadowBar", ui);
        var hud = Add<GameCanvasGroupCtrl>("GameUI", ui);
        Go("JoystickIcon", hud.transform);
        hud.easyTouchCanvas = Add<CanvasGroup>("EasyTouch", hud.transform);
        Add<ETCJoystick>("Move", hud.easyTouchCanvas.transform);
        hud.ipadUpSkill = SkillHint("ipadUpSkill", hud.transform);
        hud.notIpadUpskill = SkillHint("notIpadUpskill", hud.transform);

        var over = Add<GameOverUIController>("GameOverUI", ui);
        Panel(over, "reviveCanvasGroup", "reviveUIBtnCircle", "reviveUIBtn", "contineBtn");
        Panel(over, "gameOverCanvasGroup", "replayBtn", "reviveBtn", "doubleBtn", "backtoMainUIBtn", "shareBtn", "upgradeBtn", "rewardBt");
        Panel(over, "freePlayGroup", "freeBuyBt", "freeNoBuyBt");
        over.gameOverTip = Add<GameOverTip>("gameOverTip", over.transform);
        TextAt(over.transform, "revive/tip");
        TextAt(over.transform, "revive/deadShow/Image/Text");
        TextAt(over.transform, "Mid/gameover/Text");
        over.coinTexView = Add<TextView>("coinTexView", over.transform);
        over.coinTexView.text = over.coinTexView.gameObject.AddComponent<Text>();

        var prop = Add<PropUICtrl>("PropUI", ui);
        prop.sprite = new Sprite[5];
        for (int i = 0; i < 5; i++) prop.sprite[i] = Resources.Load<Sprite>("UI/revive/" + (5 - i));
        Go("PlayerDiedUI", ui, false).AddComponent<PlayerDiedUICtrl>();
        Add<LoadingScenesCtrl>("LoadingScenesCtrl", ui);
        Go("ManualLockCtrl").AddComponent<ManualLockCtrl>();
    }

    /// <summary>A tutorial skill hint: tip (with its Text) and glow.</summary>
    static GameObject SkillHint(string name, Transform parent)
    {
        var hint = Go(name, parent);
        TextAt(hint.transform, "tip/Text");
        Go("glow", hint.transform);
        hint.SetActive(false);
        return hint;
    }
}
