/*
 * Drives whole game runs through Host.Play and checks the printed output of the menu scene's jobs
 * and of the objects that live across scenes: saving and loading, music, the back key and quit
 * prompt, the network and no-fill panels, the settings and language panels, the loading screens,
 * login streaks, achievements, upgrades, the rate prompt and analytics. Each Play call takes
 * script commands in order and returns everything printed. Read-outs are picked out of that output
 * with Host.Lines and Value. A second Play on the same Host reuses its DataPath, which lets tests
 * check what one run saved by reading it in the next. SaveEs2 seeds that same file before the
 * first run.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Issue 9: the first scene's jobs and the persistent services, each run through the host.</summary>
public class MenuJobsTests
{
    /// <summary>The value a "get" or "call" read-out printed.</summary>
    public static string Value(string output, string path) =>
        Host.Lines(output, path + " ").Select(l => l.Substring(l.IndexOf(' ', path.Length + 1) + 1)).LastOrDefault();

    /// <summary>Writes saved values by hand into the ES2 stand-in's file (values in ES2's JSON).</summary>
    public static void SaveEs2(Host h, string json)
    {
        // The folder may not exist before the first Play, so it is created before the file is
        // written; SaveEs2 must run before Play for the boot load to see the values.
        Directory.CreateDirectory(h.DataPath);
        // The json replaces any saved file whole. Callers write each string value as a quoted JSON
        // string inside the JSON text, hence the escaped quotes around the timestamps.
        File.WriteAllText(Path.Combine(h.DataPath, "ES2.json"), json);
    }

    /// <summary>
    /// Local time moved back by the given hours, to the second and with no zone. For example,
    /// Ago(30) is a stamp thirty hours before now, which the login tests treat as the previous day.
    /// </summary>
    static string Ago(double hours) => DateTime.Now.AddHours(-hours).ToString("yyyy-MM-ddTHH:mm:ss");

    /// <summary>
    /// Value skips the token that follows the path and returns the rest of the line, so values with
    /// spaces survive: a line shaped like "P = [a, b]" gives "[a, b]". With several read-outs the
    /// last one wins, and with none it returns null.
    /// </summary>
    [Fact]
    public void BootLoadsOnceSavesOnFocusLossAndReadsBack()
    {
        var h = new Host();
        // "focus off" is what triggers the save here, and "prefs" prints the saved keys, so the
        // ES2 and PlayerPrefs lines checked below come from that dump.
        var first = h.Play("slider Canvas/Settings/SFXSlider 0.25", "focus off", "prefs", "focus on");
        // The boot jobs must run exactly once per run, even though focus comes back twice.
        Assert.Single(Host.Lines(first, "RewardManager Init"));
        Assert.Contains("ES2 offlineCloseTime", first);
        Assert.Contains("ES2 TankUpgradeManager_dicTankLevel", first);
        Assert.Contains("PlayerPrefs GA_PlayTimes", first);
        // At Init, at the launch focus and again on focus on.
        Assert.Equal(3, Host.Lines(first, "OfflineRewardMgr offline seconds").Length);
        // A fresh Play on the same host starts from the saved file, so the 0.25 set in the first
        // run must be read back here.
        Assert.Equal("0.25", Value(h.Play("get GlobalPersistanceData.Instance.SFXVolume"), "GlobalPersistanceData.Instance.SFXVolume"));
    }

    [Fact]
    public void MusicPlaysMenuThenGameAndFollowsTheVolume()
    {
        // One frame lets the menu playlist start; "play 1" with six seconds then gets past the
        // loading screen into the match, where the playlist is read again.
        var o = new Host().Play("frames 1", "get MusicCtrl.playlistController.currentPlaylist", "slider Canvas/Settings/SFXSlider 0.3",
            "get MasterAudio.PlaylistMasterVolume", "guidance off", "play 1", "seconds 6", "get MusicCtrl.playlistController.currentPlaylist");
        // Each read-out keeps only its last word, so the playlists come back in order, menu first.
        Assert.Equal(new[] { "mainmenu", "game" }, Host.Lines(o, "MusicCtrl.playlistController.currentPlaylist").Select(l => l.Split(' ').Last()));
        Assert.Equal("0.3", Value(o, "MasterAudio.PlaylistMasterVolume"));
    }

    [Fact]
    public void BackKeyInMatchPausesAndNoResumes()
    {
        // A back press is key down, one frame, then key up. While the pause prompt shows, time is
        // stopped and the AI flag is off; "no" must restore both.
        var o = new Host().Play("guidance off", "mode Endless", "play 1", "seconds 6", "key Escape down", "frames 1", "key Escape up", "seconds 1",
            "get Time.timeScale", "get TestCtrl.instance.ai移动", "click AndroidBack/backGoup/noBt", "seconds 1", "get Time.timeScale", "get TestCtrl.instance.ai移动");
        Assert.Equal(new[] { "0", "1" }, Host.Lines(o, "Time.timeScale").Select(l => l.Split(' ').Last()));
        Assert.Equal(new[] { "False", "True" }, Host.Lines(o, "TestCtrl.instance.ai移动").Select(l => l.Split(' ').Last()));
        // The battle map has the backdrop's shadowBar, which the prompt looks up by name.
        Assert.DoesNotContain("Exception", o);
        // From scene 5 the first back press lands on scene 0, and the later "yes" on the prompt
        // must quit the application.
        var five = new Host().Play("scene 5", "seconds 1", "key Escape down", "frames 1", "key Escape up", "seconds 1", "get SceneManager.active",
            "key Escape down", "frames 1", "key Escape up", "seconds 1", "click AndroidBack/backGoup/yesBt");
        Assert.Equal("0", Value(five, "SceneManager.active"));
        Assert.Contains("Application.Quit", five);
    }

    [Fact]
    public void NoOnTheQuitPromptMidFadeLeavesTheBackKeyWorking()
    {
        // The same press sequence is used twice: before and after the prompt is dismissed.
        var back = new[] { "key Escape down", "frames 1", "key Escape up" };
        // "no" is clicked only three frames after the press, while the prompt is still fading in;
        // the second press must still open it fully and stop time, giving alpha 1 and timeScale 0.
        var o = new Host().Play(new[] { "guidance off", "play 1", "seconds 6" }.Concat(back).Concat(new[] { "frames 3", "click AndroidBack/backGoup/noBt", "seconds 1" })
            .Concat(back).Concat(new[] { "seconds 1", "get AndroidBack.instance.backGoup.alpha", "get Time.timeScale" }).ToArray());
        Assert.Equal("1", Value(o, "AndroidBack.instance.backGoup.alpha"));
        Assert.Equal("0", Value(o, "Time.timeScale"));
    }

    [Fact]
    public void NoNetworkPanelAndNoFillRetry()
    {
        // With the network off the panel starts shown and tappable; "later" must fade it to alpha
        // 0 within a second.
        var o = new Host().Play("net off", "show NetWork", "click NetWork/laterBt", "seconds 1", "show NetWork");
        Assert.Equal(new[] { "NetWork alpha=1 interactable", "NetWork alpha=0" }, Host.Lines(o, "NetWork alpha"));
        // The settings button must close the panel too.
        Assert.Contains("NetWork alpha=0", new Host().Play("net off", "click NetWork/goSetBt", "seconds 1", "show NetWork"));
        // Three enemy kills and then lethal damage to the player end the match and bring up the
        // revive offer. The video ad is made unplayable so that reviving opens the no-fill panel,
        // and it is made playable again afterwards.
        var fill = new Host().Play("guidance off", "mode Endless", "play 1", "seconds 10", "hurt 100 1000 1", "hurt 101 1000 1", "hurt 200 1000 1",
            "frames 3", "hurt 1 1000", "seconds 3", "call IAP_Ad.SetIsVideoADPlayable false", "click Canvas/GameOverUI/reviveCanvasGroup/reviveUIBtn",
            "seconds 1", "show NetWork/NoFill", "call IAP_Ad.SetIsVideoADPlayable true", "seconds 1");
        // Every output line gets two leading spaces, so this matches only a line that is exactly
        // "NoFill". Trimming '\r' keeps the match working when the output has CRLF line ends.
        Assert.Contains("  NoFill", fill.Split('\n').Select(l => "  " + l.TrimEnd('\r')));
        Assert.Contains("AdCallbackRevive clickNotDone", fill);
        Assert.DoesNotContain("Exception", fill);
    }

    [Fact]
    public void NoFillPanelOpenedAgainKeepsItsOwnTimeout()
    {
        // Closed with "later" and opened again: the first opening's timeout neither shows the tip nor closes the panel.
        var o = new Host().Play("guidance off", "play 1", "seconds 10", "hurt 100 1000 1", "hurt 101 1000 1", "hurt 200 1000 1", "frames 3", "hurt 1 1000",
            "seconds 3", "nofill on", "call IAP_Ad.SetIsVideoADPlayable false", "click Canvas/GameOverUI/reviveCanvasGroup/reviveUIBtn", "seconds 1",
            "click NetWork/laterBt", "seconds 1", "click Canvas/GameOverUI/reviveCanvasGroup/reviveUIBtn", "seconds 3.5", "show NetWork");
        // Removing '\r' lets the multi-line expectation match either line ending. At 3.5 seconds
        // after the second opening, the panel must still be open and its tip hidden.
        Assert.Contains("NetWork alpha=1 interactable\n  NoFill\n    tip (inactive)", o.Replace("\r", ""));
    }

    [Fact]
    public void OnlyThePersistentObjectsGoIntoBattleAndBack()
    {
        // This mixes menu state (prices and panels) with a full match and a return to the menu. It
        // then starts a second match, so duplicates of persistent objects or listeners would show
        // up in the checks below.
        var o = new Host().Play("show LoadingUICtrl", "show Canvas/SelectLanguage", "call LocalMoney.instance.SetLocalMoneyDic commodity19 US$4.99 4.99 USD",
            "guidance off", "mode Endless", "play 1", "seconds 6", "show Canvas/Settings", "hurt 1 500", "seconds 3", "click Canvas/GameOverUI/gameOverCanvasGroup/backtoMainUIBtn",
            "seconds 5", "show LoadingUICtrl/slider", "get LoadingUICtrl.instance.slider.value", "get LocalMoney.instance.goodOfPriceDic", "play 1", "seconds 1",
            "get GameEvent.eventTimming.listenerCount");
        // At launch the loading screen is hidden and the language panel neither shows nor takes taps.
        Assert.Contains("LoadingUICtrl alpha=0\n", o.Replace("\r", ""));
        Assert.Contains("SelectLanguage alpha=0\n", o.Replace("\r", ""));
        // The menu canvas stays in its scene; back in the menu there is one loading screen, and the prices set in the menu are kept.
        Assert.Contains("bad command: show Canvas/Settings", o);
        // Exactly one slider line may appear, and it must match the loading screen's own slider
        // value, so a second loading screen would fail here.
        Assert.Equal("slider value=" + Value(o, "LoadingUICtrl.instance.slider.value"), Host.Lines(o, "slider value=").Single());
        // goodOfPriceDic prints as the pair of commodity id and formatted price.
        Assert.Equal("[commodity19, US$4.99]", Value(o, "LocalMoney.instance.goodOfPriceDic"));
        // The next match has one countdown.
        Assert.Equal("1", Value(o, "GameEvent.eventTimming.listenerCount"));
    }

    [Fact]
    public void SettingsPanelSavesAndRestoresItsControls()
    {
        var h = new Host();
        // The panel is opened and given a second to fade in before it is checked and the controls
        // are changed; closing it also waits a second for the fade-out.
        var o = h.Play("click Canvas/OpenBTN", "seconds 1", "show Canvas/Settings", "slider Canvas/Settings/SFXSlider 0",
            "toggle Canvas/Settings/LeftHandedToggle on", "click Canvas/Settings/CloseBTN", "seconds 1", "show Canvas/Settings");
        Assert.Equal(new[] { "Settings alpha=1 interactable", "Settings alpha=0" }, Host.Lines(o, "Settings alpha"));
        // The analytics line format is pipe-separated.
        Assert.Contains("GA GameFlow | x | 1", o);
        // A second run on the same host must rebuild the panel from saved values. With left-handed
        // on, the joystick in the match sits on the right.
        var again = h.Play("show Canvas/Settings", "guidance off", "play 1", "seconds 6", "get ETCJoystick.joystickArea");
        Assert.Contains("  SFXSlider value=0", again);
        Assert.Equal("Right", Value(again, "ETCJoystick.joystickArea"));
        Assert.Contains("  LeftHandedToggle on=True", again);
    }

    [Fact]
    public void LanguageChoiceIsSavedAndUsed()
    {
        var h = new Host();
        // Picking the simplified Chinese toggle must switch the text lookup at once; closing the
        // panel must hide it.
        var o = h.Play("click Canvas/Settings/openSelectLanguage", "seconds 1", "toggle Canvas/SelectLanguage/CNSimple on",
            "call MainMenuUICtrl.getContentTxt 153", "click Canvas/SelectLanguage/closeBtn", "get SelectLanguage.Instance.canvasGroup.alpha");
        // Text id 153 is looked up in the chosen language.
        Assert.Equal("加载中", Value(o, "MainMenuUICtrl.getContentTxt"));
        Assert.Equal("0", Value(o, "SelectLanguage.Instance.canvasGroup.alpha"));
        // A new run gives the same text, so the language choice was saved.
        Assert.Equal("加载中", Value(h.Play("call MainMenuUICtrl.getContentTxt 153"), "MainMenuUICtrl.getContentTxt"));
    }

    [Fact]
    public void LoadingScreenHoldsTheMatchUntilTheBarFills()
    {
        // One second in, the loading screen still holds the match and shows the first game's tip.
        // After four more seconds the bar has filled and the match runs.
        var o = new Host().Play("guidance off", "play 1", "seconds 1", "get GameCtrl.instance.running", "get LoadingUICtrl.instance.style1_content.text",
            "seconds 4", "get GameCtrl.instance.running", "prefs");
        Assert.Equal(new[] { "False", "True" }, Host.Lines(o, "GameCtrl.instance.running").Select(l => l.Split(' ').Last()));
        Assert.Equal("Drag the joystick to move your tank", Value(o, "LoadingUICtrl.instance.style1_content.text"));
        // Starting the match counts it in the saved game total.
        Assert.Contains("ES2 gameCount = 1", o);
    }

    [Fact]
    public void SceneOverlayFillsAndActivatesTheScene()
    {
        // Showing the overlay for scene 2 from inside the match: after 20 frames it shows its
        // first dot text while scene 1 is still active, and within three more seconds scene 2
        // becomes active.
        var o = new Host().Play("guidance off", "play 1", "seconds 6", "call LoadingScenesCtrl.instance.Show 2", "frames 20", "show Canvas/LoadingScenesCtrl",
            "get SceneManager.active", "seconds 3", "get SceneManager.active");
        Assert.Contains("  laodingTxt text=\"Loading.\"", o);
        Assert.Equal(new[] { "1", "2" }, Host.Lines(o, "SceneManager.active").Select(l => l.Split(' ').Last()));
    }

    [Fact]
    public void NextDayLoginAddsAStreakDayAndAGift()
    {
        var h = new Host();
        // The last login is 30 hours back with a streak of 3; boot must raise the streak to 4 and
        // flag a new gift pack.
        SaveEs2(h, "{\"MyLoginTime\":\"\\\"" + Ago(30) + "\\\"\",\"MyAccLoginDay\":\"3\"}");
        var o = h.Play("prefs", "get LogicAccDayCtrl.instance.GiftTimeSp");
        Assert.Contains("ES2 MyAccLoginDay = 4", o);
        Assert.Contains("ES2 NewGiftPackge = true", o);
        // The gift timer is a time span that must not exceed one day.
        Assert.True(TimeSpan.Parse(Value(o, "LogicAccDayCtrl.instance.GiftTimeSp")) <= TimeSpan.FromHours(24));
    }

    [Fact]
    public void AchievementCountersRiseAndTheBestKillTipShows()
    {
        // Five enemy kills and then the player's death end the match. The tip shown must be the
        // single-match kill achievement's text.
        var o = new Host().Play("guidance off", "mode Endless", "play 1", "seconds 10", "hurt 100 1000 1", "hurt 101 1000 1", "hurt 200 1000 1",
            "hurt 201 1000 1", "hurt 300 1000 1", "frames 3", "hurt 1 1000", "seconds 1", "get AchievementGameCtrl.instance.tipTxt.text", "prefs");
        Assert.Equal("单局杀人数", Value(o, "AchievementGameCtrl.instance.tipTxt.text"));
        Assert.Contains("ES2 MyKillCount = 5", o);
        Assert.Contains("ES2 MyGameCount = 1", o);
        // Only the first kill-count tip threshold is marked shown.
        Assert.Contains("ES2 MyKillBestCountTip = [true,false,false,false]", o);
    }

    [Fact]
    public void TankUpgradeTimerRaisesTheLevelAndTheRedDotFollowsCoins()
    {
        // The red dot follows coins: off at first, on after 100 coins are added. The upgrade timer
        // is started for tank 1 with the timer's objects given by path and the three numbers after
        // them.
        var o = new Host().Play("get TankUpgradeManager.isShowPoint.Value", "call GlobalPersistanceData.AddCoin 100", "get TankUpgradeManager.isShowPoint.Value",
            "call MonoCtl.Instance.TankUpgradePage_StartTimming 1 Canvas/UpgradeTiming/timing Canvas/UpgradeTiming/timingAd Canvas/UpgradeTiming/timingTxt 3 60 0",
            "seconds 5", "show Canvas/UpgradeTiming", "focus off", "prefs");
        Assert.Equal(new[] { "False", "True" }, Host.Lines(o, "TankUpgradeManager.isShowPoint.Value").Select(l => l.Split(' ').Last()));
        // After five seconds the timer text reads zero.
        Assert.Contains("  timingTxt text=\"00:00\"", o);
        // A focus loss saves the tank's raised level.
        Assert.Contains("ES2 TankUpgradeManager_dicTankLevel = {\"1\":1}", o);
    }

    [Fact]
    public void BufferCardShowsWhileChargedAndPricesAreKept()
    {
        // A charge of 3 shows the gold buffer card, and adding -3 brings it to zero and hides it.
        var o = new Host().Play("call PlayerBufferCtrl.Instance.AddCoinBufffer 2 3", "show Canvas/BufferBar", "call PlayerBufferCtrl.Instance.AddCoinBufffer 2 -3",
            "show Canvas/BufferBar", "call LocalMoney.instance.SetLocalMoneyDic commodity19 US$4.99 4.99 USD", "get LocalMoney.instance.goodOfPriceDic");
        Assert.Equal(new[] { "  bufferGold", "  bufferGold (inactive)" }, Host.Lines(o, "  bufferGold"));
        Assert.Equal("[commodity19, US$4.99]", Value(o, "LocalMoney.instance.goodOfPriceDic"));
    }

    [Fact]
    public void RatePromptArmsAfterFiveMinutesAndNotificationReadsItsSwitch()
    {
        var h = new Host();
        // The rate stamp is two days old and notifications are saved as on.
        SaveEs2(h, "{\"lastPlayTimeStoreKit\":\"\\\"" + Ago(48) + "\\\"\",\"isNotification\":\"true\"}");
        // 299 seconds is just before the five-minute mark and 301 just after it, so isArriveTime
        // must flip between the two read-outs.
        var o = h.Play("get Notification.isNotifi", "seconds 299", "get UnityStoreKitMgr.Instance.isArriveTime", "seconds 2",
            "get UnityStoreKitMgr.Instance.isArriveTime", "call UnityStoreKitMgr.Instance.GoComment", "prefs");
        Assert.Equal("True", Value(o, "Notification.isNotifi"));
        Assert.Equal(new[] { "False", "True" }, Host.Lines(o, "UnityStoreKitMgr.Instance.isArriveTime").Select(l => l.Split(' ').Last()));
        // Opening the rating page saves that the prompt was shown.
        Assert.Contains("ES2 hasShowComment = true", o);
    }

    [Fact]
    public void QuitPromptYesEndsTheGameAndTheRateTimerArmsOnALaterDay()
    {
        var h = new Host();
        var back = new[] { "key Escape down", "frames 1", "key Escape up", "seconds 1" };
        // The first press opens the quit prompt; the second press's result is not checked. "yes"
        // then ends the program, so the last read-out is never printed.
        var o = h.Play(back.Concat(back).Concat(new[] { "click AndroidBack/backGoup/yesBt", "get Time.timeScale" }).ToArray());
        // The program ends after the frame: OnApplicationQuit, then each object's OnDestroy (the rate prompt's stamp is saved).
        Assert.Contains("OnApplicationQuit", o);
        Assert.DoesNotContain("Time.timeScale", o);
        var file = Path.Combine(h.DataPath, "ES2.json");
        // The saved file keeps the stamp as an escaped quoted string after a colon and a space.
        // The capture takes the characters up to the next backslash, giving the bare timestamp.
        var stamp = Regex.Match(File.ReadAllText(file), @"lastPlayTimeStoreKit"": ""\\""([^\\]+)").Groups[1].Value;
        // The next day: the stamp is a day old.
        File.WriteAllText(file, File.ReadAllText(file).Replace(stamp, Ago(24)));
        // That boot must arm the rate timer.
        Assert.Equal("True", Value(h.Play("get UnityStoreKitMgr.Instance.isTiming"), "UnityStoreKitMgr.Instance.isTiming"));
    }

    [Fact]
    public void AnalyticsSendFailsAndBasicEventsAreQueuedAgain()
    {
        // A first start: the device answers its id, so the events go out (and, with no receiver here, fail).
        var o = new Host().Play("focus off", "focus on", "wait 1");
        Assert.Contains("GA GameFlow | a | 1", o);
        // Exactly one send carries the device id with the GameFlow category.
        Assert.Single(Host.Lines(o, "hwanalytics country logevent"), l => l.Contains("device_id = 0123456789abcdef,category=GameFlow"));
        // More than one launch event shows that the failed basic events were queued again; the
        // whole output is the failure message.
        Assert.True(Host.Lines(o, "hwanalytics country logevent").Count(l => l.Contains("category=lanuch")) > 1, o);
        // The failed send must be logged as an error.
        Assert.Contains("hwanalytics country logerror:", o);
    }
}
