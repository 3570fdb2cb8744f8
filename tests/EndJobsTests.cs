using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Issue 10: the end-of-match jobs through the host. The player's tank dies through the host's
/// "hurt ID N [BY]" (a mine's health loss), as shells and AI fire would bring it about.
/// </summary>
public class EndJobsTests
{
    /// <summary>An Endless match on map 1, started and past its countdown.</summary>
    public static readonly string[] Endless = { "guidance off", "mode Endless", "play 1", "seconds 6" };
    /// <summary>The player dies with no kills and the results open.</summary>
    public static readonly string[] DieToResults = { "hurt 1 500", "seconds 3" };

    public static string[] Cmds(params object[] parts) =>
        parts.SelectMany(p => p as string[] ?? new[] { (string)p }).ToArray();

    /// <summary>The text shown under a path, as "show" prints it.</summary>
    public static string Text(string output, string name) =>
        Regex.Matches(output, "^\\s*" + Regex.Escape(name) + " text=\"(.*)\"$", RegexOptions.Multiline).Cast<Match>().Last().Groups[1].Value;

    [Fact]
    public void GameOverShowsRankKillsCoinsExpAndTheFirstPlaceBanner()
    {
        // MidLevel: both AIs in and the player die together, so no one survives: rank 1.
        var o = new Host().Play("guidance off", "mode MidLevel", "play 1", "seconds 5", "hurt 100 500 1", "hurt 101 500 1", "hurt 1 500",
            "seconds 1", "show BattleNo1(Clone)", "seconds 4", "show Canvas/GameOverUI", "prefs");
        Assert.Equal("No.1", Text(o, "rankTxt"));
        Assert.Equal("1", Text(o, "rankText"));
        Assert.Equal("2", Text(o, "killCountText"));
        // Coins: 2 kills x 5 + level 1 x 10; exp: kill tier 10 + rank tier 50 + base 10.
        Assert.Equal("+20", Text(o, "goldCountText"));
        Assert.Equal("+70", Text(o, "expTxt"));
        Assert.Contains("ES2 MyCoin = 20", o);
        Assert.Contains("ES2 playerExp = 70", o);
        // The results' setup runs to its end, where the game count is kept.
        Assert.Contains("PlayerPrefs AdMgr_gameCount = 1", o);
    }

    [Fact]
    public void APlayWithNoModeIsEndlessAndItsDeathOpensTheResults()
    {
        var o = new Host().Play(Cmds("guidance off", "play 1", "seconds 6", DieToResults, "get GlobalPersistanceData.CurrentGameMode",
            "show Canvas/GameOverUI/gameOverCanvasGroup"));
        Assert.Contains("GlobalPersistanceData.CurrentGameMode = Endless", o);
        Assert.Contains("gameOverCanvasGroup alpha=1 interactable", o);
    }

    [Fact]
    public void ReviveOfferWatchesAVideoAndRevivesThePlayer()
    {
        var o = new Host().Play(Cmds(Endless, "hurt 100 500 1", "hurt 101 500 1", "hurt 200 500 1", "seconds 1", "hurt 1 500 100", "seconds 3",
            "show Canvas/GameOverUI/reviveCanvasGroup", "click Canvas/GameOverUI/reviveCanvasGroup/reviveUIBtn", "seconds 1", "tanks",
            "show Canvas/GameOverUI/reviveCanvasGroup", "show Canvas/GameUI/MainGameCG", "focus off", "prefs"));
        Assert.Contains("reviveCanvasGroup alpha=1 interactable", o);
        Assert.Contains("AdCallbackRevive clickNotDone", o);
        Assert.Matches("tank 1 MyName health 100/100 level \\d+ exp \\d+ score 3 ", Host.Lines(o, "tank 1 ").Single());
        Assert.EndsWith("reviveCanvasGroup alpha=0", Host.Lines(o, "reviveCanvasGroup").Last());
        Assert.Equal("MainGameCG alpha=1 interactable", Host.Lines(o, "MainGameCG").Single());
        // Init lives through the match and saves on focus loss.
        Assert.Contains("ES2 todayWatchVedio = 1", o);
    }

