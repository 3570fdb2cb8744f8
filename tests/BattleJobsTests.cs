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
    public class Tank { public int Id, Level, Exp, Score; public float Health, Max, X, Z; public string Name; }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static Dictionary<int, Tank> Tanks(IEnumerable<string> lines)
    {
        var r = new Dictionary<int, Tank>();
        foreach (var l in lines)
        {
            var m = Regex.Match(l, @"^tank (\d+) (?<name>.*) health ([-\d.E]+)/([\d.E]+) level (\d+) exp (\d+) score (\d+) position \(([-\d.]+), [-\d.]+, ([-\d.]+)\)");
            if (m.Success) r[int.Parse(m.Groups[1].Value)] = new Tank { Id = int.Parse(m.Groups[1].Value), Health = F(m.Groups[2].Value), Max = F(m.Groups[3].Value),
                Level = int.Parse(m.Groups[4].Value), Exp = int.Parse(m.Groups[5].Value), Score = int.Parse(m.Groups[6].Value), X = F(m.Groups[7].Value), Z = F(m.Groups[8].Value), Name = m.Groups["name"].Value };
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
        public Live(Host host = null)
        {
            p = (host ?? new Host()).Start();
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
        /// <summary>Keeps the player's tank invincible, as at its start, where a test is not about the AI shooting it.</summary>
        public void Invincible() => Do("call TankCtrl.gameEntity.set_isInvincible True", "call TankCtrl.gameEntity.ReplaceInvincibleTime 100000");
        /// <summary>The camera's position (x, height, z).</summary>
        public float[] Camera() => Regex.Match(Do("get Camera.main.transform.position")[0], @"\((.*)\)").Groups[1].Value.Split(", ").Select(F).ToArray();
        /// <summary>The tap on the tank where the camera (looking down with a 60° view on 1280x720) shows it.</summary>
        public static string TapAt(Tank a, float[] cam)
        {
            double k = cam[1] * Math.Tan(Math.PI / 6);
            return string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", ((a.X - cam[0]) / (k * 1280 / 720) + 1) * 640, ((a.Z - cam[2]) / k + 1) * 360);
        }
        /// <summary>Taps the tank where the camera shows it; returns what the next frames print.</summary>
        public List<string> Tap(Tank a, float[] cam) => Do(TapAt(a, cam), "frames 10", "shells");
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
        public Tank Nearest(Tank me) => Tanks().Values.Where(a => a.Id != 1).OrderBy(a => Dist(a, me.X, me.Z)).First();
        /// <summary>Chases the closest AI tank (the AI roams and picks up health), holding fire, until `until` holds or the tank is gone (at most 8 minutes).</summary>
        public int Engage(Func<Tank, bool> until)
        {
            int ai = Nearest(Tanks()[1]).Id;
            Do("key Space down");
            for (int i = 0; i < 480; i++)
            {
                var tanks = Tanks();
                if (!tanks.ContainsKey(ai) || until(tanks[ai])) break;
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
            // On screen (the camera follows the player from 30 above), and far enough that the shell is still flying when it is looked for.
            var cam = live.Camera();
            var ai = t.Values.First(a => a.Id != 1 && Math.Abs(a.Z - cam[2]) < 15 && Math.Abs(a.X - cam[0]) < 30 && Live.Dist(a, me.X, me.Z) > 8);
            var tap = live.Tap(ai, cam);
            Assert.Contains(tap, l => l.StartsWith("dist:"));
            var s = Tanks(new[] { tap.Last(l => l.StartsWith("shell of 1 ")).Replace("shell of 1", "tank 1 x health 0/0 level 0 exp 0 score 0") })[1];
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
            var cam = live.Camera();
            // On screen, and far enough that the shell is still flying when it is looked for.
            var ai = live.Tanks().Values.First(a => a.Id != 1 && Math.Abs(a.Z - cam[2]) < 15 && Math.Abs(a.X - cam[0]) < 30 && Live.Dist(a, cam[0], cam[2]) > 8);
            var tap = live.Tap(ai, cam);
            // A drag ends away from where it started, so it is no tap on the stick that blocks tap locking.
            Assert.Contains(tap, l => l.StartsWith("dist:"));
            Assert.Contains(tap, l => l.StartsWith("shell of 1 "));
        }
    }

    [Fact]
    public void TapLocksAfterATapOnTheStick()
    {
        using (var live = new Live())
        {
            // The host's stick raises no touch-up of its own: the first tap stands for it.
            live.Do(Match("Endless", "scene 1").Concat(new[] { "seconds 14", "joystick 0 0", "joystick end", "tap 640 700", "frames 1" }).ToArray());
            var cam = live.Camera();
            var ai = live.Tanks().Values.First(a => a.Id != 1 && Math.Abs(a.Z - cam[2]) < 15 && Math.Abs(a.X - cam[0]) < 30 && Live.Dist(a, cam[0], cam[2]) > 8);
            Assert.Contains(live.Tap(ai, cam), l => l.StartsWith("dist:"));
        }
    }

    [Fact]
    public void CameraFollowsThePlayerSoAnEnemyAtTheEdgeCanBeTapped()
    {
        using (var live = new Live())
        {
            live.Do(Match().Concat(new[] { "seconds 16" }).ToArray());
            var t = live.Tanks();
            var cam = live.Camera();
            // The rig keeps 30 (CameraConfigure minValue) over the player's tank, spawned by the map's edge.
            Assert.Equal(new[] { t[1].X, 30, t[1].Z }, cam);
            // An enemy past z 25, which the camera fixed over the middle did not show.
            var ai = t.Values.First(a => a.Id != 1 && Math.Abs(a.Z) > 25 && Math.Abs(a.Z - cam[2]) < 15 && Math.Abs(a.X - cam[0]) < 28);
            Assert.Contains(live.Tap(ai, cam), l => l.StartsWith("dist:"));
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
    public void ShellsHurtOnADeviceThatWritesDecimalCommas()
    {
        using (var live = new Live(new Host { Locale = "de_DE.UTF-8" }))
        {
            live.Do(Match().Concat(new[] { "seconds 8" }).ToArray());
            // The skin's multipliers read as written: the player's tank has its 100 health.
            Assert.Equal(100, live.Tanks()[1].Max);
            live.Invincible();
            // The damage the player's shells dealt (spikes hurt the AI too).
            Func<bool> dealt = () => !live.Do("get TankCtrl.gameEntity.outputCount.value").Contains("TankCtrl.gameEntity.outputCount.value = 0");
            live.Engage(a => dealt());
            Assert.True(dealt());
        }
    }

    [Fact]
    public void ShellThatTouchesATankHurtsItByTheRangeFlownAtContact()
    {
        using (var live = new Live())
        {
            // The player drives up to the nearest AI and tap-locks it. A shell flies 1 a frame, so the frames it was seen are
            // the range it flew.
            live.Do(Match().Concat(new[] { "seconds 6" }).ToArray());
            var near = live.Nearest(live.Tanks()[1]);
            var me = live.DriveTo(near.X, near.Z, 10);
            var before = live.Nearest(me);
            float health = before.Health;
            int seen = 0;
            live.Do(Live.TapAt(before, live.Camera()));
            for (int f = 0; f < 30 && health == before.Health; f++)
            {
                var lines = live.Do("frames 1", "shells", "tanks");
                health = Tanks(lines)[before.Id].Health;
                if (health == before.Health) seen = lines.Any(l => l.StartsWith("shell of 1 ")) ? seen + 1 : 0;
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
            // The AI tanks fight among themselves and take kills of their own: the player keeps at it until it has one.
            live.Invincible();
            live.Engage(a => live.Tanks()[1].Score >= 1);
            var me = live.Tanks()[1];
            // Each level-1 victim gives DeathExpConfigure[1] = 30 exp and a point (pickups on the way give 10s).
            Assert.True(me.Score >= 1, "no kill");
            Assert.True(me.Exp >= 30 * me.Score && me.Exp % 10 == 0, me.Exp + " exp");
        }
    }

    [Fact]
    public void LevelUpGivesTheLevelsRowFullHealthAndTheEffect()
    {
        // Kills of a level-1 tank give 30 exp: five make the level-0 row's 150, two more the level-1 row's 50.
        var kills = Enumerable.Repeat(new[] { "seconds 1", "hurt 100 1000 1" }, 7).SelectMany(c => c);
        var output = new Host().Play(Match().Concat(new[] { "seconds 8", "hurt 1 50" }).Concat(kills)
            .Concat(new[] { "frames 2", "tanks", "get MasterAudio.PlayCounts", "show P_Full_blood_upgrade(Clone)" }).ToArray());
        var me = Tanks(Host.Lines(output, "tank 1 "))[1];
        // Level 3: the level-2 row's health (120, skin 1.0), filled; 10 exp over.
        Assert.Equal((3, 10, 120f, 120f), (me.Level, me.Exp, me.Health, me.Max));
        Assert.Contains("[Audio/levelup, 2]", output);
        Assert.Contains("P_Full_blood_upgrade(Clone)\n  traget", output.Replace("\r", ""));
    }

    [Fact]
    public void HighLevelReviveBuffCountsDownThenGoes()
    {
        // The revive comes about 5 s after the death; its buff holds 5 s (150 frames). TankCtrl here is the player's (id 1).
        var output = new Host().Play(Match("HighLevel").Concat(new[] { "seconds 6", "hurt 1 500", "seconds 6", "get TankCtrl.id",
            "get TankCtrl.gameEntity.revive.cdTick", "get TankCtrl.buffGO.activeSelf", "seconds 4", "get TankCtrl.gameEntity.hasRevive", "get TankCtrl.buffGO.activeSelf" }).ToArray());
        Assert.Contains("TankCtrl.id = 1", output);
        Assert.InRange(int.Parse(Host.Lines(output, "TankCtrl.gameEntity.revive.cdTick = ").Single().Split(' ').Last()), 100, 140);
        Assert.Equal(new[] { "TankCtrl.buffGO.activeSelf = True", "TankCtrl.buffGO.activeSelf = False" }, Host.Lines(output, "TankCtrl.buffGO"));
        Assert.Contains("TankCtrl.gameEntity.hasRevive = False", output);
    }

    [Fact]
    public void KillStreakBannerCountsFromFirstBloodAndAgainAfterADeath()
    {
        string[] Kills(int n) => Enumerable.Repeat(new[] { "hurt 100 1000 1", "frames 2", "show GameUI/skillTip(Clone)/ani/tipTxt", "seconds 2.5" }, n).SelectMany(c => c).ToArray();
        // HighLevel: the player's death revives it in the match, and the streak starts again.
        var output = new Host().Play(Match("HighLevel").Concat(new[] { "seconds 8" }).Concat(Kills(3)).Concat(new[] { "hurt 1 500", "seconds 6" }).Concat(Kills(2))
            .Concat(new[] { "get TankCtrl.gameEntity.doubleKill.count" }).ToArray());
        Assert.Equal(new[] { "First blood!", "Double kill!", "Triple kill!", " Kill!", "Double kill!" }, Host.Lines(output, "tipTxt").Select(l => l.Split('"')[1]));
        Assert.Contains("TankCtrl.gameEntity.doubleKill.count = 2", output);
    }

    [Fact]
    public void TwoKillsWithinTwoSecondsShowEachBannerInTurn()
    {
        var output = new Host().Play(Match().Concat(new[] { "seconds 6", "hurt 100 500 1", "frames 3", "hurt 101 500 1", "seconds 1",
            "show GameUI/skillTip(Clone)", "seconds 1.5", "show GameUI/skillTip(Clone)" }).ToArray());
        Assert.Equal(new[] { "  ani", "  ani" }, Host.Lines(output, "  ani"));
        Assert.Equal(new[] { "First blood!", "Double kill!" }, Host.Lines(output, "    tipTxt").Select(l => l.Split('"')[1]));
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
            // Rebuilt: full level-0 health (100 times its skin); then it drives off toward its new target.
            Assert.Equal((after.Max, true), (after.Health, after.Max >= 100));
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
            // The tutorial brings no AI tanks, which would shoot the player standing on the spikes.
            live.Do("guidance on", "mode Endless", "scene 1", "seconds 4");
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
    public void GrassHidesEnemiesUnlessThePlayerIsInItAndDimsThePlayer()
    {
        using (var live = new Live())
        {
            live.Do(Match().Concat(new[] { "seconds 6" }).ToArray());
            live.Invincible();
            // The scene's grass patch: 8 by 8 at (-15, 15). An AI roaming through it (within some 200 s), seen from beside it, is hidden and can't be tap-locked.
            Func<Tank, float> off = a => Math.Max(Math.Abs(a.X + 15), Math.Abs(a.Z - 15));
            Tank Wait() { for (int i = 0; i < 1200; i++) { var t = live.Tanks().Values.FirstOrDefault(a => a.Id != 1 && off(a) < 3.5f); if (t != null) return t; live.Do("frames 5"); } return null; }
            // Driven with the keys: a tap after a joystick move is not taken.
            var me = live.Tanks()[1];
            live.Do(string.Format(CultureInfo.InvariantCulture, "key {0} down|seconds {1}|key {0} up|key {2} down|seconds {3}|key {2} up", me.X > -5 ? "A" : "D", Math.Abs(me.X + 5) / 10,
                me.Z > 15 ? "S" : "W", Math.Abs(me.Z - 15) / 10).Split('|'));
            var ai = Wait();
            Assert.True(ai != null && live.Do("tanks").Any(l => l.StartsWith("tank " + ai.Id + " ") && l.EndsWith(" hidden")), "not hidden");
            Assert.DoesNotContain(live.Tap(ai, live.Camera()), l => l.StartsWith("dist:"));
            // Out of the grass it shows again.
            while (off(live.Tanks()[ai.Id]) < 7) live.Do("frames 3");
            Assert.DoesNotContain(live.Do("frames 3", "tanks"), l => l.StartsWith("tank " + ai.Id + " ") && l.EndsWith(" hidden"));
            // The player in the grass is drawn at half opacity and sees an AI in the same grass.
            live.DriveTo(-15, 15, 0.6f);
            Assert.Contains("TankCtrl.tankR.material.GetFloat -> 0.5", live.Do("call TankCtrl.tankR.material.GetFloat _Opacity"));
            ai = Wait();
            Assert.True(ai != null && !live.Do("tanks").Any(l => l.EndsWith(" hidden")), "hidden");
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
            Assert.True(live.Tanks()[1].Health <= 0);
            Assert.Contains(output, l => l.Contains("结算界面"));
            Assert.Contains(live.Do("show GameOverUI"), l => l.Contains("text=\"Game over\""));
        }
    }

    [Fact]
    public void TutorialStartsAtGuidancePointFirstMoveHidesHintAndTheKillEndsIt()
    {
        var output = new Host().Play("guidance on", "mode Endless", "scene 1", "seconds 4", "tanks", "get Camera.main.transform.parent.position", "show GameUI/P_Novice_guide_Lead_frame_1(Clone)",
            "key W down", "seconds 1", "key W up", "show GameUI",
            // The kill HitColliderBetterSystem reports (the tutorial's opponent comes at OnUpSkill, which nothing raises):
            // the finish banner, the countdown, then OnGuidFinish ends the tutorial and the AI waves start.
            "call GameEvent.evtGameGuidance.Invoke OnKillAi", "seconds 13", "tanks", "prefs");
        var tanks = Tanks(Host.Lines(output, "tank ").Take(1));
        Assert.True(Host.Lines(output, "tank ").Length > 2, output);
        Assert.Contains("ES2 isGuidance = true", output);
        Assert.Equal((-9.3f, -12f), (tanks[1].X, tanks[1].Z));
        // The wide screen's (1280x720) view of the tutorial.
        Assert.Contains("Camera.main.transform.parent.position = (0.0, 14.0, -19.0)", output);
        Assert.Contains("P_Novice_guide_Lead_frame_1(Clone)\n  tip\n    Text text=\"Drive to the marked point\"\n  glow", output.Replace("\r", ""));
        Assert.Contains("P_Novice_guide_Lead_frame_1(Clone) (inactive)", output);
    }

    [Fact]
    public void TutorialIsFinishedByPlayAndTheNextStartHasNone()
    {
        var host = new Host();
        using (var live = new Live(host))
        {
            var props = live.Do("play 1", "seconds 6", "props").Where(l => l.StartsWith("prop MExp(Clone)"));
            var me = live.Tanks()[1];
            var exp = Tanks(props.Select(l => l.Replace("prop MExp(Clone)", "tank 2 x health 0/0 level 0 exp 0 score 0")))
                .Values.OrderBy(p => (p.X - me.X) * (p.X - me.X) + (p.Z - me.Z) * (p.Z - me.Z)).First();
            live.DriveTo(exp.X, exp.Z, 1);
            Assert.Contains("    Text text=\"Tap to upgrade a skill\"", live.Do("seconds 1", "show GameUI/notIpadUpskill"));
            // What the missing skill-upgrade button raises: the tutorial's opponent comes, and the player destroys it.
            live.Do("call GameEvent.evtGameGuidance.Invoke OnUpSkill", "seconds 1");
            Assert.Equal(new[] { 1, 201 }, live.Tanks().Keys.OrderBy(k => k));
            live.Engage(a => false);
            // The finish banner, the countdown, then the AI waves, and the tutorial is saved as done.
            Assert.Contains("  guidpassed", live.Do("seconds 1", "show GameUI/guidFinish(Clone)"));
            Assert.Contains("Timming(Clone)", live.Do("seconds 3", "show Timming(Clone)"));
            var end = live.Do("seconds 9", "show GameUI/rankBorder", "prefs");
            Assert.Equal(new[] { "rankBorder", "ES2 isGuidance = true" }, end.Where(l => l.StartsWith("rankBorder") || l.Contains("isGuidance")));
            Assert.True(live.Tanks().Count > 2);
        }
        var next = host.Play("play 1", "seconds 6", "get GlobalPersistanceData.isGuidance", "tanks");
        Assert.Contains("GlobalPersistanceData.isGuidance = False", next);
        Assert.True(Host.Lines(next, "tank ").Length > 2, next);
    }

    [Fact]
    public void AiTanksShootTheNearbyPlayerAndHoldFireWhileTheBackPromptIsOpen()
    {
        using (var live = new Live())
        {
            live.Do(Match().Concat(new[] { "seconds 6" }).ToArray());
            // Standing near the AI tanks (the player never fires), until one of them has shot the player.
            for (int i = 0; i < 40 && live.Tanks()[1].Health == 100; i++) { var ai = live.Nearest(live.Tanks()[1]); live.DriveTo(ai.X, ai.Z, 8); live.Do("seconds 0.5"); }
            Assert.True(live.Tanks()[1].Health < 100, "not shot");
            // The back-key prompt turns the AI's attack off: no shell is fired while it is open.
            var open = live.Do("key Escape down", "frames 1", "key Escape up", "frames 1", "shells");
            Assert.Equal(open.Where(l => l.StartsWith("shell of ")), live.Do("seconds 3", "shells").Where(l => l.StartsWith("shell of ")));
            live.Do("click AndroidBack/backGoup/noBt", "hurt 1 " + (live.Tanks()[1].Health - 1).ToString(CultureInfo.InvariantCulture));
            for (int i = 0; i < 40 && live.Tanks()[1].Health > 0; i++) { var ai = live.Nearest(live.Tanks()[1]); live.DriveTo(ai.X, ai.Z, 8); live.Do("seconds 0.5"); }
            var names = live.Tanks().Values.Where(a => a.Id != 1).Select(a => a.Name).ToArray();
            var tip = live.Do("seconds 3", "show Canvas/GameOverUI").Single(l => l.Contains("killTip"));
            Assert.Contains(names, n => tip.Contains("<color=#FF0000FF> " + n + " </color>"));
        }
    }
}
