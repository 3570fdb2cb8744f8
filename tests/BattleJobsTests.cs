using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The battle jobs of issue 8, each played through the host.</summary>
public class BattleJobsTests
{
    /// <summary>A tank as the `tanks` read-out prints it.</summary>
    public class Tank { public int Id, Level, Exp, Score; public float Health, Max, X, Z; }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static Dictionary<int, Tank> Tanks(IEnumerable<string> lines)
    {
        var r = new Dictionary<int, Tank>();
        foreach (var l in lines)
        {
            var m = Regex.Match(l, @"^tank (\d+) .* health ([-\d.E]+)/([\d.E]+) level (\d+) exp (\d+) score (\d+) position \(([-\d.]+), [-\d.]+, ([-\d.]+)\)");
            if (m.Success) r[int.Parse(m.Groups[1].Value)] = new Tank { Id = int.Parse(m.Groups[1].Value), Health = F(m.Groups[2].Value), Max = F(m.Groups[3].Value),
                Level = int.Parse(m.Groups[4].Value), Exp = int.Parse(m.Groups[5].Value), Score = int.Parse(m.Groups[6].Value), X = F(m.Groups[7].Value), Z = F(m.Groups[8].Value) };
        }
        return r;
    }

    /// <summary>
    /// The host played by someone who looks before acting: each Do types commands and returns what
    /// they printed (up to a marker line), so the next commands can depend on it.
    /// </summary>
    public sealed class Live : IDisposable
    {
        readonly Process p;
        public Live()
        {
            p = new Host().Start();
            // What the game logs as errors is not read here.
            p.BeginErrorReadLine();
            p.StandardInput.WriteLine("call Random.InitState 7");
        }
        public List<string> Do(params string[] commands)
        {
            foreach (var c in commands) p.StandardInput.WriteLine(c);
            p.StandardInput.WriteLine("show ~end");
            var r = new List<string>();
            string l;
            while ((l = p.StandardOutput.ReadLine()) != null && !l.Contains("show ~end")) r.Add(l);
            return r;
        }
        public Dictionary<int, Tank> Tanks() => BattleJobsTests.Tanks(Do("tanks"));
        public static float Dist(Tank a, float x, float z) => (float)Math.Sqrt((a.X - x) * (a.X - x) + (a.Z - z) * (a.Z - z));
        /// <summary>Steers the player's tank with the joystick until it is within `near` of the point.</summary>
        public Tank DriveTo(float x, float z, float near)
        {
            for (int i = 0; i < 400; i++)
            {
                var me = Tanks()[1];
                float d = Dist(me, x, z);
                if (d < near) break;
                Do(string.Format(CultureInfo.InvariantCulture, "joystick {0} {1}", (x - me.X) / d, (z - me.Z) / d), "frames 1");
            }
            Do("joystick end", "frames 10");
            return Tanks()[1];
        }
        /// <summary>The tap on the tank's place on screen (the camera looks down from 40 with a 60° view on 1280x720).</summary>
        public static string Tap(Tank a)
        {
            double k = 40 * Math.Tan(Math.PI / 6);
            return string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", (a.X / (k * 1280 / 720) + 1) * 640, (a.Z / k + 1) * 360);
        }
        Tank Nearest(Tank me) => Tanks().Values.Where(a => a.Id != 1).OrderBy(a => Dist(a, me.X, me.Z)).First();
        /// <summary>Chases the closest AI tank (the AI roams and picks up health), holding fire, until `until` holds (at most 8 minutes).</summary>
        public int Engage(Func<Tank, bool> until)
        {
            int ai = Nearest(Tanks()[1]).Id;
            Do("key Space down");
            for (int i = 0; i < 480; i++)
            {
                var tanks = Tanks();
                if (until(tanks[ai])) break;
                Tank me = tanks[1], target = tanks[ai];
                float d = Math.Max(Dist(me, target.X, target.Z), 0.01f);
                // Far off it drives half a second toward the target; near it only turns to face it.
                Do(string.Format(CultureInfo.InvariantCulture, "joystick {0} {1}", (target.X - me.X) / d, (target.Z - me.Z) / d),
                    d > 9 ? "seconds 0.5" : "frames 1", "joystick end", "seconds 0.5");
            }
            Do("key Space up");
            return ai;
        }
        /// <summary>True once the tank's health goes up and it stands elsewhere (farther than it drives in a step): killed and rebuilt.</summary>
        public static Func<Tank, bool> Respawned(Action<Tank> last = null)
        {
            Tank before = null;
            return a =>
            {
                bool up = before != null && a.Health > before.Health && Dist(a, before.X, before.Z) > 12;
                if (!up) { before = a; last?.Invoke(a); }
                return up;
            };
        }
        public void Dispose()
        {
            p.StandardInput.Close();
            p.WaitForExit(60000);
            p.Dispose();
        }
    }

