using System.Collections.Generic;
using Entitas;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// Applies a pickup that PropBaseCtrl reported as a Collision(prop, tank): health up to the tank's
/// Health, exp with the level rule HealthSystem applies to kill exp, or a magnet field (a MagnetGo
/// entity with a pooled "Magnet" object that follows the tank for the prop's HoldOnTime frames).
/// </summary>
public class PropCollisionSystem : ReactiveSystem<GameEntity>
{
    readonly GameContext ctx;
    GameObject magnet = Resources.Load<GameObject>(PathManager.magnet);
    bool isEatExp = false;

    public PropCollisionSystem(Contexts ctx) : base(ctx.game)
    {
        this.ctx = ctx.game;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var c in entities)
        {
            GameEntity prop = c.collision.prop;
            GameEntity tank = c.collision.other;
            // A dead tank picks up nothing.
            if (prop.hasPropValue && tank.hasCurrentHealth && tank.currentHealth.currentHealth > 0)
            {
                if (prop.isPropBlood)
                {
                    tank.ReplaceCurrentHealth(Mathf.Min(tank.currentHealth.currentHealth + prop.propValue.value, tank.health.Health));
                }
                else if (prop.isPropMExp || prop.isPropExp)
                {
                    int exp = (int)prop.propValue.value;
                    // The tutorial's skill hint comes at the player's first exp, once per system instance.
                    if (!isEatExp && GlobalPersistanceData.isGuidance && tank.iD.ID == MyInfoData.ID)
                    {
                        GameEvent.evtGameGuidance.Invoke(GuidanceState.OnEatEXP);
                        isEatExp = true;
                    }
                    if (tank.currentExp.value + exp < tank.exp.Exp)
                        tank.ReplaceCurrentExp(tank.currentExp.value + exp);
                    else if (tank.level.Level < 30)
                    {
                        tank.ReplaceLevel(tank.level.Level + 1);
                        tank.ReplaceCurrentExp(tank.currentExp.value + exp - tank.exp.Exp);
                    }
                }
                else if (prop.isPropMagnet)
                {
                    AddMagnet(tank, prop);
                }
            }
            c.isDestroy = true;
        }
    }

    void AddMagnet(GameEntity tank, GameEntity prop)
    {
        GameObject go = PoolManager.Pools["p"].Spawn(magnet, tank.position.position, Quaternion.identity).gameObject;
        // MagnetCtrl takes its range from the MagnetGo entity with its ID, so the ID is set first
        // and PropValue added last.
        go.GetComponent<MagnetCtrl>().ID = tank.iD.ID;
        GameEntity e = ctx.CreateEntity();
        go.LinkEntity(e);
        e.AddID(tank.iD.ID);
        e.AddHoldOnTime(prop.holdOnTime.value);
        e.isPoolManager = true;
        e.isMagnetGo = true;
        e.AddPropValue(prop.propValue.value);
    }

    protected override bool Filter(GameEntity entity)
    {
        return entity.hasCollision;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Collision);
    }
}
