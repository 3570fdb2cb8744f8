using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle's rules. Spawn points and AI ids are read through the host; the rest runs the
/// game's systems in-process, on a stand-in engine reset for each test, where the host cannot
/// stage the case.
/// </summary>
public class BattleRulesTests
{
    Contexts ctx;

    public BattleRulesTests()
    {
        MyInfoData.Init();
        Fresh();
    }

    /// <summary>An empty world and empty contexts.</summary>
    void Fresh()
    {
        EngineHost.Reset(Path.Combine(Path.GetTempPath(), "tank-tests", Guid.NewGuid().ToString("N")));
        EngineHost.SetLayerName(8, "Tank"); EngineHost.SetLayerName(9, "Scene");
        EngineHost.SetLayerName(10, "Wood"); EngineHost.SetLayerName(11, "Magnet");
        ctx = new Contexts();
        GlobalPersistanceData.isGuidance = false;
    }

    // ---- fire cooldown (InputSystem) ----

    /// <summary>A tank with fire held Down for the frames; returns the frames its fire input raised a shot in.</summary>
    List<int> Shots(float attackSpeed, int frames)
    {
        Fresh();
        var input = new InputSystem(ctx);
        input.Initialize();
        var tank = Tank(1, Vector3.zero);
        tank.AddAttackSpeed(attackSpeed);
        tank.ReplaceFirePutDown(FirePutDownEnum.Down);
        var fire = FireInput(1);
        var shots = new List<int>();
        int f = 0;
        fire.OnComponentReplaced += (e, i, before, after) => { if (after is PutDownOn p && p.isTrue) shots.Add(f); };
        for (; f < frames; f++) input.Execute();
        return shots;
    }

    InputEntity FireInput(int id)
    {
        var e = ctx.input.CreateEntity();
        e.isInputFire = true;
        e.AddCoolDown(0);
        e.AddInputID(id);
        e.AddPutDownOn(false);
        return e;
    }

    [Fact]
    public void FireCooldownIsFpsTimesAttackSpeedFrames()
    {
        // 30 × 0.5 = 15 frames apart.
        Assert.Equal(new[] { 0, 15, 30 }, Shots(0.5f, 45));
        // 30 × 0.02 = 0.6 truncates to 0: no cooldown, a shot every frame.
        Assert.Equal(Enumerable.Range(0, 10), Shots(0.02f, 10));
    }

    [Fact]
    public void OnlyLocalPlayersKeysChangeFirePutDown()
    {
        var input = new InputSystem(ctx);
        input.Initialize();
        var me = Tank(MyInfoData.ID, Vector3.zero);
        var other = Tank(100, Vector3.zero);
        foreach (var t in new[] { me, other }) { t.AddAttackSpeed(0.5f); FireInput(t.iD.ID); }
        EngineHost.Key(KeyCode.Space, true);
        input.Execute();
        Assert.Equal(FirePutDownEnum.Down, me.firePutDown.putdown);
        Assert.Equal(FirePutDownEnum.none, other.firePutDown.putdown);
        EngineHost.Key(KeyCode.Space, false);
        EngineHost.Frames(1);
    }

    // ---- hit rules ----

    GameEntity Tank(int id, Vector3 pos)
    {
        var e = ctx.game.CreateEntity();
        e.isTank = true;
        e.AddID(id);
        e.AddName("t" + id);
        e.AddPosition(pos);
        e.AddFirePutDown(FirePutDownEnum.none);
        e.AddCurrentHealth(100);
        e.AddOutputCount(0);
        return e;
    }

    /// <summary>A tank with a view: a CharacterController of radius 1.5 on the Tank layer, linked both ways.</summary>
    GameEntity TankWithView(int id, Vector3 pos)
    {
        var e = Tank(id, pos);
        var go = new GameObject("tank" + id) { layer = LayerMask.NameToLayer("Tank") };
        go.transform.position = pos;
        var cc = go.AddComponent<CharacterController>();
        cc.radius = 1.5f; cc.center = new Vector3(0, 1, 0);
        go.LinkEntity(e);
        return e;
    }