    static string[] Match(string mode = "Endless", string start = "play 1") => new[] { "guidance off", "mode " + mode, start };

    [Fact]
    public void StartPutsPlayerOnMapSpawnAndAiEveryOneAndAHalfSeconds()
    {
        var output = new Host().Play(Match().Concat(new[] { "seconds 3", "tanks", "seconds 3", "tanks" }).ToArray());
        var lines = Host.Lines(output, "tank ");
        var first = Tanks(lines.Take(Array.FindIndex(lines, 1, l => l.StartsWith("tank 1 "))));
        var later = Tanks(lines.Skip(first.Count));
        var map1 = new[] { (-38f, 36f), (38f, 36f), (0f, -34f), (0f, 34f), (35f, 0f), (-35f, 0f), (38f, -36f) };
        Assert.Contains((later[1].X, later[1].Z), map1);
        Assert.Equal(first.Count + 2, later.Count);
        // Slot ids slot*100+i, each tank at full health from its level-0 row (100) times its skin.
        Assert.All(later.Values.Where(t => t.Id != 1), t => Assert.True(t.Id / 100 >= 1 && t.Id % 100 < 10 && t.Health == t.Max && t.Max >= 100, output));
    }

    [Fact]
    public void MidLevelTanksStartInsideItsLargerMap()
    {
        var output = new Host().Play(Match("MidLevel", "play 2").Concat(new[] { "seconds 10", "get GlobalPersistanceData.xlength", "tanks" }).ToArray());
        // The scene's walls stand at xlength / 2 each side; MidLevel places its tanks in 380 by 380.
        Assert.Contains("GlobalPersistanceData.xlength = 380", output);
        var tanks = Tanks(Host.Lines(output, "tank "));
        Assert.True(tanks.Count > 2, output);
        Assert.All(tanks.Values, t => Assert.True(Math.Abs(t.X) < 190 && Math.Abs(t.Z) < 190, t.Id + " at " + t.X + ", " + t.Z));
    }

    [Fact]
    public void CountdownShowsThreeTwoOneGoThenGoes()
    {
        var cmds = Match().ToList();
        for (int i = 0; i < 20; i++) cmds.AddRange(new[] { "seconds 0.5", "show Timming(Clone)" });
        var output = new Host().Play(cmds.ToArray());
        Assert.Matches(new Regex(@"sprite=3\n(.|\n)*sprite=2\n(.|\n)*sprite=1\n(.|\n)*\n    GO\n      Text text=""Start game""(.|\n)*no active object Timming"), output.Replace("\r", ""));
    }