    [Fact]
    public void OfflineNoReviveOfferAndAnEarlyClosedVideoDoesNotRevive()
    {
        string[] threeKillsThenDeath = { "hurt 100 500 1", "hurt 101 500 1", "hurt 200 500 1", "seconds 1", "hurt 1 500 100", "seconds 3" };
        // Offline no ad loads, so the revive offer (three kills) is not made.
        var off = new Host().Play(Cmds("net off", "click NetWork/laterBt", Endless, threeKillsThenDeath, "click Canvas/GameOverUI/gameOverCanvasGroup/rewardBt",
            "show Canvas/GameOverUI/noadTipCanvasGroup"));
        Assert.Contains("RewardAd admob one load failed:No fill", off);
        Assert.Contains("<color=#0000FFFF>不显示复活</color>", off);
        Assert.DoesNotContain("<color=#0000FFFF>显示复活</color>", off);
        // The results' reward button finds no video and shows the no-ad tip.
        Assert.Contains("noadTipCanvasGroup alpha=1", off);
        // A video closed before its end gives no revive; with no fill, once the loaded videos are spent, asking again opens the no-fill panel.
        var o = new Host().Play(Cmds("closeearly on", Endless, threeKillsThenDeath, "click Canvas/GameOverUI/reviveCanvasGroup/reviveUIBtn", "nofill on", "seconds 1", "tanks",
            "click Canvas/GameOverUI/reviveCanvasGroup/reviveUIBtn", "seconds 1", "click Canvas/GameOverUI/reviveCanvasGroup/reviveUIBtn", "show NetWork"));
        Assert.Contains("AdMgr reward video not finished", o);
        Assert.StartsWith("tank 1 MyName health -400/100 ", Host.Lines(o, "tank 1 ").Single());
        Assert.DoesNotContain("<color=#0000FFFF>revive</color>", o);
        Assert.Contains("  NoFill\n    tip (inactive)", o.Replace("\r", ""));
    }

    [Fact]
    public void HighLevelDeathCountsDownAndRevivesUnderTheRoundTimer()
    {
        var o = new Host().Play("guidance off", "mode HighLevel", "play 1", "seconds 6", "hurt 1 500", "seconds 1", "show Canvas/PropUI",
            "seconds 5", "tanks", "show Canvas/PropUI");
        Assert.Contains("  canvas1 alpha=1 interactable", o);
        Assert.Single(Host.Lines(o, "<color=#0000FFFF>revive</color>"));
        Assert.StartsWith("tank 1 MyName health 100/100 ", Host.Lines(o, "tank 1 ").Single());
        Assert.Matches("^0[45]:\\d\\d$", Text(o, "text"));
    }

    [Fact]
    public void ResultsRewardNeedsAVideoThenGrantsTheGift()
    {
        // Seed 6 before the death rolls the gift (25 gems).
        var o = new Host().Play(Cmds(Endless, "call Random.InitState 6", DieToResults, "call IAP_Ad.SetIsVideoADPlayable false",
            "click Canvas/GameOverUI/gameOverCanvasGroup/rewardBt", "show Canvas/GameOverUI/noadTipCanvasGroup", "call IAP_Ad.SetIsVideoADPlayable true",
            "click Canvas/GameOverUI/gameOverCanvasGroup/rewardBt", "seconds 1", "show Canvas/GameOverUI/hasRewardObj", "prefs"));
        Assert.Contains("noadTipCanvasGroup alpha=1", o);
        Assert.Contains("RewardManager WatchAd: gem x25", o);
        Assert.Contains("ES2 MyGem = 25", o);
        Assert.Equal("hasRewardObj", Host.Lines(o, "hasRewardObj").Single());
    }

