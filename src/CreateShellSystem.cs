using System.Collections.Generic;
using Entitas;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// Each time a tank's fire input turns PutDownOn on (InputSystem does so once per cooldown), the
/// tank fires one shell from its muzzle along its turret: a shell entity carrying the tank's
/// shell stats, with a pooled "Shell" view.
/// </summary>
public class CreateShellSystem : ReactiveSystem<InputEntity>
{
    readonly GameContext gamectx;
    IGroup<GameEntity> tanks;
    GameObject shell = Resources.Load<GameObject>("Shell");

    public CreateShellSystem(Contexts ctx) : base(ctx.input)
    {
        gamectx = ctx.game;
        tanks = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.ID));
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            foreach (var tank in tanks.GetEntities())
            {
                if (tank.iD.ID == e.inputID.id && tank.hasGameObject && !tank.noHealth.noHealth)
                {
                    Fire(tank);
                }
            }
        }
    }

    void Fire(GameEntity tank)
    {
        TankCtrl tankCtrl = tank.gameObject.gameObject.GetComponent<TankCtrl>();
        Vector3 pos = tankCtrl.ShellTransform.position;
        Vector3 forward = tankCtrl.TankTurret.forward;
        forward.y = 0;
        Quaternion rot = Quaternion.LookRotation(forward);

        GameObject view = PoolManager.Pools["p"].Spawn(shell, pos, rot).gameObject;
        GameEntity s = gamectx.CreateEntity();
        view.LinkEntity(s);
        s.AddID(tank.iD.ID);
        s.AddName(tank.name.name);
        s.AddPosition(pos);
        s.AddRotation(rot);
        s.AddShellType(tank.shellType.shelltype);
        s.AddShell_DaoDanLevel(tank.shell_DaoDanLevel.level);
        s.AddShell_PaoDanLevel(tank.shell_PaoDanLevel.level);
        s.AddShell_SanDanLevel(tank.shell_SanDanLevel.level);
        s.AddHurtValue(tank.attack.attack);
        s.AddAttackRange(tank.attackRange.attackRange);
        s.AddAttenuationCoefficient(tank.attenuationCoefficient.attenuationCoefficient);
        s.AddCrit(tank.crit.crit);
        s.AddElastic(tank.elastic.elastic);
        s.AddThrough(tank.through.through);
        // The shell flies the tank's shoot range: ShellMaxDist keeps the whole range and ShootRange
        // counts down what is left, so CreatHitEntitySystem weakens the hit by the part flown.
        s.AddShellMaxDist(tank.shootRange.shootRange);
        s.AddShootRange(tank.shootRange.shootRange);
        s.AddShellSpeed(tank.shellSpeed.speed);
        s.isPoolManager = true;
        // Last, so TankCtrl's recoil listener (Shell+ID added) sees a complete shell.
        s.isShell = true;
        if (tank.iD.ID == MyInfoData.ID)
        {
            MyAchievementData.AddMyShootShellCount(1);
        }
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.isInputFire && entity.hasInputID && entity.putDownOn.isTrue;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.AllOf(InputMatcher.InputFire, InputMatcher.PutDownOn));
    }
}