    [Fact]
    public void MoveUpRightStopAndWall()
    {
        var output = new Host().Play("guidance off", "mode Endless", "scene 1", "seconds 1", "tanks", "key W down", "seconds 1", "key W up", "tanks",
            "joystick 1 0", "seconds 1", "joystick end", "tanks", "seconds 1", "tanks", "key D down", "seconds 8", "key D up", "tanks");
        var t = Host.Lines(output, "tank 1 ").Select(l => Tanks(new[] { l })[1]).ToArray();
        // Screen-up is +z: about MoveSpeed 10 in a second.
        Assert.InRange(t[1].Z - t[0].Z, 9, 11.5f);
        Assert.Equal(t[0].X, t[1].X);
        Assert.True(t[2].X > t[1].X + 4, output);
        Assert.Equal((t[2].X, t[2].Z), (t[3].X, t[3].Z));
        // The east wall's face is at x 45; the character (radius 0.5) stops against it.
        Assert.InRange(t[4].X, 44, 45);
    }

    [Fact]
    public void FireSendsAShellEachCooldown()
    {
        var output = new Host().Play("guidance off", "mode Endless", "scene 1", "seconds 1", "key Space down", "frames 1", "shells", "frames 8", "shells",
            "frames 7", "shells", "key Space up", "seconds 1", "shells", "tanks");
        var shells = Host.Lines(output, "shell of ");
        // Tank at (0, 0, 20) facing +z: the muzzle is 2.5 ahead, a shell flies 1 a frame; 15 frames apart.
        Assert.Equal(new[] { "shell of 1 position (0.0, 1.0, 23.5)", "shell of 1 position (0.0, 1.0, 31.5)", "shell of 1 position (0.0, 1.0, 23.5)" }, shells);
    }

    [Fact]
    public void TapOnEnemyLocksAndFiresAtIt()
    {
        using (var live = new Live())
        {
            live.Do(Match("Endless", "scene 1").Concat(new[] { "seconds 15" }).ToArray());
            var t = live.Tanks();
            var me = t[1];
            // On screen and out of the player's own reach.
            var ai = t.Values.First(a => a.Id != 1 && Math.Abs(a.Z) < 20 && Math.Abs(a.X) < 38);
            var tap = live.Do(Live.Tap(ai), "frames 10", "shells");
            Assert.Contains(tap, l => l.StartsWith("dist:"));
            var s = Tanks(new[] { tap.Last(l => l.StartsWith("shell of 1")).Replace("shell of 1", "tank 1 x health 0/0 level 0 exp 0 score 0") })[1];
            double cos = ((s.X - me.X) * (ai.X - me.X) + (s.Z - me.Z) * (ai.Z - me.Z)) / Math.Sqrt(((s.X - me.X) * (s.X - me.X) + (s.Z - me.Z) * (s.Z - me.Z)) * ((ai.X - me.X) * (ai.X - me.X) + (ai.Z - me.Z) * (ai.Z - me.Z)));
            Assert.True(cos > 0.98, string.Join("\n", tap));
        }
    }

    [Fact]
    public void TapLocksAfterAJoystickDrag()
    {
        using (var live = new Live())
        {
            live.Do(Match("Endless", "scene 1").Concat(new[] { "seconds 14", "joystick 0 1", "seconds 1", "joystick end" }).ToArray());
            var ai = live.Tanks().Values.First(a => a.Id != 1 && Math.Abs(a.Z) < 20 && Math.Abs(a.X) < 38);
            var tap = live.Do(Live.Tap(ai), "frames 10", "shells");
            // A drag ends away from where it started, so it is no tap on the stick that blocks tap locking.
            Assert.Contains(tap, l => l.StartsWith("dist:"));
            Assert.Contains(tap, l => l.StartsWith("shell of 1"));
        }
    }

    [Fact]
    public void ShellHitLowersAiHealth()
    {
        using (var live = new Live())
        {
            live.Do(Match().Concat(new[] { "seconds 8" }).ToArray());
            int ai = live.Engage(a => a.Health < a.Max);
            var hit = live.Tanks()[ai];
            // A cannon shell of attack 20, weakened by the part of its range flown.
            Assert.InRange(hit.Max - hit.Health, 5, 20 * 1.5f + 1);
        }
    }