    [Fact]
    public void ClickRefusesTheButtonsOfHiddenPanels()
    {
        // In the trial round (seed 1 rolls it) the revive offer, the results and the quit prompt are hidden: their buttons take no taps.
        var o = new Host().Play(Cmds(Endless, "call Random.InitState 1", DieToResults, "click Canvas/GameOverUI/gameOverCanvasGroup/rewardBt", "seconds 6",
            "click Canvas/GameOverUI/reviveCanvasGroup/contineBtn", "click Canvas/GameOverUI/gameOverCanvasGroup/replayBtn", "click AndroidBack/backGoup/yesBt", "seconds 2"));
        Assert.Equal(3, Host.Lines(o, "bad command: click ").Length);
        Assert.Single(Host.Lines(o, "<color=#0000FFFF>结算界面"));
        Assert.DoesNotContain("Application.Quit", o);
    }

    [Fact]
    public void TrialTankOfferAsksTheStoreWhichAnswersUnpaid()
    {
        // Seed 1 before the death rolls the trial tank: its round is played, then its offer shows.
        var o = new Host().Play(Cmds(Endless, "call Random.InitState 1", DieToResults, "click Canvas/GameOverUI/gameOverCanvasGroup/rewardBt", "seconds 6",
            DieToResults, "show Canvas/GameOverUI/freePlayGroup", "click Canvas/GameOverUI/freePlayGroup/freeBuyBt", "seconds 1",
            "click Canvas/GameOverUI/freePlayGroup/freeNoBuyBt", "seconds 3", "show Canvas/GameOverUI", "prefs"));
        Assert.Contains("freePlayGroup alpha=1 interactable", o);
        var id = Regex.Match(o, "IAP RequestBuy (demotank_(\\d+))").Groups;
        Assert.Contains("IAP " + id[1].Value + " not paid", o);
        Assert.DoesNotContain("RewardManager UnLock", o);
        Assert.Contains("ES2 tankFree" + id[2].Value + " = 1", o);
        Assert.DoesNotContain("ES2 MyGem", o);
        Assert.Contains("  freePlayGroup alpha=0", o);
        Assert.Contains("  gameOverCanvasGroup alpha=1 interactable", o);
    }

    [Fact]
    public void ReplayRebuildsTheMatchWithOneFireInputATank()
    {
        var o = new Host().Play(Cmds(Endless, DieToResults, "click Canvas/GameOverUI/gameOverCanvasGroup/replayBtn", "seconds 12", "tanks",
            "show Canvas/GameOverUI/canvasGroup", "key Space down", "frames 2", "shells"));
        var tanks = Host.Lines(o, "tank ");
        Assert.Matches("^tank 1 MyName health [\\d.]+/100 level 1 exp 0 score 0 ", tanks[0]);
        Assert.True(tanks.Length >= 5, o);
        Assert.Equal(tanks.Length, tanks.Select(t => t.Split(' ')[1]).Distinct().Count());
        Assert.Single(Host.Lines(o, "shell of 1 "));
        Assert.Contains("canvasGroup alpha=0", o);
        Assert.Single(Host.Lines(o, "GA GameFlow | l "));
    }

    [Fact]
    public void UpgradeLeavesToTheMenuAndTheOfflineTipToSceneFive()
    {
        var h = new Host();
        var o = h.Play(Cmds(Endless, DieToResults, "click Canvas/GameOverUI/gameOverCanvasGroup/upgradeBtn", "seconds 2",
            "get MainMenuUICtrl.isShowUpgradePage", "get SceneManager.active", "get GameCtrl.instance.running"));
        Assert.Contains("MainMenuUICtrl.isShowUpgradePage = True", o);
        Assert.Contains("SceneManager.active = 0", o);
        Assert.Contains("GameCtrl.instance.running = False", o);
        // Nothing in the game opens the offline tip (ShowTip3 is never started): it is opened as ShowTip3 would.
        o = h.Play(Cmds(Endless, DieToResults, "call GameOverUIController.instance.gameOverTip.gameObject.SetActive true",
            "call GameOverUIController.instance.gameOverTip.Show3", "click Canvas/GameOverUI/gameOverTip/goBt", "seconds 2", "get SceneManager.active"));
        Assert.Contains("SceneManager.active = 5", o);
    }