    GameEntity Shell(ShellTypeEnum type, float hurt, float range)
    {
        var s = ctx.game.CreateEntity();
        s.AddID(1);
        s.AddName("me");
        s.AddPosition(new Vector3(0, 1, 0));
        s.AddAttackRange(range);
        s.AddShellType(type);
        s.AddHurtValue(hurt);
        return s;
    }

    [Fact]
    public void HurtFallsOffWithDistanceFlownAndCritTimesOneAndAHalf()
    {
        var system = new CreatHitEntitySystem(ctx);
        foreach (var crit in new[] { 0f, 100f })
        {
            var shell = Shell(ShellTypeEnum.PaoDan, 100, 2);
            shell.AddAttenuationCoefficient(1);
            shell.AddShellMaxDist(10);
            shell.AddShootRange(6);
            shell.AddCrit(crit);
            system.CreatHit(shell);
        }
        var hits = ctx.game.GetGroup(GameMatcher.Hit).GetEntities().OrderBy(h => h.hurtValue.hurtValue).ToArray();
        // 100 × (1 − 4/10) = 60; a crit makes it 90, shown as 90.
        Assert.Equal(60, hits[0].hurtValue.hurtValue, 3);
        Assert.False(hits[0].hasCrit);
        Assert.Equal(90, hits[1].hurtValue.hurtValue, 3);
        Assert.Equal(90, hits[1].crit.crit);
    }

    /// <summary>Blasts a shell of the type at the origin and returns the hurt of each HitCollider made.</summary>
    float[] Blast(ShellTypeEnum type, float range, Vector3 target, float missileRing = 0)
    {
        Fresh();
        var system = new HitColliderBetterSystem(ctx);
        var victim = TankWithView(100, target);
        var shell = Shell(type, 40, range);
        if (type == ShellTypeEnum.DaoDan) { shell.AddDaoDan_AttackRangeComponet(missileRing); shell.AddDaoDanAttack(15); }
        shell.isHit = true;
        system.Execute();
        return ctx.game.GetGroup(GameMatcher.HitCollider).GetEntities().Where(h => h.hitCollider.otherentity == victim).Select(h => h.hitCollider.hurtValue).ToArray();
    }

    [Fact]
    public void CannonAndGrenadeHitOnlyWithEnoughCircleOverlap()
    {
        // Blast radius 2, tank radius 1.5: 2.2 apart the lens is a third of the tank, over HurtPercent 0.2.
        Assert.Equal(new[] { 40f }, Blast(ShellTypeEnum.PaoDan, 2, new Vector3(2.2f, 0, 0)));
        // 3.3 apart the sphere still reaches the tank, but the lens is under a fifth of either circle.
        Assert.Empty(Blast(ShellTypeEnum.SanDan, 2, new Vector3(0, 0, 3.3f)));
    }

    [Fact]
    public void MissileFullHurtInInnerRingMissileHurtInOuterRing()
    {
        Assert.Equal(new[] { 40f }, Blast(ShellTypeEnum.DaoDan, 1, new Vector3(1, 0, 0), 6));
        // Inside the 6 ring (wholly), out of the 1 ring: the missile's own attack.
        Assert.Equal(new[] { 15f }, Blast(ShellTypeEnum.DaoDan, 1, new Vector3(0, 0, 3.5f), 6));
    }

