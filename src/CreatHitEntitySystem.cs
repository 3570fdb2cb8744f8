/*
 * Turns a shell's contact into a hit. The system collects entities that carry Shell, ID and
 * CreatHit together and checks the layer of the object stored in CreatHit. Where the shell's
 * elastic and through flags allow a hit on that layer, it creates a new entity with the shell's
 * ID, name, position, attack range, shell type and computed damage, tags it as Hit, and marks the
 * shell for destruction. Elastic shells touching the scene layer are only flagged with HitElastic
 * and stay alive.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using PathologicalGames;

public class CreatHitEntitySystem : ReactiveSystem<GameEntity>
{
    readonly GameContext gamectx;
    private GameObject other;
    private float hurtValue;
    private float daodanHurtValue;
    public CreatHitEntitySystem(Contexts ctx) : base(ctx.game)
    {
        this.gamectx = ctx.game;
      
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            if (!e.hasCreatHit)
            {
                // Only this entity is skipped; the rest of the batch still gets its hits.
                continue;
            }
            
            other = e.creatHit.other;
            if (!e.elastic.elastic)
            {
                // Through shells react only to the tank and wood layers, so the scene does not
                // stop them. A plain shell stops at the scene layer as well.
                if (e.through.through)
                {
                  if(other.gameObject.layer == LayerCtrl.instance.TankLayer||other.gameObject.layer == LayerCtrl.instance.WoodLayer)
					{
						// An object whose entity has the same ID as the shell is ignored, and the
						// shell goes on untouched.
						if (other.GetEntity().iD.ID == e.iD.ID)
						{
							continue;
						
						}
						// The isDestroy test keeps a shell that is already marked for removal from
						// producing a second hit entity.
						if (e != null && !e.isDestroy)
						{
                    		CreatHit(e);
                    		e.isDestroy = true;
						}
				   }
                }
                else
                {
                    if (other.gameObject.layer == LayerCtrl.instance.SceneLayer||other.gameObject.layer == LayerCtrl.instance.TankLayer||
                    other.gameObject.layer == LayerCtrl.instance.WoodLayer)
                    {
                        if(other.HasEntity()&&other.GetEntity().iD.ID == e.iD.ID)
						{
							continue;
						
						}
						if (e != null && !e.isDestroy)
                        {
                            CreatHit(e);
                            e.isDestroy = true;
                        }
                    }
                }
            }
            else
            {
                // An elastic shell touching the scene is flagged to bounce and is not destroyed.
                // Touching a tank or wood still ends it with a hit.
                if (other.gameObject.layer == LayerCtrl.instance.SceneLayer)
                {
                    e.isHitElastic = true;
                }
                   if (other.gameObject.layer == LayerCtrl.instance.TankLayer||other.gameObject.layer == LayerCtrl.instance.WoodLayer)
                   {
                	  if (e != null && !e.isDestroy)
                    	{
                        CreatHit(e);
                        e.isDestroy = true;
                    	}
                }
            }
        }
    }

    public void CreatHit(GameEntity entity)
    {
        GameEntity e = gamectx.CreateEntity();
        e.AddID(entity.iD.ID);
        e.AddName(entity.name.name);
        e.AddPosition(entity.position.position);
        e.AddAttackRange(entity.attackRange.attackRange);
        // Damage is computed before the shell-type switch, so every hit entity gets HurtValue.
        // DaoDan hits also get DaoDanAttack and the missile attack range.
        GetHurtValue(entity,e);
        e.AddShellType(entity.shellType.shelltype);
        switch (entity.shellType.shelltype)
        {
            case ShellTypeEnum.none:
                break;
            case ShellTypeEnum.DaoDan:
                GetDaoDanHurtValue(entity,e);
                e.AddDaoDan_AttackRangeComponet(entity.daoDan_AttackRangeComponet.value);
                break;
            case ShellTypeEnum.PaoDan:
                break;
            case ShellTypeEnum.SanDan:
                break;
        }

        e.isHit = true;
    }

    private void GetHurtValue(GameEntity entity,GameEntity entityhit)
    {
        // Damage is base × (attenuation coefficient − lost fraction). When not locked, the
        // fraction is (max distance − shoot range) / max distance: base 100, coefficient 1, max 10
        // and range 6 give 100 × (1 − 0.4) = 60. When locked, the fraction is lock area / max
        // distance: an area of 2 gives 100 × 0.8 = 80.
        if (!entity.isTankLock)
        {
            hurtValue = entity.hurtValue.hurtValue * (entity.attenuationCoefficient.attenuationCoefficient -
                        ((entity.shellMaxDist.dist - entity.shootRange.shootRange) / entity.shellMaxDist.dist));
        }
        else
        {
            hurtValue = entity.hurtValue.hurtValue * (entity.attenuationCoefficient.attenuationCoefficient -
                        (entity.tankLockArea.value / entity.shellMaxDist.dist));
        }

        // crit is a percentage, so 25 gives a 25% chance. A crit multiplies damage by 1.5 and
        // records the truncated amount in Crit (60 becomes 90). The float total still goes into
        // HurtValue.
        if (Random.value < entity.crit.crit / 100f)
        {
            hurtValue = 1.5f * hurtValue;
            if (!entityhit.hasCrit)
            {
                entityhit.AddCrit((int)hurtValue);
            }
            else
            {
                entityhit.ReplaceCrit((int)hurtValue);
            }
        }
        entityhit.AddHurtValue(hurtValue);
    }
    /// <summary>
    /// Uses the same attenuation and crit formula as GetHurtValue, applied to the shell's
    /// DaoDanAttack value and written to DaoDanAttack and DaoDanCrit. Its crit roll is separate
    /// from the other one.
    /// </summary>
    private void GetDaoDanHurtValue(GameEntity entity,GameEntity entityhit)
    {
        if (!entity.isTankLock)
        {
            daodanHurtValue = entity.daoDanAttack.value * (entity.attenuationCoefficient.attenuationCoefficient -
                        ((entity.shellMaxDist.dist - entity.shootRange.shootRange) / entity.shellMaxDist.dist));
        }
        else
        {
            daodanHurtValue = entity.daoDanAttack.value * (entity.attenuationCoefficient.attenuationCoefficient -
                        (entity.tankLockArea.value / entity.shellMaxDist.dist));
        }

        if (Random.value < entity.crit.crit / 100f)
        {
            daodanHurtValue = 1.5f * daodanHurtValue;
            if (!entityhit.hasDaoDanCrit)
            {
                entityhit.AddDaoDanCrit((int)daodanHurtValue);
            }
            else
            {
                entityhit.ReplaceDaoDanCrit((int)daodanHurtValue);
            }
        }
        entityhit.AddDaoDanAttack(daodanHurtValue);
    }

    protected override bool Filter(GameEntity entity)
    {
        // Every collected entity passes here; Execute re-checks CreatHit, which may have been
        // removed after collection.
        return true;
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        // Fires when an entity comes to match all three components, or when one of them is
        // replaced on a matching entity.
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Shell, GameMatcher.ID,GameMatcher.CreatHit));
    }
}
