/*
 * Checks the rules under the menu jobs through the same Host script runs: how the effects and
 * shadow sliders snap and what they store, how a saved login time moves the streak, the sign-in
 * award types and day limits, the order of loading tips, panels opened or closed mid-fade, and the
 * back key's walk over the panel stack. Read-outs are compared as ordered lists of last words.
 * Login times are seeded with MenuJobsTests.SaveEs2 before the run boots.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>Issue 9: the rules the menu jobs rest on, through the host.</summary>
public class MenuRulesTests
{
    /// <summary>
    /// Keeps only the last space-separated word of each read-out in print order, so it suits values
    /// with no spaces. The trailing space in the prefix keeps a longer path that begins with this
    /// one out.
    /// </summary>
    static string[] Values(string output, string path) => Host.Lines(output, path + " ").Select(l => l.Split(' ').Last()).ToArray();

    [Fact]
    public void EffectsSnapToThreeStepsAndShadowToTwo()
    {
        // Each slider value is set and then both the snapped slider and the stored setting are
        // read. For effects, 0.332 snaps to 0 (low), 0.333 and 0.665 to 0.5 (medium) and 0.666 to
        // 1 (high); for shadow, 0.49 gives 0 (low) and 0.5 gives 1 (high).
        var cmds = new[] { "0.332", "0.333", "0.665", "0.666" }.SelectMany(v => new[] { "slider Canvas/Settings/VFXSlider " + v,
            "get SettingsCtrl.Instance.VFXSlider.value", "get GlobalPersistanceData.Instance.VFXType.Value" })
            .Concat(new[] { "0.49", "0.5" }.SelectMany(v => new[] { "slider Canvas/Settings/shadowSlider " + v,
            "get SettingsCtrl.Instance.shadowSlider.value", "get GlobalPersistanceData.Instance.TankMeshShow.Value" }));
        var o = new Host().Play(cmds.ToArray());
        Assert.Equal(new[] { "0", "0.5", "0.5", "1" }, Values(o, "SettingsCtrl.Instance.VFXSlider.value"));
        Assert.Equal(new[] { "low", "medium", "medium", "high" }, Values(o, "GlobalPersistanceData.Instance.VFXType.Value"));
        Assert.Equal(new[] { "0", "1" }, Values(o, "SettingsCtrl.Instance.shadowSlider.value"));
        Assert.Equal(new[] { "low", "high" }, Values(o, "GlobalPersistanceData.Instance.TankMeshShow.Value"));
    }

    [Theory]
    [InlineData(23.5, 3)]
    [InlineData(47.5, 4)]
    [InlineData(48.5, 1)]
    public void LoginStreakGrowsOnTheNextDayAndRestartsAfterTwo(double hoursAgo, int streak)
    {
        // The seeded streak is always 3. At 23.5 hours back it stays 3, at 47.5 it rises to 4, and
        // at 48.5 it restarts at 1.
        var h = new Host();
        MenuJobsTests.SaveEs2(h, "{\"MyLoginTime\":\"\\\"" + DateTime.Now.AddHours(-hoursAgo).ToString("yyyy-MM-ddTHH:mm:ss") + "\\\"\",\"MyAccLoginDay\":\"3\"}");
        Assert.Equal(streak.ToString(), MenuJobsTests.Value(h.Play("get MyAchievementData.Instance.MyAccLoginDay.Value"), "MyAchievementData.Instance.MyAccLoginDay.Value"));
    }

    [Fact]
    public void SignInAwardTypesComeFromConfigWordsAndDaysPastSixAnswerNone()
    {
        var o = new Host().Play("prefs", "call MyAchievementData.GetSignRecieveStatu 6", "call MyAchievementData.GetSignRecieveStatu 7");
        // The saved list is the JSON array that starts at the first '[' of its prefs line.
        var list = Host.Lines(o, "ES2 SignAwardList = ").Single();
        // Config days: 金币 coin, 宝石 gem, ... and 皮肤 skin on day 7.
        Assert.Equal(new[] { 1, 2, 1, 2, 1, 2, 3 }, Newtonsoft.Json.Linq.JArray.Parse(list.Substring(list.IndexOf('[')))
            .Select(t => (int)t["awardType"]).ToArray());
        // Day index 6 is the last valid day and is not yet done; 7 is past the list and answers
        // none.
        Assert.Equal(new[] { "DontFinish", "none" }, Values(o, "MyAchievementData.GetSignRecieveStatu"));
    }

    [Fact]
    public void TipsGoByOrderForTheFirstGamesThenAtRandom()
    {
        // Four matches in a row; each is read one second into its loading screen and then given
        // five more seconds to start.
        var cmds = new[] { "guidance off" }.Concat(Enumerable.Range(0, 4).SelectMany(i => new[] { "play 1", "seconds 1",
            "get GlobalPersistanceData.Instance.gameCount", "get LoadingUICtrl.instance.styleGroup1.alpha", "get LoadingUICtrl.instance.styleGroup2.alpha",
            "get LoadingUICtrl.instance.styleGroup4.alpha", "seconds 5" })).Concat(new[] { "get LoadingUICtrl.instance.holdTime" });
        var o = new Host().Play(cmds.ToArray());
        // The saved game count stops at 3 from the third match on.
        Assert.Equal(new[] { "1", "2", "3", "3" }, Values(o, "GlobalPersistanceData.Instance.gameCount"));
        var g1 = Values(o, "LoadingUICtrl.instance.styleGroup1.alpha");
        var g2 = Values(o, "LoadingUICtrl.instance.styleGroup2.alpha");
        Assert.Equal(new[] { "1", "0", "0" }, g1.Take(3));
        Assert.Equal(new[] { "0", "1", "0" }, g2.Take(3));
        Assert.Equal(new[] { "0", "0", "1", "0" }, Values(o, "LoadingUICtrl.instance.styleGroup4.alpha"));
        // From the fourth match the tip group is chosen at random, so either of the first two
        // groups may show.
        Assert.True(g1[3] == "1" || g2[3] == "1", o);
        Assert.Equal("3", Values(o, "LoadingUICtrl.instance.holdTime").Single());
    }

    [Fact]
    public void PanelsClosedOrOpenedMidFadeKeepTheirStateAndTheBackdrop()
    {
        // Language is closed three frames after it opens, while still fading in. Settings is later
        // closed and reopened to check the backdrop. Finally it is closed, reopened five frames
        // later in mid fade-out, and then closed by a tap on the backdrop.
        var o = new Host().Play("click Canvas/OpenBTN", "seconds 1", "click Canvas/Settings/openSelectLanguage", "frames 3", "click Canvas/SelectLanguage/closeBtn",
            "seconds 1", "get SelectLanguage.Instance.canvasGroup.alpha", "click Canvas/Settings/CloseBTN", "seconds 1", "click Canvas/OpenBTN", "seconds 1",
            "get UITweenTool.Instance.shadowImg.enabled", "click Canvas/Settings/CloseBTN", "frames 5", "click Canvas/OpenBTN", "seconds 1",
            "click Canvas/shadowBar/shadowImg(Clone)", "seconds 1", "show Canvas/Settings");
        Assert.Equal("0", Values(o, "SelectLanguage.Instance.canvasGroup.alpha").Single());
        // The backdrop shows again behind a later panel, and a tap on it closes the panel opened as the last one faded out.
        Assert.Equal("True", Values(o, "UITweenTool.Instance.shadowImg.enabled").Single());
        Assert.Contains("Settings alpha=0", o);
    }

    [Fact]
    public void BackKeySkipsHiddenPanelsAndOpensTheQuitPromptOnAnEmptyStack()
    {
        var back = new[] { "key Escape down", "frames 1", "key Escape up", "seconds 1" };
        // With the language panel already closed, the first back press must skip it and close
        // settings, leaving the quit prompt hidden. The second press finds the stack empty and
        // opens the prompt.
        var o = new Host().Play(new[] { "click Canvas/OpenBTN", "seconds 1", "click Canvas/Settings/openSelectLanguage", "seconds 1",
            "click Canvas/SelectLanguage/closeBtn", "seconds 1" }.Concat(back)
            .Concat(new[] { "show Canvas/Settings", "get AndroidBack.instance.backGoup.alpha" })
            .Concat(back).Concat(new[] { "get AndroidBack.instance.backGoup.alpha" }).ToArray());
        Assert.Contains("Settings alpha=0", o);
        Assert.Equal(new[] { "0", "1" }, Values(o, "AndroidBack.instance.backGoup.alpha"));
    }
}
