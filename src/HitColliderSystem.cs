/*
 * Reacts to shell entities that gain hit, position, attack range, shell type and ID, and decides
 * which tank each explosion damages. For each shell it finds colliders within a sphere around it
 * and, in the horizontal x/z plane, measures how much of the explosion circle overlaps each tank's
 * CharacterController circle. That overlap, as a share of the explosion area, is compared with a
 * percentage from the level-1 shell, missile or shotgun configuration. A passing check adds a
 * HitCollider component holding the shell, the target and the damage, which UpdateHealthSystem
 * turns into health changes. A collider that is not a different tank flags the shell for
 * destruction.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class HitColliderSystem : ReactiveSystem<GameEntity> {
    private readonly GameContext gamecontext;

    public HitColliderSystem(Contexts ctx) : base(ctx.game) {
        gamecontext = ctx.game;
    }

    /// <summary>
    /// Configurations are read once per batch at level 1. Their percentage fields are strings that
    /// float.Parse converts at each comparison, so a value that is not a valid number throws here.
    /// </summary>
    protected override void Execute(List<GameEntity> entities) {
        ShellConfigure paoDanSC = MyInfoData.getShellConfigure(1);
        MissileConfigure daoDanMC = MyInfoData.getMissileConfigure(1);
        ShootGunConfigure sanDanSGC = MyInfoData.getShootGunConfigure(1);

        foreach (var e in entities) {
            // ShellTypeEnum.none and unlisted values do nothing and leave the shell untouched.
            switch (e.shellType.shelltype) {
                case ShellTypeEnum.none:
                    
                    break;
                case ShellTypeEnum.DaoDan:
                    // Missile shells use two radii. The sphere sized by the missile's own
                    // attack-range component gates the hit, and a second sphere using the general
                    // attack range picks the tank that takes damage.
                    Collider[] nearlyColliders=Physics.OverlapSphere(e.position.position, e.daoDan_AttackRangeComponet.value);
                    
                    // Each collider must map through GetEntity to an entity with an ID. A tank
                    // whose ID equals the shell's ID is skipped, and any non-matching collider
                    // flags the shell for destruction.
                    foreach(Collider  nearlyCollider in nearlyColliders)
                    {
                        //气场范围检测
                        if(nearlyCollider.gameObject.layer == LayerCtrl.instance.TankLayer&&nearlyCollider.gameObject.GetEntity().iD.ID!=e.iD.ID)
                        {
                             // World z serves as the circle's y coordinate, so the test ignores
                             // height differences.
                             float x1 = e.position.position.x;    //圆1圆心x坐标
                            float y1 = e.position.position.z;    //圆1圆心y坐标
                            float r1 = e.daoDan_AttackRangeComponet.value;    //圆1半径长度
                            
                            float x2 = nearlyCollider.transform.position.x;
                            float y2 = nearlyCollider.transform.position.z;
                            float r2 = nearlyCollider.GetComponent<CharacterController>().radius;
                            // Example: explosion radius 2 and tank radius 0.5 with centers 1 apart
                            // is full containment, so the overlap is π·0.25 ≈ 0.785. Against an
                            // explosion area of 4π ≈ 12.57, the ratio is about 0.0625.
                            float TotalProbe=CircleIntersectSquare(x1,y1,r1,x2,y2,r2);
                            float MissileArea=Mathf.PI * e.daoDan_AttackRangeComponet.value* e.daoDan_AttackRangeComponet.value;
                            Debug.LogError("相交面积"+TotalProbe);
                            Debug.LogError("爆炸面积"+MissileArea);
                            
                                
                            
                            
                            // The ratio divides by the whole explosion circle, so a tank smaller
                            // than the blast can never exceed (tank radius / blast radius)² even
                            // when fully inside.
                            if(TotalProbe/MissileArea>=float.Parse(daoDanMC.lHurtPrecent))
                            {
                                   // This inner scan repeats for each tank passing the outer
                                   // check, but HitCollider is added at most once per shell, so
                                   // only the first accepted target is recorded.
                                   Collider[] Area=Physics.OverlapSphere(e.position.position, e.attackRange.attackRange);
                              
                              foreach(Collider  HurtColliders in Area)
                              {
                                    //伤害范围
                                     if(HurtColliders.gameObject.layer == LayerCtrl.instance.TankLayer&&HurtColliders.gameObject.GetEntity().iD.ID!=e.iD.ID)
                                    {
                                         float Area_x1 = e.position.position.x;    //圆1圆心x坐标
                                        float Area_y1 = e.position.position.z;    //圆1圆心y坐标
                                        float Area_r1 = e.attackRange.attackRange;    //圆1半径长度
                                        
                                        float Area_x2 = HurtColliders.transform.position.x;
                                        float Area_y2 = HurtColliders.transform.position.z;
                                        float Area_r2 = HurtColliders.GetComponent<CharacterController>().radius;
                                        float NewTotalProbe=CircleIntersectSquare(Area_x1,Area_y1,Area_r1,Area_x2,Area_y2,Area_r2);
                                        float NewMissileArea=Mathf.PI *  e.attackRange.attackRange* e.attackRange.attackRange;
                                        Debug.LogError("相交面积"+NewTotalProbe);
                                        Debug.LogError("爆炸面积"+NewMissileArea);
                                        // A tank whose share reaches sHurtPercent gets hurtValue.
                                        // One below it still gets the missile's daoDanAttack value
                                        // rather than no damage.
                                        if(NewTotalProbe/NewMissileArea>=float.Parse(daoDanMC.sHurtPercent))
                                        {
                                            if(!e.hasHitCollider)
                                            {
                                                e.AddHitCollider(e, HurtColliders.GetEntity(), e.hurtValue.hurtValue);
                                            }
                                            
                                        }
                                        else 
                                        { 
                                            if(!e.hasHitCollider)
                                            {
                                                e.AddHitCollider(e, HurtColliders.GetEntity(), e.daoDanAttack.value);
                                            }
                                            
                                        }
                                        
                                    }
                                    else
                                    {
                                        // A collider in the damage sphere that is not a different
                                        // tank flags the shell for destruction, even if a hit is
                                        // also recorded in this pass.
                                        e.isDestroy = true;
                                    }
                              }
                              
                                
                            }
                            
                            
                          
                                
                            
                            
                           
                        }
                        else
                        {
                            e.isDestroy = true;
                        }
                        
                         
                    }
                    
                    
                    
                    break;
                case ShellTypeEnum.PaoDan:
                       
                        // Plain shells use one sphere of the attack range. A tank is hit only if
                        // its overlap share reaches the shell configuration's HurtPercent; below
                        // it, no hit is added.
                        Collider[] colliders = Physics.OverlapSphere(e.position.position, e.attackRange.attackRange);

                        foreach (var p in colliders) {
                            if (p.gameObject.layer == LayerCtrl.instance.TankLayer &&
                                p.gameObject.GetEntity().iD.ID != e.iD.ID) {
                                   
                              float x1 = e.position.position.x;    //圆1圆心x坐标
                                float y1 = e.position.position.z;    //圆1圆心y坐标
                                float r1 = e.attackRange.attackRange;    //圆1半径长度
                                
                                float x2 = p.transform.position.x;
                                float y2 = p.transform.position.z;
                                float r2 = p.GetComponent<CharacterController>().radius;
                                float s=CircleIntersectSquare(x1,y1,r1,x2,y2,r2);
                                float ParentArea=Mathf.PI *e.attackRange.attackRange* e.attackRange.attackRange;
                                Debug.LogError("相交面积"+s);
                                Debug.LogError("爆炸面积"+ParentArea);
                                if (s/ParentArea>=float.Parse(paoDanSC.HurtPercent)) {
                                    if (!e.hasHitCollider) {
                                    e.AddHitCollider(e, p.GetEntity(), e.hurtValue.hurtValue);
                                    }
                                    
                                }
                                
                            }
                            else
                            {
                                e.isDestroy = true;
                            }
                        }

                    break;
                case ShellTypeEnum.SanDan:
                        
                    // Shotgun shells follow the same single-sphere rule, using the shotgun
                    // configuration's HurtPercent.
                    Collider[] GainColliders = Physics.OverlapSphere(e.position.position, e.attackRange.attackRange);

                    foreach (var p in GainColliders) {
                        if (p.gameObject.layer == LayerCtrl.instance.TankLayer &&
                            p.gameObject.GetEntity().iD.ID != e.iD.ID) {
                              
                          float x1 = e.position.position.x;    //圆1圆心x坐标
                            float y1 = e.position.position.z;    //圆1圆心y坐标
                            float r1 = e.attackRange.attackRange;    //圆1半径长度
                            
                            float x2 = p.transform.position.x;
                            float y2 = p.transform.position.z;
                            float r2 = p.GetComponent<CharacterController>().radius;
                            float s=CircleIntersectSquare(x1,y1,r1,x2,y2,r2);
                            float ParentArea=Mathf.PI * e.attackRange.attackRange* e.attackRange.attackRange;
                            Debug.LogError("相交面积"+s);
                            Debug.LogError("爆炸面积"+ParentArea);
                            if (s/ParentArea >= float.Parse(sanDanSGC.HurtPercent)) {
                             if (!e.hasHitCollider) {
                                e.AddHitCollider(e, p.GetEntity(), e.hurtValue.hurtValue);
                             }
                                
                            }
                            
                        }
                        else
                        {
                            e.isDestroy = true;
                        }
                    }

                    break;
                default:
                    break;
            }
        }

    }
    //功能：求已知两圆位置关系（两圆圆心坐标及圆半径已知）的相交面积
    private float CircleIntersectSquare(float x1, float y1, float r1, float x2, float y2, float r2){
        // Returns the overlap area of two circles from the center distance d. The area is zero
        // when they are apart or touching, the smaller circle's area when one lies inside the
        // other, and otherwise two circular sectors minus the kite formed by both centers and the
        // two crossing points.
        float s, a, b, c;
        float d = Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            if (d >= r1 + r2)
            {
                s = 0;                  //两圆外离，面积为0
            }
            else if (d <= (Mathf.Abs(r1 - r2)))
            {
                // Coincident centers (d = 0) always land in this containment branch, so the acos
                // branch never divides by a zero distance.
                if(r1 <= r2)
                    s = Mathf.PI * r1 * r1;     //两圆内含，小圆面积
                else
                    s = Mathf.PI * r2 * r2;     //两圆内含，小圆面积
            }
            else
            {
                // Heron's formula on the triangle with sides d, r1 and r2: c is the semi-perimeter
                // and a is twice the triangle's area, which is the kite area. Example: d = r1 = r2
                // = 1 gives c = 1.5 and a ≈ 0.866.
                c = (d + r1 + r2) / 2;
                 a = 2 * Mathf.Sqrt(c*(c - d)*(c - r1)*(c - r2));
                if (r1 > r2)
                {
                    b = x1; x1 = x2; x2 = b;
                    b = y1; y1 = y2; y2 = b;
                    b = r1; r1 = r2; r2 = b;    //保证r1为小圆半径
                }
                // Each acos is the half-angle at one center from the law of cosines, so angle·r²
                // is that circle's sector area. Example: d = r1 = r2 = 1 gives two sectors of π/3
                // ≈ 1.047 each, minus 0.866, for an overlap of about 1.228.
                s = Mathf.Acos((r1 * r1 + d * d - r2 * r2) / (2 * r1 * d)) * r1 * r1
                    + Mathf.Acos((r2 * r2 + d * d - r1 * r1) / (2 * r2 * d)) * r2 * r2
                       - a;
            }
            return s;
    }
    /// <summary>
    /// Collected entities are rechecked for shell type and ID before Execute reads them.
    /// </summary>
    protected override bool Filter(GameEntity entity) {
        return entity.hasShellType && entity.hasID;
    }

    /// <summary>
    /// Collection happens when an entity comes to hold all five components, for example when Hit is
    /// added last.
    /// </summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
        return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Hit, GameMatcher.Position,
            GameMatcher.AttackRange, GameMatcher.ShellType,GameMatcher.ID));
    }
}
