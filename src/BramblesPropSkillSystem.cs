/*
 * Reflects part of incoming damage back to attackers for tanks whose brambles skill is on.
 * GetTrigger collects tanks when their UpdateHealth is added or replaced, and Filter keeps those
 * with the skill on and a non-empty health-change list. Execute then scans that list for
 * attackByOther records. Each such record is scaled by Z in place and marked attackByOtherEnd.
 * Every tank whose ID equals the record's attackID gets a new attackByBrambles record worth the
 * original amount times X.
 */
using UnityEngine;
using System.Collections.Generic;
using Entitas;

/// <summary>
/// 荆棘效果
/// 1.遍历所有的tank组件中某一受伤数组，给其中某一受伤对象扣血
/// 2.达到荆棘效果：扣除一定的血量 根据当前受伤的值进行扣血
/// 3.造成荆棘效果后还原受伤数组中的受伤标识
/// </summary>
public class BramblesPropSkillSystem : ReactiveSystem<GameEntity>
{
    /// <summary>
    /// 坦克合拍实体组
    /// </summary>
    private IGroup<GameEntity> tanks;

    /// <summary>
    /// The tanks group is kept for the life of the system so Execute can match attackers by ID.
    /// </summary>
    public BramblesPropSkillSystem(Contexts ctx) : base(ctx.game)
    {
        tanks = ctx.game.GetGroup(GameMatcher.Tank);
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var entity in entities)
        {
            if (entity.hasBramblesPropSkill && entity.bramblesPropSkill.isOn)
            {
                //扣血 并且对本体血量进行增加 再清空
                for (var i = 0; i < entity.updateHealth.updateHealthList.Count; i++)
                {
                    //只处理被其他坦克攻击的记录
                    if (entity.updateHealth.updateHealthList[i].updateType == UpdateHealthType.attackByOther)
                    {
                        //扣血
                        float health = entity.updateHealth.updateHealthList[i].health;

                        // Example: a hit of 20 with Z = 0.5 leaves 10 on the record, and with X =
                        // 0.3 the attacker gets 6. The original is read first because this line
                        // overwrites it.
                        entity.updateHealth.updateHealthList[i].health *= entity.bramblesPropSkill.Z;
                        // The record is changed inside the entity's own list, so without this mark
                        // a later run over the same list would scale and reflect it again.
                        entity.updateHealth.updateHealthList[i].updateType = UpdateHealthType.attackByOtherEnd;

                        //因为不知道后面的ID是否发生相应的变化 所以需要进行判断
                        foreach (var tankEntity in tanks.GetEntities())
                        {
                            //找到攻击者
                            if (entity.updateHealth.updateHealthList[i].attackID == tankEntity.iD.ID)
                            {
                                // A fresh list is used when the attacker has no UpdateHealth or a
                                // null list. Otherwise the attacker's existing list is appended to
                                // and handed back.
                                List<UpdateHealthObject> updateHealthList = null;

                                //血量组件
                                if (tankEntity.hasUpdateHealth)
                                {
                                    if (tankEntity.updateHealth.updateHealthList != null)
                                    {
                                        updateHealthList = tankEntity.updateHealth.updateHealthList;
                                    }
                                    else
                                    {
                                        updateHealthList = new List<UpdateHealthObject>();
                                    }
                                }
                                else
                                {
                                    updateHealthList = new List<UpdateHealthObject>();
                                }

                                //注意处理血量值
                                UpdateHealthObject uho = new UpdateHealthObject();
                                uho.attackID = 0;
                                // Because this type is not attackByOther, the record is not
                                // reflected again when the attacker is processed, even if the
                                // attacker also has the skill on.
                                uho.updateType = UpdateHealthType.attackByBrambles;
                                uho.health = health * entity.bramblesPropSkill.X;

                                updateHealthList.Add(uho);
                                // Replacing the component puts the attacker into the collector, so
                                // it is handled on a later run.
                                tankEntity.ReplaceUpdateHealth(updateHealthList);

                            }
                        }
                    }
                }
            }
        }
    }
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Tank, GameMatcher.UpdateHealth));
    }

    protected override bool Filter(GameEntity entity)
    {
        // Count is read without a null check, so an entity with the skill on must carry a non-null
        // list.
        return entity.hasBramblesPropSkill && entity.bramblesPropSkill.isOn && entity.updateHealth.updateHealthList.Count > 0;
    }
}
