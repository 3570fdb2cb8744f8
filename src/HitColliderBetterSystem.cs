/*
 * Resolves the damage of each shell that has hit something, branching on its type. DaoDan, PaoDan
 * and SanDan each gather nearby tank and wood colliders with Physics.OverlapSphere, skip the
 * shell's own ID and discard targets that scenery blocks. A target is accepted only when the
 * overlap between the blast circle and the target's body circle reaches a configured fraction of
 * either circle, as computed by CircleIntersectSquare. Each accepted target gets a new entity
 * whose HitCollider names shell, target and damage, and ShowCritUI may show a floating number.
 * DaoDan adds a second splash pass around its first accepted target, and all three types flag the
 * shell Destroy once handled.
 */
using Entitas;
using Pathfinding;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 更加准确的碰撞系统
/// </summary>
public class HitColliderBetterSystem : ReactiveSystem<GameEntity>
{
    /// <summary>
    /// Context the HitCollider entities are created in.
    /// </summary>
    readonly GameContext gamecontext;

    /// <summary>
    /// 炮弹配置实体
    /// </summary>
    ShellConfigure paoDanConfig;
    /// <summary>
    /// All three configurations are fetched from MyInfoData with key 1 for every shell in Execute.
    /// Their percent fields are strings parsed with float.Parse at each comparison.
    /// </summary>
    MissileConfigure daoDanConfig;
    ShootGunConfigure sanDanConfig;
    /// <summary>
    /// Scratch arrays holding one OverlapSphere result each; every query returns a fresh array.
    /// </summary>
    Collider[] missileColliders;
    Collider[] blastColliders;
    Collider[] paoDanColliders;
    Collider[] sanDanColliders;
    /// <summary>
    /// 受击者
    /// </summary>
    List<GameEntity> hits = new List<GameEntity>();

    /// <summary>
    /// Shell and target positions with y set to the target's CharacterController center height, so
    /// dis is their horizontal distance.
    /// </summary>
    Vector3 shellPos;
    Vector3 tankPos;
    float dis;

    /// <summary>
    /// ray and hit are reused for the line-of-sight test against each candidate.
    /// </summary>
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Values ending in 1 belong to the DaoDan direct-hit test. The unsuffixed ones serve the
    /// DaoDan splash pass and the PaoDan and SanDan tests; all are areas in world units squared.
    /// </summary>
    float includeCircle1;
    /// <summary>
    /// 爆炸范围
    /// </summary>
    float explosionCircle1;
    /// <summary>
    /// 坦克身体
    /// </summary>
    float tankCircle1;
    float includeCircle;
    /// <summary>
    /// 爆炸范围
    /// </summary>
    float explosionCircle;
    /// <summary>
    /// 坦克身体
    /// </summary>
    float tankCircle;

    public HitColliderBetterSystem(Contexts ctx) : base(ctx.game)
    {
        gamecontext = ctx.game;
    }

