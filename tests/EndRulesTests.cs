/*
 * Drives the game through Host.Play command scripts (mode, damage, elapsed seconds, UI clicks,
 * direct calls) and asserts on lines of the text it returns, or sets fields on the ad and purchase
 * singletons and reads their decisions. The checks cover game-over coins, rank and experience per
 * mode, when revive is offered, when an interstitial is skipped or swapped for a video, daily ad
 * counters across a restart, and the trial-tank grant.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Issue 10: the rules the end-of-match jobs rest on.</summary>
public class EndRulesTests
{
    /// <summary>
    /// Accepts strings and arrays mixed, as with video below and EndJobsTests' shared parts, and
    /// forwards them to EndJobsTests.Cmds for one Host.Play script.
    /// </summary>
    static string[] C(params object[] parts) => EndJobsTests.Cmds(parts);

    /// <summary>
    /// Only the last coin line counts, so a later print replaces an earlier one: its second
    /// space-separated token is cut at the first '&lt;', so 40&lt;/color&gt; gives 40; Last throws
    /// if no coin line was printed.
    /// </summary>
    static int Coins(string o) => int.Parse(Host.Lines(o, "<color=#FFED00FF>jinbishuliang:").Last().Split(' ', StringSplitOptions.RemoveEmptyEntries)[1].Split('<')[0]);

    [Fact]
    public void GameOverCoinsAndRankFollowTheMode()
    {
        // Endless: 5 kills reach the second kill tier (6 coins a kill) plus 10 a level; rank is 0 there (only LowLevel reads the chart).
        var o = new Host().Play(C(EndJobsTests.Endless, "hurt 100 500 1", "hurt 101 500 1", "hurt 200 500 1", "seconds 1", "hurt 100 500 1",
            "hurt 101 500 1", "seconds 1", "tanks", "hurt 1 500", "seconds 3", "click Canvas/GameOverUI/reviveCanvasGroup/contineBtn", "show Canvas/GameOverUI/rankText"));
        // The single line starting "tank 1 " gives the level from its seventh field; at level 3
        // the expected coins are 5 × 6 + 10 × 3 = 60.
        int level = int.Parse(Host.Lines(o, "tank 1 ").Single().Split(' ')[6]);
        Assert.Equal(5 * 6 + 10 * level, Coins(o));
        Assert.Equal("0", EndJobsTests.Text(o, "rankText"));
        // MidLevel: one AI left alive, so the player is second.
        o = new Host().Play("guidance off", "mode MidLevel", "play 1", "seconds 5", "hurt 100 500 1", "hurt 1 500", "seconds 1", "show Canvas/GameOverUI/rankText");
        Assert.Equal("2", EndJobsTests.Text(o, "rankText"));
        Assert.Equal(5 + 10, Coins(o));
        // HighLevel: the round ends at the timer; with no score the player ranks after every AI, and 10 gold pay 10/50+1 gems.
        o = new Host().Play("guidance off", "mode HighLevel", "play 1", "seconds 299", "tanks", "seconds 9", "show Canvas/GameOverUI/rankText", "prefs");
        Assert.Equal(Host.Lines(o, "tank ").Length.ToString(), EndJobsTests.Text(o, "rankText"));
        // 10 gold convert with integer division to 10 / 50 + 1 = 1 gem, and no coin save is
        // printed.
        Assert.Contains("ES2 MyGem = 1", o);
        Assert.DoesNotContain("ES2 MyCoin", o);
    }

    [Fact]
    public void GameOverExpIsKillTierPlusRankTierPlusBaseTimesTheBuffer()
    {
        // Each UpdateExp call prints a line ending in its result, read in order below;
        // AddExpBuffer sits between the fifth and sixth calls, and the expected 140 then 70 for
        // the same arguments show the buffer doubling one call only.
        var o = new Host().Play("guidance off", "mode Endless", "play 1", "seconds 1",
            "call GameOverUIController.instance.UpdateExp 0 0", "call GameOverUIController.instance.UpdateExp 1 1",
            "call GameOverUIController.instance.UpdateExp 4 4", "call GameOverUIController.instance.UpdateExp 15 10",
            "call GameOverUIController.instance.UpdateExp 25 11", "call PlayerBufferCtrl.Instance.AddExpBuffer 2 1",
            "call GameOverUIController.instance.UpdateExp 1 1", "call GameOverUIController.instance.UpdateExp 1 1");
        // Below the first kill threshold the last kill entry (5) counts; rank 11 is past the last listed rank (5 exp).
        Assert.Equal(new[] { "15", "70", "50", "60", "65", "140", "70" },
            Host.Lines(o, "GameOverUIController.instance.UpdateExp -> ").Select(l => l.Split(' ').Last()).ToArray());
    }

    [Fact]
    public void ReviveNeedsThreeKillsAndIsOfferedOncePerRound()
    {
        const string offered = "<color=#0000FFFF>显示复活</color>", notOffered = "<color=#0000FFFF>不显示复活</color>";
        // Round one dies after two kills (not offered), then replay; round two dies after three
        // kills (offered), revives, and dying again in that round is not offered.
        var o = new Host().Play(C(EndJobsTests.Endless, "hurt 100 500 1", "hurt 101 500 1", "seconds 1", "hurt 1 500", "seconds 3",
            "click Canvas/GameOverUI/gameOverCanvasGroup/replayBtn", "seconds 6", "hurt 100 500 1", "hurt 101 500 1", "hurt 200 500 1", "seconds 1", "hurt 1 500", "seconds 3",
            "click Canvas/GameOverUI/reviveCanvasGroup/reviveUIBtn", "seconds 2", "hurt 1 500", "seconds 3"));
        var lines = o.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l == offered || l == notOffered).ToArray();
        Assert.Equal(new[] { notOffered, offered, notOffered }, lines);
    }

    [Theory]
    [InlineData("NoAds", 5, 31)]
    [InlineData("isSubcrib", 1, 31)]
    [InlineData("none", 0, 10)]
    public void NoInterstitialWhenRemovedSubscribedOrWithinThirtySecondsOfTheLastAd(string key, int value, int seconds)
    {
        var h = new Host();
        // The pref is set through the same Host that plays both rounds, so it is in place for each
        // settlement.
        h.Play("call PlayerPrefs.SetInt " + key + " " + value);
        var o = h.Play(C(EndJobsTests.Endless, EndJobsTests.DieToResults, "click Canvas/GameOverUI/gameOverCanvasGroup/replayBtn", "seconds " + seconds, EndJobsTests.DieToResults));
        // Both rounds reach the settlement screen, so the missing ad line comes from the rule, not
        // from a round that never ended.
        Assert.Equal(2, Host.Lines(o, "GA SettlementScreen | Endless").Length);
        Assert.DoesNotContain("InterAd  admob one show", o);
    }

    [Fact]
    public void AnEarlyClosedVideoAfterAWatchedOneIsNotRewarded()
    {
        string[] video = { "call Fb_Reward1.Instance.LoadAd X", "frames 5", "call Fb_Reward1.Instance.ShowAd", "frames 5" };
        var o = new Host().Play(C("frames 10", video, "closeearly on", video));
        Assert.Equal(new[] { "AdMgr reward video 0 rewarded", "AdMgr reward video not finished" }, Host.Lines(o, "AdMgr reward video"));
    }

    /// <summary>
    /// todayChangeTimes is private, so it is set by reflection; if the field is renamed, GetField
    /// returns null and SetValue throws.
    /// </summary>
    static void SetChangeTimes(int n) =>
        typeof(InterChangeToVedio).GetField("todayChangeTimes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(InterChangeToVedio.Instace, n);

    /// <summary>All conditions met (3 min since entry and since the last video, 9 videos and 2 switches today), then one change.</summary>
    static bool ChangesToVideo(Action<InterChangeToVedio> change)
    {
        var i = InterChangeToVedio.Instace;
        IAP_Ad.SetIsVideoADPlayable(true);
        // 3.1 minutes is just past the three-minute distance, and 9 videos and 2 switches sit one
        // under the limits; the failing cases use 2.9, 10 and 3.
        i.fistrEnterGame = i.lastPlayVedioTime = DateTime.Now.AddMinutes(-3.1);
        i.todayWatchVedio = 9;
        SetChangeTimes(2);
        change(i);
        return i.IsChangeToVedio();
    }

    [Fact]
    public void InterstitialTurnsIntoAVideoOnlyPastBothDistancesAndWithinTheDailyLimits()
    {
        Assert.True(ChangesToVideo(i => { }));
        Assert.False(ChangesToVideo(i => i.fistrEnterGame = DateTime.Now.AddMinutes(-2.9)));
        Assert.False(ChangesToVideo(i => i.lastPlayVedioTime = DateTime.Now.AddMinutes(-2.9)));
        Assert.False(ChangesToVideo(i => i.todayWatchVedio = 10));
        Assert.False(ChangesToVideo(i => SetChangeTimes(3)));
        Assert.False(ChangesToVideo(i => IAP_Ad.SetIsVideoADPlayable(false)));
    }

    [Fact]
    public void DailyAdCountsSurviveARestartTheSameDayAndResetTheNext()
    {
        // A fresh GUID folder under the temp path gives this test its own save location.
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "tank-tests", Guid.NewGuid().ToString("N")));
        var i = InterChangeToVedio.Instace;
        i.todayWatchVedio = 4;
        SetChangeTimes(2);
        // Closing then Init stands for a same-day restart, so the count of 4 must return;
        // backdating lastPlayTime a day then makes Init zero it.
        i.OnCloseGame();
        i.Init();
        Assert.Equal(4, i.todayWatchVedio);
        ES2.Save(DateTime.Now.AddDays(-1), "lastPlayTime");
        i.Init();
        Assert.Equal(0, i.todayWatchVedio);
    }

    [Fact]
    public void OnlyAPaidAnswerGrantsTheTrialTank()
    {
        string id = Singleton<TankFreeManager>.Instance.GetCurrentDemoGoodId();
        int granted = 0;
        // The static event is replaced for this test and cleared at its end so other tests never
        // see the counter.
        TankFreeManager.tanFreeBuySuccessEvent = () => granted++;
        IAP_Ad.RequestBuy(id);
        Assert.Equal(0, granted);
        IAP_Ad.OnBuyResult(id, true);
        Assert.Equal(1, granted);
        TankFreeManager.tanFreeBuySuccessEvent = null;
    }
}