    [Fact]
    public void ShareGrantsTwentyGemsAndDeathReportsScores()
    {
        var o = new Host().Play(Cmds(Endless, DieToResults, "click Canvas/GameOverUI/gameOverCanvasGroup/shareBtn", "seconds 1", "prefs"));
        Assert.Contains("GameCenter score best_kill = 0", o);
        Assert.Contains("ES2 MyGem = 20", o);
        Assert.Contains("ES2 ShareAward = false", o);
    }

    [Fact]
    public void InterstitialSkipsTheFirstGameOverAndShowsOnTheNext()
    {
        var o = new Host().Play(Cmds(Endless, DieToResults, "click Canvas/GameOverUI/gameOverCanvasGroup/replayBtn", "seconds 31", DieToResults));
        var second = o.Substring(o.IndexOf("RestartBtn"));
        Assert.DoesNotContain("InterAd  admob one show", o.Substring(0, o.IndexOf("RestartBtn")));
        Assert.Single(Regex.Matches(second, "InterAd  admob one show"));
    }

    [Fact]
    public void AfterFiringTheReviveOfferNamesTheKillerAndTheCountersKeepShotsAndCoins()
    {
        var h = new Host();
        var o = h.Play(Cmds(Endless, "key Space down", "seconds 1", "key Space up", "hurt 100 500 1", "hurt 101 500 1", "hurt 200 500 1",
            "seconds 1", "tanks", "hurt 1 500 100", "seconds 3", "show Canvas/GameOverUI/reviveCanvasGroup", "click Canvas/GameOverUI/reviveCanvasGroup/contineBtn",
            "seconds 3", "show Canvas/GameOverUI"));
        // Space fires the tank and leaves the ad switch alone, so the offer to revive by video shows.
        Assert.Contains("reviveCanvasGroup alpha=1 interactable", o);
        var killer = Host.Lines(o, "tank 100 ").Single().Split(' ')[2];
        Assert.Equal("You were destroyed by <color=#FF0000FF> " + killer + " </color>", Text(o, "killTip"));
        // A death no tank had a hand in is put down to a trap.
        Assert.Equal("You were destroyed by <color=#FF0000FF> Trap </color>", Text(new Host().Play(Cmds(Endless, DieToResults, "show Canvas/GameOverUI")), "killTip"));
        Assert.Equal("+25", Text(o, "goldCountText"));
        // Spending is no coin received.
        o = h.Play("call GlobalPersistanceData.AddCoin -5", "get MyAchievementData.Instance.MyShootShellCount.Value", "get MyAchievementData.Instance.MyReciveCoinCount.Value",
            "call MyAchievementData.Instance.AddMyShootShellAchieveLevel 1", "prefs");
        Assert.Contains("MyShootShellCount.Value = 2", o);
        Assert.Contains("ES2 MyShootShellAchieveLevel = 1", o);
        Assert.Contains("MyReciveCoinCount.Value = 25", o);
    }

    [Fact]
    public void PickupsFlyingToTanksThatAReplayRemovesStopQuietly()
    {
        // Seed 1: the kills' pickups are still flying to their tanks when the replay removes them.
        var o = new Host().Play(Cmds(Endless, "call Random.InitState 1", "joystick 0 1", "seconds 2", "joystick end", "hurt 100 500 1",
            "hurt 101 500 1", "seconds 0.5", "hurt 1 500 100", "seconds 3", "click Canvas/GameOverUI/reviveCanvasGroup/contineBtn", "seconds 1",
            "click Canvas/GameOverUI/gameOverCanvasGroup/replayBtn", "seconds 5", "tanks"));
        Assert.DoesNotContain("Exception", o);
        Assert.StartsWith("tank 1 MyName health 100/100 ", Host.Lines(o, "tank 1 ").Single());
    }
}
