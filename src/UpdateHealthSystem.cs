/*
 * Turns each hit entity's HitCollider into a pending health change on the target and damage credit
 * for the attacker, then flags the hit entity for destruction. The change is appended to the
 * target's UpdateHealth list and scaled by its DamDown factor when present. Invincible targets and
 * hits on the same ID get no change. The tank whose ID matches the attacker gains the same amount
 * in OutputCount, and HurtByWho records the attacker.
 */
using Entitas;
using System.Collections.Generic;

public class UpdateHealthSystem : ReactiveSystem<GameEntity> 
{
	private readonly GameContext gamectx;
	
	/// <summary>
	/// 添加坦克所有实现
	/// </summary>
	private IGroup<GameEntity> tanks;

	public UpdateHealthSystem( Contexts ctx ) : base( ctx.game ) 
	{
		gamectx = ctx.game;
        tanks = gamectx.GetGroup(GameMatcher.AllOf(GameMatcher.Tank)); 
	}

	protected override void Execute( List<GameEntity> entities ) 
	{
        //计算坦克减血逻辑
		foreach (var e in entities) 
		{            
            // A target already at or below zero health takes no further damage; the hit is flagged
            // and skipped.
            if (e.hitCollider.otherentity.hasCurrentHealth && e.hitCollider.otherentity.currentHealth.currentHealth <= 0f) 
			{
				e.isDestroy = true;
				continue;
			}

			// Damage needs a target with CurrentHealth, an attacker with HurtValue and different
			// IDs. The amount used is hitCollider.hurtValue, not the attacker's HurtValue
			// component.
			if (e.hitCollider.otherentity.hasCurrentHealth && e.hitCollider.myentity.hasHurtValue && e.hitCollider.otherentity.iD.ID != e.hitCollider.myentity.iD.ID)
			{
				// 有减伤
				if (e.hitCollider.otherentity.hasDamDown)
				{
					if (!e.hitCollider.otherentity.isInvincible)
					{
						// The hit is added to the target's pending list when it has one, so
						// changes queued before it in the frame are kept.
						List<UpdateHealthObject> result = null;
						
						//根myentity 的伤害值，被攻击者的减伤去更新血量
						if (e.hitCollider.otherentity.hasUpdateHealth)
						{
							if (e.hitCollider.otherentity.updateHealth.updateHealthList != null)
								result = e.hitCollider.otherentity.updateHealth.updateHealthList;
							else
								result = new List<UpdateHealthObject>();
						}
						else
						{
							result = new List<UpdateHealthObject>();
						}
						
						UpdateHealthObject updateHealth = new UpdateHealthObject();
						updateHealth.attackID = e.hitCollider.myentity.iD.ID;
						updateHealth.updateType = UpdateHealthType.attackByOther;
						// The stored health is negative and scaled by the reduction factor. For
						// example, hurtValue 40 with DamDown 0.5 queues -20 and adds 20 to the
						// attacker's OutputCount.
						updateHealth.health = - e.hitCollider.hurtValue * e.hitCollider.otherentity.damDown.value;
						result.Add(updateHealth);
						// Replace is called even when the list is the same instance, so observers
						// of UpdateHealth see the change.
						e.hitCollider.otherentity.ReplaceUpdateHealth(result);

						// Only the first tank whose ID matches the attacker is credited; none is
						// credited if no tank matches.
						foreach (GameEntity g in tanks.GetEntities())
						{
							if (g.iD.ID == e.hitCollider.myentity.iD.ID)
							{
								g.ReplaceOutputCount(g.outputCount.value + e.hitCollider.hurtValue * e.hitCollider.otherentity.damDown.value);
								break;
							}
						}
					}
					
				}
				else
				{
					if (!e.hitCollider.otherentity.isInvincible)
					{
						List<UpdateHealthObject> result = null;
						
						if (e.hitCollider.otherentity.hasUpdateHealth)
						{
							if (e.hitCollider.otherentity.updateHealth.updateHealthList != null)
								result = e.hitCollider.otherentity.updateHealth.updateHealthList;
							else
								result = new List<UpdateHealthObject>();
						}
						else
						{
							result = new List<UpdateHealthObject>();
						}
						
						UpdateHealthObject updateHealth = new UpdateHealthObject();
						updateHealth.attackID = e.hitCollider.myentity.iD.ID;
						updateHealth.updateType = UpdateHealthType.attackByOther;
						// Without DamDown, the full hurtValue is queued.
						updateHealth.health = -e.hitCollider.hurtValue;
						result.Add(updateHealth);
						e.hitCollider.otherentity.ReplaceUpdateHealth(result);

						foreach (GameEntity g in tanks.GetEntities())
						{
							if (g.iD.ID == e.hitCollider.myentity.iD.ID)
							{
								g.ReplaceOutputCount(g.outputCount.value + e.hitCollider.hurtValue);
								break;
							}
						}
					}

				}

                // Reading the attacker's name requires it to have a Name component.
                if (!e.hitCollider.otherentity.isInvincible)
				{
					e.hitCollider.otherentity.ReplaceHurtByWho(e.hitCollider.myentity.name.name, e.hitCollider.myentity.iD.ID);
				}

			}
			// Every processed hit is flagged for destruction, so each HitCollider applies at most
			// once.
			e.isDestroy = true;
			
		}
	}

	protected override bool Filter( GameEntity entity ) 
	{
		return entity.hasHitCollider;
	}

	protected override ICollector<GameEntity> GetTrigger( IContext<GameEntity> context ) 
	{
		return context.CreateCollector( GameMatcher.AllOf( GameMatcher.HitCollider ) );
	}
}