    [Fact]
    public void ShellThatTouchesATankHurtsItByTheRangeFlownAtContact()
    {
        using (var live = new Live())
        {
            // A tap-lock on the nearest AI; a shell flies 1 a frame, so the frames it was seen are the range it flew.
            live.Do(Match("Endless", "scene 1").Concat(new[] { "seconds 15" }).ToArray());
            var t = live.Tanks();
            var before = t.Values.Where(a => a.Id != 1).OrderBy(a => Live.Dist(a, t[1].X, t[1].Z)).First();
            float health = before.Health;
            int seen = 0;
            live.Do(Live.Tap(before));
            for (int f = 0; f < 30 && health == before.Health; f++)
            {
                var lines = live.Do("frames 1", "shells", "tanks");
                health = Tanks(lines)[before.Id].Health;
                if (health == before.Health) seen = lines.Any(l => l.StartsWith("shell of 1")) ? seen + 1 : 0;
            }
            Assert.Equal(20 * (1 - seen / 15f), before.Health - health, 3);
        }
    }

    [Fact]
    public void KillCreditsExpAndScore()
    {
        using (var live = new Live())
        {
            live.Do(Match().Concat(new[] { "seconds 8" }).ToArray());
            live.Engage(Live.Respawned());
            var me = live.Tanks()[1];
            // Each level-1 victim gives DeathExpConfigure[1] = 30 exp and a point (pickups on the way give 10s).
            Assert.True(me.Score >= 1, "no kill");
            Assert.True(me.Exp >= 30 * me.Score && me.Exp % 10 == 0, me.Exp + " exp");
        }
    }

    [Fact]
    public void KilledAiRespawnsElsewhereWithItsCharacter()
    {
        using (var live = new Live())
        {
            live.Do(Match().Concat(new[] { "seconds 8" }).ToArray());
            Tank before = null;
            int ai = live.Engage(Live.Respawned(a => before = a));
            var after = live.Tanks()[ai];
            Assert.True(Math.Abs(after.X - before.X) + Math.Abs(after.Z - before.Z) > 1, "not moved");
            // Rebuilt: level-0 health (100, no skin); then it drives off toward its new target.
            Assert.Equal(100, after.Health);
            live.Do("seconds 2");
            var later = live.Tanks()[ai];
            Assert.NotEqual((after.X, after.Z), (later.X, later.Z));
        }
    }

    [Fact]
    public void PropsAppearUpToMaxAndPickupGivesExp()
    {
        using (var live = new Live())
        {
            var props = live.Do(Match("Endless", "scene 1").Concat(new[] { "seconds 8", "props" }).ToArray()).Where(l => l.StartsWith("prop ")).ToArray();
            int Count(string name) => props.Count(l => l.StartsWith("prop " + name + "(Clone)"));
            Assert.InRange(Count("Blood"), 1, 10);
            Assert.InRange(Count("magnetProp"), 1, 3);
            foreach (var m in new[] { "Health", "Mine", "MoreAttack", "Brambles" }) Assert.InRange(Count(m), 1, 2);
            Assert.InRange(Count("Grass"), 1, 3);
            var me = live.Tanks()[1];
            var exp = props.Where(l => l.StartsWith("prop MExp(Clone)")).Select(l => Tanks(new[] { l.Replace("prop MExp(Clone)", "tank 2 x health 0/0 level 0 exp 0 score 0") })[2])
                .OrderBy(p => (p.X - me.X) * (p.X - me.X) + (p.Z - me.Z) * (p.Z - me.Z)).First();
            live.DriveTo(exp.X, exp.Z, 1);
            live.Do("seconds 1");
            Assert.True(live.Tanks()[1].Exp >= 10);
        }
    }