    /// <summary>
    /// Fires for shells that have hit and also carry position, attack range, type and ID.
    /// </summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(
            GameMatcher.Hit,
            GameMatcher.Position,
            GameMatcher.AttackRange,
            GameMatcher.ShellType,
            GameMatcher.ID));
    }

    /// <summary>
    /// Repeats the ShellType and ID check at execution time, so an entity that lost either
    /// component after being collected is skipped.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return entity.hasShellType && entity.hasID;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        // hits holds the DaoDan direct target until the splash pass reaches it; it is cleared for
        // every shell.
        foreach (var e in entities)
        {
            //受击者清空
            hits.Clear();
            paoDanConfig = MyInfoData.getShellConfigure(1);
            daoDanConfig = MyInfoData.getMissileConfigure(1);
            sanDanConfig = MyInfoData.getShootGunConfigure(1);
            // Type none and unlisted types fall through without damage and without Destroy being
            // set.
            switch (e.shellType.shelltype)
            {
                case ShellTypeEnum.none:
                    break;
                //导弹类型
                case ShellTypeEnum.DaoDan:
                    //判断导弹射线与坦克是否遇到障碍物
                    missileColliders = Physics.OverlapSphere(e.position.position, e.daoDan_AttackRangeComponet.value, LayerCtrl.instance.TankMask);
                    foreach (var c in missileColliders)
                    {
                        // Only tank and wood layers count, and a collider whose entity ID equals
                        // the shell's ID is skipped.
                        if (c.gameObject.layer == LayerCtrl.instance.TankLayer || c.gameObject.layer == LayerCtrl.instance.WoodLayer)
                        {
                            //呆待伤敌方
                            if (c.gameObject.GetEntity().iD.ID != e.iD.ID)
                            {
                                // Line-of-sight ray from the shell to the candidate's entity
                                // position, as long as their distance and hitting tanks or
                                // scenery.
                                ray = new Ray(e.position.position, c.gameObject.GetEntity().position.position - e.position.position);
                                Physics.Raycast(ray, out hit, Vector3.Distance(e.position.position, c.gameObject.GetEntity().position.position), LayerCtrl.instance.TankMask | LayerCtrl.instance.SceneMask);
                                shellPos = new Vector3(e.position.position.x, c.GetComponent<CharacterController>().center.y, e.position.position.z);
                                tankPos = new Vector3(c.gameObject.GetEntity().position.position.x, c.GetComponent<CharacterController>().center.y, c.gameObject.GetEntity().position.position.z);
                                //导弹与坦克与水平面保持一致距离计算
                                dis = Vector3.Distance(shellPos, tankPos);
                                // Scenery blocks a target only when the ray's first hit is on
                                // SceneLayer and the horizontal distance exceeds the body radius
                                // scaled by localScale.x. A shell already inside the body circle,
                                // for example dis 0.8 against radius 1, still hits through
                                // scenery.
                                if (hit.collider != null && hit.collider.gameObject.layer == LayerCtrl.instance.SceneLayer)
                                {
                                    if (dis > c.GetComponent<CharacterController>().radius * c.transform.localScale.x)
                                    {
                                        continue;
                                    }
                                }
                                //爆炸范围
                                includeCircle1 = CircleIntersectSquare(e.position.position.x, e.position.position.z, e.daoDan_AttackRangeComponet.value, c.transform.position.x, c.transform.position.z, c.GetComponent<CharacterController>().radius * c.transform.localScale.x);
                                //爆炸范围圆面积
                                explosionCircle1 = Mathf.PI * e.daoDan_AttackRangeComponet.value * e.daoDan_AttackRangeComponet.value;
                                //坦克身体圆面积
                                tankCircle1 = Mathf.PI * c.GetComponent<CharacterController>().radius * c.GetComponent<CharacterController>().radius * c.transform.localScale.x * c.transform.localScale.x;
                                //检测是否满足导弹爆炸范围
                                if (includeCircle1 / tankCircle1 >= float.Parse(daoDanConfig.lHurtPrecent) || includeCircle1 / explosionCircle1 >= float.Parse(daoDanConfig.lHurtPrecent))
                                {
                                    // Reached when the overlap covers at least lHurtPrecent of
                                    // either the body disc or the blast disc. With blast radius 2,
                                    // body radius 1 and equal centres the overlap is pi, which is
                                    // 1.0 of the body and 0.25 of the blast, so a threshold of 0.5
                                    // passes on the body ratio.
                                    hits.Add(c.gameObject.GetEntity());
                                    //二次判断，是否满足导弹爆炸范围进行范围伤害
                                    blastColliders = Physics.OverlapSphere(e.position.position, e.attackRange.attackRange);
                                    foreach (var tank in blastColliders)
                                    {
                                        //检测敌人是否有实体，过滤没有实体的障碍物
                                        if (!tank.gameObject.HasEntity())
                                        {
                                            continue;
                                        }
                                        if (tank.gameObject.layer == LayerCtrl.instance.TankLayer || tank.gameObject.layer == LayerCtrl.instance.WoodLayer)
                                        {
                                            //戒发射者
                                            if (tank.gameObject.GetEntity().iD.ID != e.iD.ID)
                                            {
                                                //爆炸范围
                                                includeCircle = CircleIntersectSquare(e.position.position.x, e.position.position.z, e.attackRange.attackRange, tank.transform.position.x, tank.transform.position.z, tank.GetComponent<CharacterController>().radius * tank.transform.localScale.x);
                                                //爆炸范围圆面积
                                                explosionCircle = Mathf.PI * e.attackRange.attackRange * e.attackRange.attackRange;
                                                //坦克身体圆面积
                                                tankCircle = Mathf.PI * tank.GetComponent<CharacterController>().radius * tank.GetComponent<CharacterController>().radius * tank.transform.localScale.x * tank.transform.localScale.x;
                                                // Splash targets whose overlap reaches sHurtPercent
                                                // take hurtValue and show the Crit value; the rest
                                                // in the sphere take daoDanAttack.value and show
                                                // DaoDanCrit. Either way the target leaves hits, so
                                                // it is not damaged a second time by the loop below.
                                                if (includeCircle / tankCircle >= float.Parse(daoDanConfig.sHurtPercent) || includeCircle / explosionCircle >= float.Parse(daoDanConfig.sHurtPercent))
                                                {
                                                    //[范围暴击]
                                                    GameEntity entityHit = gamecontext.CreateEntity();
                                                    entityHit.AddHitCollider(e, tank.gameObject.GetEntity(), e.hurtValue.hurtValue);
                                                    if (hits.Contains(tank.gameObject.GetEntity()))
                                                    {
                                                        hits.Remove(tank.gameObject.GetEntity());
                                                    }
                                                    ShowCritUI(e, tank.gameObject, 0);
                                                }
                                                else
                                                {
                                                    //[范围伤害]
                                                    GameEntity entityHit = gamecontext.CreateEntity();
                                                    entityHit.AddHitCollider(e, tank.gameObject.GetEntity(), e.daoDanAttack.value);
                                                    if (hits.Contains(tank.gameObject.GetEntity()))
                                                    {
                                                        hits.Remove(tank.gameObject.GetEntity());
                                                    }
                                                    ShowCritUI(e, tank.gameObject, 1);
                                                }
                                            }
                                        }
                                    }
                                    //范围无伤
                                    foreach (var item in hits)
                                    {
                                        //[导弹本体]
                                        GameEntity entityHit = gamecontext.CreateEntity();
                                        // Direct targets the splash sphere did not reach take
                                        // daoDanAttack.value.
                                        entityHit.AddHitCollider(e, item, e.daoDanAttack.value);
                                        ShowCritUI(e, item.gameObject.gameObject, 1);
                                    }
                                    // A missile bursts once, at the first tank it hits squarely.
                                    break;
                                }
                            }
                        }
                    }
                    //销毁该导弹实体
                    e.isDestroy = true;
                    break;
                //炮弹类型
                case ShellTypeEnum.PaoDan:
                    // PaoDan searches with attackRange and can damage every qualifying target,
                    // with no splash pass and no early exit.
                    paoDanColliders = Physics.OverlapSphere(e.position.position, e.attackRange.attackRange, LayerCtrl.instance.TankMask);
                    foreach (var c in paoDanColliders)
                    {
                        if (c.gameObject.layer == LayerCtrl.instance.TankLayer || c.gameObject.layer == LayerCtrl.instance.WoodLayer)
                        {
                            if (c.gameObject.GetEntity().iD.ID != e.iD.ID)
                            {
                                //排除障碍
                                ray = new Ray(e.position.position, c.gameObject.GetEntity().position.position - e.position.position);
                                Physics.Raycast(ray, out hit, Vector3.Distance(e.position.position, c.gameObject.GetEntity().position.position), LayerCtrl.instance.TankMask | LayerCtrl.instance.SceneMask);
                                shellPos = new Vector3(e.position.position.x, c.GetComponent<CharacterController>().center.y, e.position.position.z);
                                tankPos = new Vector3(c.gameObject.GetEntity().position.position.x, c.GetComponent<CharacterController>().center.y, c.gameObject.GetEntity().position.position.z);
                                //导弹与坦克保持水平面距离
                                dis = Vector3.Distance(shellPos, tankPos);
                                if (hit.collider != null && hit.collider.gameObject.layer == LayerCtrl.instance.SceneLayer)
                                {
                                    if (dis > c.GetComponent<CharacterController>().radius * c.transform.localScale.x)
                                    {
                                        continue;
                                    }
                                }
                                //爆炸范围
                                includeCircle = CircleIntersectSquare(e.position.position.x, e.position.position.z, e.attackRange.attackRange, c.transform.position.x, c.transform.position.z, c.GetComponent<CharacterController>().radius * c.transform.localScale.x);
                                //爆炸范围圆面积
                                explosionCircle = Mathf.PI * e.attackRange.attackRange * e.attackRange.attackRange;
                                //坦克身体圆面积
                                tankCircle = Mathf.PI * c.GetComponent<CharacterController>().radius * c.GetComponent<CharacterController>().radius * c.transform.localScale.x * c.transform.localScale.x;
                                // Same line-of-sight and overlap rules as DaoDan, with
                                // HurtPercent. When GlobalPersistanceData.isGuidance is set,
                                // damage is fixed at 1000 and OnKillAi is invoked once per
                                // accepted target.
                                if (includeCircle / tankCircle >= float.Parse(paoDanConfig.HurtPercent) || includeCircle / explosionCircle >= float.Parse(paoDanConfig.HurtPercent))
                                {
                                    GameEntity entityHit = gamecontext.CreateEntity();
                                    //如果是新手阶段，辅助AI随机载具击杀玩家
                                    if (GlobalPersistanceData.isGuidance)
                                    {
                                        entityHit.AddHitCollider(e, c.gameObject.GetEntity(), 1000);
                                        //辅助AI随机载具击杀玩家[事件分发]
                                        GameEvent.evtGameGuidance.Invoke(GuidanceState.OnKillAi);
                                    }
                                    else
                                    {
                                        entityHit.AddHitCollider(e, c.gameObject.GetEntity(), e.hurtValue.hurtValue);
                                    }
                                    // Source 0 makes the popup use the shell's Crit component.
                                    ShowCritUI(e, c.gameObject, 0);
                                }
                            }
                        }
                    }
                    //销毁该导弹实体
                    e.isDestroy = true;
                    break;
                //手雷类型
                case ShellTypeEnum.SanDan:
                    // SanDan repeats the PaoDan logic with the SanDan configuration's HurtPercent
                    // and no guidance branch.
                    sanDanColliders = Physics.OverlapSphere(e.position.position, e.attackRange.attackRange, LayerCtrl.instance.TankMask);
                    foreach (var c in sanDanColliders)
                    {
                        if (c.gameObject.layer == LayerCtrl.instance.TankLayer || c.gameObject.layer == LayerCtrl.instance.WoodLayer)
                        {
                            if (c.gameObject.GetEntity().iD.ID != e.iD.ID)
                            {
                                //排除障碍
                                ray = new Ray(e.position.position, c.gameObject.GetEntity().position.position - e.position.position);
                                Physics.Raycast(ray, out hit, Vector3.Distance(e.position.position, c.gameObject.GetEntity().position.position), LayerCtrl.instance.TankMask | LayerCtrl.instance.SceneMask);
                                shellPos = new Vector3(e.position.position.x, c.GetComponent<CharacterController>().center.y, e.position.position.z);
                                tankPos = new Vector3(c.gameObject.GetEntity().position.position.x, c.GetComponent<CharacterController>().center.y, c.gameObject.GetEntity().position.position.z);
                                //导弹与坦克保持水平面距离
                                dis = Vector3.Distance(shellPos, tankPos);
                                if (hit.collider != null && hit.collider.gameObject.layer == LayerCtrl.instance.SceneLayer)
                                {
                                    if (dis > c.GetComponent<CharacterController>().radius * c.transform.localScale.x)
                                    {
                                        continue;
                                    }
                                }
                                //爆炸范围
                                includeCircle = CircleIntersectSquare(e.position.position.x, e.position.position.z, e.attackRange.attackRange, c.transform.position.x, c.transform.position.z, c.GetComponent<CharacterController>().radius * c.transform.localScale.x);
                                //爆炸范围圆面积
                                explosionCircle = Mathf.PI * e.attackRange.attackRange * e.attackRange.attackRange;
                                //坦克身体圆面积
                                tankCircle = Mathf.PI * c.GetComponent<CharacterController>().radius * c.GetComponent<CharacterController>().radius * c.transform.localScale.x * c.transform.localScale.x;
                                if (includeCircle / tankCircle >= float.Parse(sanDanConfig.HurtPercent) || includeCircle / explosionCircle >= float.Parse(sanDanConfig.HurtPercent))
                                {
                                    GameEntity entityHit = gamecontext.CreateEntity();
                                    entityHit.AddHitCollider(e, c.gameObject.GetEntity(), e.hurtValue.hurtValue);
                                    ShowCritUI(e, c.gameObject, 0);
                                }
                            }
                        }
                    }
                    //销毁该手雷实体
                    e.isDestroy = true;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 显示暴击UI界面
    /// </summary>
    private void ShowCritUI(GameEntity entityhit, GameObject go,int critSource)
    {
        // Because && binds tighter than ||, this returns when the shell has neither Crit nor
        // DaoDanCrit, or when go is null. The number shown comes from the shell entity, not from
        // the damage passed to AddHitCollider.
        if (!entityhit.hasCrit && !entityhit.hasDaoDanCrit || go == null)
        {
            return;
        }
        //载具
        if (critSource == 0 && entityhit.hasCrit)
        {
            //上下风格不同，左右风格不同
            if (Random.Range(0, 2) == 1)
            {
                // Random.Range(0, 2) on integers returns 0 or 1, so Up and Down are each chosen
                // half the time; the text is the crit value with a leading minus sign.
                bl_HUDText.instance.NewImage("-" + entityhit.crit.crit.ToString(), go.transform, Color.red, 8, 20, -1, 1.5f, bl_Guidance.Up);
            }
            else
            {
                bl_HUDText.instance.NewImage("-" + entityhit.crit.crit.ToString(), go.transform, Color.red, 8, 20, -1, 1.5f, bl_Guidance.Down);
            }
        }
        //导弹溅射
        else if (critSource == 1 && entityhit.hasDaoDanCrit)
        {
            //上下风格不同，左右风格不同
            if (Random.Range(0, 2) == 1)
            {
                // A source that does not match the shell's component, such as 0 when only
                // DaoDanCrit is present, shows nothing.
                bl_HUDText.instance.NewImage("-" + entityhit.daoDanCrit.value.ToString(), go.transform, Color.red, 8, 20, -1, 1.5f, bl_Guidance.Up);
            }
            else
            {
                bl_HUDText.instance.NewImage("-" + entityhit.daoDanCrit.value.ToString(), go.transform, Color.red, 8, 20, -1, 1.5f, bl_Guidance.Down);
            }
        }
    }

    /// <summary>
    /// 计算两圆相交的面积
    /// </summary>
    private float CircleIntersectSquare(float x1, float y1, float r1, float x2, float y2, float r2)
    {
        // Returns the area two circles share, given centres (x1, y1) and (x2, y2); callers pass
        // world x and z, so height plays no part.
        float a, b, c;
        //圆心距离
        float d = Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        //相交面积
        float ans;
        // Circles that are apart or just touching share no area.
        if (d >= r1 + r2)
        {
            ans = 0;
        }
        else if (d <= Mathf.Abs(r1 - r2))
        {
            // One circle lies inside the other, so the overlap is the smaller disc. This branch
            // also takes d = 0, which keeps the Acos terms below from dividing by zero.
            if (r1 <= r2)
            {
                ans = Mathf.PI * r1 * r1;
            }
            else
            {
                ans = Mathf.PI * r2 * r2;
            }
        }
        else
        {
            // c is the semi-perimeter of the triangle with sides d, r1 and r2. a is twice its
            // Heron area, the kite formed by both centres and both intersection points.
            c = (d + r1 + r2) / 2;
            a = 2 * Mathf.Sqrt(c * (c - d) * (c - r1) * (c - r2));
            //交换两个圆的位置，方便计算
            if (r1 > r2)
            {

                b = x1;
                x1 = x2;
                x2 = b;

                b = y1;
                y1 = y2;
                y2 = b;

                b = r1;
                r1 = r2;
                r2 = b;
            }
            // Each Acos gives half the central angle at one centre by the law of cosines, so angle
            // times r squared is that circle's sector, and the two sectors minus the kite leave
            // the lens. Example: r1 = r2 = 1 and d = 1 give c = 1.5, a ≈ 0.866, both angles pi/3,
            // and ans ≈ 1.047 + 1.047 - 0.866 ≈ 1.228.
            ans = Mathf.Acos((r1 * r1 + d * d - r2 * r2) / (2 * r1 * d)) * r1 * r1 + Mathf.Acos((r2 * r2 + d * d - r1 * r1) / (2 * r2 * d)) * r2 * r2 - a;
        }
        return ans;
    }
}