    /// <summary>Runs UpdateHealthSystem, BramblesPropSkillSystem and UpdateCurrentHealthSystem on one hit of 40 from tank 1 on tank 100.</summary>
    (GameEntity attacker, GameEntity target) Hurt(Action<GameEntity> setTarget)
    {
        Fresh();
        var systems = new Entitas.Systems().Add(new UpdateHealthSystem(ctx)).Add(new BramblesPropSkillSystem(ctx)).Add(new UpdateCurrentHealthSystem(ctx));
        var attacker = Tank(1, Vector3.zero);
        attacker.AddHealth(100);
        var target = Tank(100, Vector3.one);
        target.AddHealth(100);
        target.AddHurtByWho("", 0);
        setTarget(target);
        var shell = Shell(ShellTypeEnum.PaoDan, 40, 2);
        ctx.game.CreateEntity().AddHitCollider(shell, target, 40);
        systems.Execute();
        systems.Execute();
        return (attacker, target);
    }

    [Fact]
    public void InvincibleUntouchedDamDownScalesBramblesReflect()
    {
        Assert.Equal(100, Hurt(t => t.isInvincible = true).target.currentHealth.currentHealth);
        var plain = Hurt(t => { });
        Assert.Equal((60f, "me", 40f), (plain.target.currentHealth.currentHealth, plain.target.hurtByWho.name, plain.attacker.outputCount.value));
        Assert.Equal(76, Hurt(t => t.AddDamDown(0.6f)).target.currentHealth.currentHealth, 3);
        // Brambles (X 0.5, Z 0.25): the target takes a quarter, the attacker half of the hit.
        var brambles = Hurt(t => t.AddBramblesPropSkill(true, 10, 0.5f, 0.25f));
        Assert.Equal((90f, 80f), (brambles.target.currentHealth.currentHealth, brambles.attacker.currentHealth.currentHealth));
    }

    [Fact]
    public void HitsJoinTheTargetsPendingHealthChanges()
    {
        // At 50, a level-up fill queued, then two hits of 40 in the frame: full less both hits.
        var both = Hurt(t =>
        {
            t.ReplaceCurrentHealth(50);
            t.AddUpdateHealth(new List<UpdateHealthObject> { new UpdateHealthObject { updateType = UpdateHealthType.upLeveltoFull, health = 100 } });
            ctx.game.CreateEntity().AddHitCollider(Shell(ShellTypeEnum.PaoDan, 40, 2), t, 40);
        });
        Assert.Equal(20, both.target.currentHealth.currentHealth);
    }

    // ---- exp and level ----

    [Fact]
    public void LevelUpFillsALivingTankAndLeavesADeadOne()
    {
        var levelUp = new LevelUpSystem(ctx);
        GameEntity Up(bool dead)
        {
            var t = Tank(dead ? 7 : 5, Vector3.zero);
            t.AddTankSkinID("1001");
            t.AddNoHealth(dead);
            MyInfoData.addTankEntityBasicData(t, 0);
            t.ReplaceLevel(2);
            levelUp.Execute();
            return t;
        }
        var living = Up(false);
        Assert.Equal((110f, UpdateHealthType.upLeveltoFull), (living.health.Health, living.updateHealth.updateHealthList.Single().updateType));
        // Credited with a kill in the frame it died: no fill that would raise it to die again.
        var dead = Up(true);
        Assert.Equal((100f, false), (dead.health.Health, dead.hasUpdateHealth));
    }

    [Fact]
    public void AiRespawnKeepsThreeQuartersOfItsExp()
    {
        var getLevelExp = typeof(NoHealthSystem).GetMethod("getLevelExp", BindingFlags.NonPublic | BindingFlags.Instance);
        (int, int) Rebuild(int level, int exp)
        {
            var args = new object[] { level, exp, 0, 0 };
            getLevelExp.Invoke(new NoHealthSystem(ctx), args);
            return ((int)args[2], (int)args[3]);
        }
        // Level 2 (threshold 100 + 50) with 50 exp: 200 in all, 150 kept: level 2, 0 exp.
        Assert.Equal((2, 0), Rebuild(2, 50));
        // Level 3 with 0 exp: 150 + 200 = 350, 262 kept: level 2 (150), 112 exp.
        Assert.Equal((2, 112), Rebuild(3, 0));
        Assert.Equal((1, 75), Rebuild(1, 100));
    }