    [Fact]
    public void MagnetPullsInExpWithinItsRadius()
    {
        using (var live = new Live())
        {
            Tank Nearest(string name, Tank me) => live.Do("props").Where(l => l.StartsWith("prop " + name + "(Clone)"))
                .Select(l => Tanks(new[] { l.Replace("prop " + name + "(Clone)", "tank 2 x health 0/0 level 0 exp 0 score 0") })[2]).OrderBy(p => Live.Dist(p, me.X, me.Z)).First();
            live.Do(Match("Endless", "scene 1").Concat(new[] { "seconds 8" }).ToArray());
            var magnet = Nearest("magnetProp", live.Tanks()[1]);
            var me = live.DriveTo(magnet.X, magnet.Z, 1);
            var exp = Nearest("MExp", me);
            // The magnet's field grows to its range (10): an exp 8 away is pulled in, never touched by the tank.
            var after = live.DriveTo(exp.X, exp.Z, 8);
            Assert.Equal(me.Exp + 10, after.Exp);
            Assert.True(Live.Dist(Nearest("MExp", after), exp.X, exp.Z) > 0.1f);
        }
    }

    [Fact]
    public void SpikesHurtWhileOnAndGrassDimsForThePlayer()
    {
        using (var live = new Live())
        {
            live.Do("guidance off", "mode Endless", "scene 1", "seconds 4");
            live.DriveTo(15, 15, 0.6f);
            var healths = new List<float>();
            for (int i = 0; i < 5; i++) { live.Do("seconds 3"); healths.Add(live.Tanks()[1].Health); }
            // Spikes are off 3 s and on 3 s: one 10-point hurt each time they rise, so two in 12 s.
            Assert.All(healths.Zip(healths.Skip(1), (a, b) => a - b), d => Assert.Contains(d, new[] { 0f, 10f }));
            Assert.Equal(healths[0] - 20, healths[4]);
            // The scene's grass patch dims for the player inside it and clears when the tank leaves.
            live.DriveTo(-15, 15, 0.6f);
            Assert.Contains("GrassCtrl.mRand.material.GetFloat -> 0.45", live.Do("call GrassCtrl.mRand.material.GetFloat _value"));
            live.DriveTo(-15, 0, 0.6f);
            Assert.Contains("GrassCtrl.mRand.material.GetFloat -> 1", live.Do("call GrassCtrl.mRand.material.GetFloat _value"));
        }
    }

    [Fact]
    public void PlayerDeathOpensGameOver()
    {
        using (var live = new Live())
        {
            live.Do("guidance off", "mode Endless", "scene 1", "seconds 4");
            live.DriveTo(15, 15, 0.6f);
            var output = live.Do("seconds 70");
            Assert.Equal(0, live.Tanks()[1].Health);
            Assert.Contains(output, l => l.Contains("结算界面"));
            Assert.Contains(live.Do("show GameOverUI"), l => l.Contains("text=\"Game over\""));
        }
    }

    [Fact]
    public void TutorialStartsAtGuidancePointFirstMoveHidesHintAndTheKillEndsIt()
    {
        var output = new Host().Play("guidance on", "mode Endless", "scene 1", "seconds 4", "tanks", "show GameUI/P_Novice_guide_Lead_frame_1(Clone)",
            "key W down", "seconds 1", "key W up", "show GameUI",
            // The kill HitColliderBetterSystem reports (the tutorial's opponent comes at OnUpSkill, which nothing raises):
            // the finish banner, the countdown, then OnGuidFinish ends the tutorial and the AI waves start.
            "call GameEvent.evtGameGuidance.Invoke OnKillAi", "seconds 13", "tanks", "prefs");
        var tanks = Tanks(Host.Lines(output, "tank ").Take(1));
        Assert.True(Host.Lines(output, "tank ").Length > 2, output);
        Assert.Contains("ES2 isGuidance = true", output);
        Assert.Equal((-9.3f, -12f), (tanks[1].X, tanks[1].Z));
        Assert.Contains("P_Novice_guide_Lead_frame_1(Clone)\n  tip\n    Text text=\"Drive to the marked point\"\n  glow", output.Replace("\r", ""));
        Assert.Contains("P_Novice_guide_Lead_frame_1(Clone) (inactive)", output);
    }
}