    [Fact]
    public void KillExpByVictimLevelUpToLevelCap()
    {
        GameEntity Kill(int level, int exp, int victimLevel)
        {
            Fresh();
            new GameObject("cam") { tag = "MainCamera" }.AddComponent<Camera>();
            var health = new HealthSystem(ctx);
            var killer = Tank(5, Vector3.zero);
            killer.AddLevel(level); killer.AddExp(100); killer.AddCurrentExp(exp); killer.AddScore(0);
            // Off screen, so no shake and no sound.
            var victim = Tank(7, new Vector3(5000, 0, -10));
            victim.AddLevel(victimLevel);
            victim.AddHurtByWho("k", 5);
            victim.AddNoHealth(false);
            victim.ReplaceCurrentHealth(0);
            health.Execute();
            Assert.True(victim.noHealth.noHealth);
            return killer;
        }
        // Victim level 0 gives 20; level 1 gives 30, overflowing 90 + 30 past 100 into the next level
        // with 20; at level 30 an overflow is dropped, the point still counts.
        var low = Kill(3, 10, 0);
        Assert.Equal((3, 30, 1), (low.level.Level, low.currentExp.value, low.score.score));
        var full = Kill(4, 90, 1);
        Assert.Equal((5, 20), (full.level.Level, full.currentExp.value));
        var capped = Kill(30, 90, 30);
        Assert.Equal((30, 90, 1), (capped.level.Level, capped.currentExp.value, capped.score.score));
    }

    // ---- spawn points and AI ids (through the host) ----

    [Fact]
    public void PlayerSpawnsOnItsMapsPointsElseAtZeroZeroTwenty()
    {
        var maps = new Dictionary<string, (float, float)[]>
        {
            ["scene 1"] = new[] { (0f, 20f) },
            ["play 2"] = new[] { (-41.5f, 41.5f), (-41.5f, -41.5f), (41.5f, 41.5f), (41.5f, -41.5f), (20f, 20f), (20f, -20f), (-20f, -20f), (-20f, 20f) },
            ["play 3"] = new[] { (-10f, 10f), (-10f, -10f), (10f, 10f), (10f, -10f), (45f, 0f), (-45f, 0f), (0f, -45f), (0f, 45f) },
            ["play 4"] = new[] { (-41.6f, -34.3f), (41.6f, -34.3f), (-41.6f, 34.3f), (41.6f, 34.3f) },
        };
        foreach (var m in maps)
        {
            var me = BattleJobsTests.Tanks(Host.Lines(new Host().Play("guidance off", "mode Endless", m.Key, "seconds 3", "tanks"), "tank 1 "))[1];
            Assert.Contains((me.X, me.Z), m.Value);
        }
    }

    [Fact]
    public void AiIdsAreSlotTimesHundredPlusIndexInSpawnOrder()
    {
        var output = new Host().Play("guidance off", "mode Endless", "scene 1", "seconds 2", "tanks", "seconds 1.5", "tanks", "seconds 1.5", "tanks", "seconds 1.5", "tanks", "seconds 30", "tanks");
        var rounds = output.Replace("\r", "").Split("tank 1 ").Skip(1).Select(r => BattleJobsTests.Tanks(("tank 1 " + r).Split('\n')).Keys.Where(k => k != 1).ToArray()).ToArray();
        // One new tank each 1.5 s, slot by slot: ids grow in spawn order.
        Assert.Equal(new[] { 1, 2, 3 }, rounds.Skip(1).Take(3).Select(r => r.Length - rounds[0].Length));
        var all = rounds.Last();
        Assert.All(all.GroupBy(id => id / 100), slot => Assert.Equal(Enumerable.Range(slot.Key * 100, slot.Count()), slot.OrderBy(i => i)));
        Assert.Equal(all.OrderBy(i => i).Take(rounds[3].Length), rounds[3].OrderBy(i => i));
    }
}
