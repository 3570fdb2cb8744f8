/*
 * Reacts to shells flagged for destruction. For each one whose position is on screen, it spawns a
 * separate explosion entity carrying the position, damage and attack range, plus the path and
 * loaded prefab of the explosion effect. Six path properties pick a prefab path from the VFXType
 * quality setting (high, medium or low) for each shell type and upgrade level. Six matching
 * GameObject properties load those paths through Resources.Load, and both kinds cache their first
 * result. The constructor forces all six loads at once, so the quality setting in force at
 * construction decides the prefabs for the system's lifetime. Explosion entities that receive a
 * Prefab component are what CreatShellExplosionPrefabSystem matches on, together with
 * ShellExplosion and Position.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Pathfinding;

/// <summary>
/// 动态创建爆炸视频实体
/// </summary>
public class CreatShellExplosionEntitySystem : ReactiveSystem<GameEntity>
{
    /// <summary>
    /// Context the explosion entities are created in; assigned once in the constructor.
    /// </summary>
    readonly GameContext gamectx;

    #region Variable

    /// <summary>
    /// 爆炸预制体默认路径
    /// </summary> 
    string _paodanNormal = string.Empty;

    /// <summary>
    /// Resolves the level-1 PaoDan path on first read and caches it in _paodanNormal. The empty
    /// string marks "not yet resolved", so a VFXType outside high, low and medium leaves it empty
    /// and the checks run again on the next read. Once a path is set, later changes to VFXType are
    /// not picked up.
    /// </summary>
    string paodanNormal
    {
        get
        {
            if (_paodanNormal == string.Empty)
            {
                if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.high)
                {
                    _paodanNormal = "Prefab/P_Paodan/P_Paodan_beter_hight";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.low)
                {
                    _paodanNormal = "Prefab/P_Paodan/P_Paodan_beter_low";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.medium)
                {
                    _paodanNormal = "Prefab/P_Paodan/P_Paodan_beter_medium";
                }
            }
            return _paodanNormal;
        }        
    }

    GameObject _paodanNormalGo;
    /// <summary>
    /// Loads the prefab at paodanNormal once and keeps it; while Resources.Load returns null the
    /// field stays null and the load is tried again on the next read.
    /// </summary>
    GameObject paodanNormalGo
    {
        get
        {
            if (_paodanNormalGo == null)
            {
                _paodanNormalGo = Resources.Load<GameObject>(paodanNormal);
            }
            return _paodanNormalGo;
        }
    }

    /// <summary>
    /// 爆炸预制体升级路径
    /// </summary>
    string _paodanBeter = string.Empty;

    /// <summary>
    /// Same caching scheme as paodanNormal, for level-2 PaoDan; these names have no folder prefix,
    /// so Resources.Load looks for them at the root of a Resources folder.
    /// </summary>
    string paodanBeter
    {
        get
        {
            if (_paodanBeter == string.Empty)
            {
                if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.high)
                {
                    _paodanBeter = "PaoDanEffect_Beter_hight";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.low)
                {
                    _paodanBeter = "PaoDanEffect_Beter_low";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.medium)
                {
                    _paodanBeter = "PaoDanEffect_Beter_medium";
                }
            }
            return _paodanBeter;
        }
    }

    GameObject _paodanBeterGo;
    /// <summary>
    /// Same load-once pattern as paodanNormalGo, using the level-2 path.
    /// </summary>
    GameObject paodanBeterGo
    {
        get
        {
            if (_paodanBeterGo == null)
            {
                _paodanBeterGo = Resources.Load<GameObject>(paodanBeter);
            }
            return _paodanBeterGo;
        }
    }

    /// <summary>
    /// 导弹爆炸默认预制体路径
    /// </summary>
    string _daodanNormal = string.Empty;

    /// <summary>
    /// Level-1 DaoDan path, resolved from VFXType and cached exactly like paodanNormal.
    /// </summary>
    string daodanNormal
    {
        get
        {
            if (_daodanNormal == string.Empty)
            {
                if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.high)
                {
                    _daodanNormal = "Prefab/P_Paodan/P_Daodan_beter_hight";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.low)
                {
                    _daodanNormal = "Prefab/P_Paodan/P_Daodan_beter_low";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.medium)
                {
                    _daodanNormal = "Prefab/P_Paodan/P_Daodan_beter_medium";
                }
            }
            return _daodanNormal;
        }

    }

    GameObject _daodanNormalGo;
    GameObject daodanNormalGo
    {
        get
        {
            if (_daodanNormalGo == null)
            {
                _daodanNormalGo = Resources.Load<GameObject>(daodanNormal);
            }
            return _daodanNormalGo;
        }
    }

    /// <summary>
    /// 导弹爆炸升级预制体路径
    /// </summary>
    string _daodanBeter = string.Empty;

    /// <summary>
    /// Level-2 DaoDan path, again a bare name resolved at the Resources root.
    /// </summary>
    string daodanBeter
    {
        get
        {
            if (_daodanBeter == string.Empty)
            {
                if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.high)
                {
                    _daodanBeter = "DaoDanEffect_Beter_hight";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.low)
                {
                    _daodanBeter = "DaoDanEffect_Beter_low";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.medium)
                {
                    _daodanBeter = "DaoDanEffect_Beter_medium";
                }
            }
            return _daodanBeter;
        }

    }

    GameObject _daodanBeterGo;
    GameObject daodanBeterGo
    {
        get
        {
            if (_daodanBeterGo == null)
            {
                _daodanBeterGo = Resources.Load<GameObject>(daodanBeter);
            }
            return _daodanBeterGo;
        }
    }

    /// <summary>
    /// 手雷默认爆炸预制体路径
    /// </summary>
    string _sandanNormal = string.Empty;

    /// <summary>
    /// Level-1 SanDan path, same quality-based selection and caching.
    /// </summary>
    string sandanNormal
    {
        get
        {
            if (_sandanNormal == string.Empty)
            {
                if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.high)
                {
                    _sandanNormal = "Prefab/P_Paodan/P_Sandan_beter_hight";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.low)
                {
                    _sandanNormal = "Prefab/P_Paodan/P_Sandan_beter_low";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.medium)
                {
                    _sandanNormal = "Prefab/P_Paodan/P_Sandan_beter_medium";
                }
            }
            return _sandanNormal;
        }

    }

    GameObject _sandanNormalGo;
    GameObject sandanNormalGo
    {
        get
        {
            if (_sandanNormalGo == null)
            {
                _sandanNormalGo = Resources.Load<GameObject>(sandanNormal);
            }    
            return _sandanNormalGo;
        }
    }

    /// <summary>
    /// 手雷升级爆炸预制体路径
    /// </summary>
    string _sandanBeter = string.Empty;

    /// <summary>
    /// Level-2 SanDan path, same scheme.
    /// </summary>
    string sandanBeter
    {
        get
        {
            if (_sandanBeter == string.Empty)
            {
                if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.high)
                {
                    _sandanBeter = "SanDanEffect_Beter_hight";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.low)
                {
                    _sandanBeter = "SanDanEffect_Beter_low";
                }
                else if (GlobalPersistanceData.Instance.VFXType.Value == VFXEnum.medium)
                {
                    _sandanBeter = "SanDanEffect_Beter_medium";
                }
            }
            return _sandanBeter;
        }

    }

    GameObject _sandanBeterGo;
    GameObject sandanBeterGo
    {
        get
        {
            if (_sandanBeterGo == null)
            {
                _sandanBeterGo = Resources.Load<GameObject>(sandanBeter);
            }
            return _sandanBeterGo;
        }
    }

    /// <summary>
    /// 屏幕宽高
    /// </summary>
    Vector3 screenPos;
    /// <summary>
    /// Refreshed from Screen.width and Screen.height for every entity in Execute, so a resolution
    /// change between frames is respected.
    /// </summary>
    float width;
    float height;

    /// <summary>
    /// 需要创建的爆炸实体
    /// </summary>
    GameEntity shellExplosionEntity;
    /// <summary>
    /// 爆炸实体位置
    /// </summary>
    Vector3 pos;

    #endregion

    /// <summary>
    /// Reading every GameObject property once resolves all six paths and loads all six prefabs up
    /// front, instead of on the first explosion of each kind.
    /// </summary>
    public CreatShellExplosionEntitySystem(Contexts ctx) : base(ctx.game)
    {
        gamectx = ctx.game;

        //初始化爆炸预制体游戏对象
        _ = paodanNormalGo;
        _ = paodanBeterGo;
        _ = daodanNormalGo;
        _ = daodanBeterGo;
        _ = sandanNormalGo;
        _ = sandanBeterGo;
    }

    /// <summary>
    /// Collects shells that carry Shell and ID and have been flagged Destroy, so an explosion is
    /// considered at the moment a shell is being removed.
    /// </summary>
    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.AllOf(
            GameMatcher.Shell,
            GameMatcher.ID,
            GameMatcher.Destroy));
    }

    /// <summary>
    /// No extra filtering: every collected entity goes to Execute.
    /// </summary>
    protected override bool Filter(GameEntity entity)
    {
        return true;
    }

    protected override void Execute(List<GameEntity> entities)
    {
        foreach (var e in entities)
        {
            e.ReplacePosition(e.position.position);
            // Projects the shell into pixel coordinates; only a projection inside the rectangle
            // from (0, 0) to (width, height) gets an explosion, so on a 1920x1080 screen a point
            // at x = 2000 is skipped. The shell entity itself is not changed here either way.
            screenPos = Camera.main.WorldToScreenPoint(e.position.position);
            width = Screen.width;
            height = Screen.height;
            if (screenPos.x >= 0 && screenPos.x <= width && screenPos.y >= 0 && screenPos.y <= height)
            {
                // One new entity per visible shell; shellExplosionEntity and pos are scratch
                // fields reused on every iteration.
                shellExplosionEntity = gamectx.CreateEntity();
                shellExplosionEntity.isShellExplosion = true;
                pos = e.position.position;
                // Height rule: the shell's y is kept only when it has CreatHit and is neither
                // elastic nor through; every other case flattens y to 0, so (3, 1.2, 5) becomes
                // (3, 0, 5).
                if(e.hasCreatHit)
                {
                    //如果子弹弹射到另一个坦克，或者为全能子弹
                    if (e.elastic.elastic || e.through.through)
                    {
                        pos.y = 0;
                        shellExplosionEntity.AddPosition(pos);
                    }
                    else
                    {
                        shellExplosionEntity.AddPosition(pos);
                    }
                }
                else
                {
                    pos.y = 0;
                    shellExplosionEntity.AddPosition(pos);
                }
                
                // Copies the shell's damage and attack range onto the explosion entity.
                shellExplosionEntity.AddHurtValue(e.hurtValue.hurtValue);
                shellExplosionEntity.AddAttackRange(e.attackRange.attackRange);
                // Only the type and level pairs handled below add Prefab and GameObject. For type
                // none, an unlisted type or an unlisted level, the entity keeps only position,
                // damage and range, so CreatShellExplosionPrefabSystem never matches it.
                switch (e.shellType.shelltype)
                {
                    case ShellTypeEnum.none:
                        break;
                    //设置导弹类型
                    case ShellTypeEnum.DaoDan:
                        //根据玩家发射的导弹等级加载对应的爆炸预制体
                        switch (e.shell_DaoDanLevel.level)
                        {
                            case DaoDanLevel.level1:
                                // The Prefab component stores the resolved path string, and the
                                // GameObject component stores the prefab loaded from that path.
                                shellExplosionEntity.AddPrefab(daodanNormal);
                                shellExplosionEntity.AddGameObject(daodanNormalGo);
                                break;
                            case DaoDanLevel.level2:
                                shellExplosionEntity.AddPrefab(daodanBeter);
                                shellExplosionEntity.AddGameObject(daodanBeterGo);
                                break;
                            default:
                                break;
                        }
                        break;
                    //设置炮弹类型
                    case ShellTypeEnum.PaoDan:
                        //根据玩家发射的炮弹等级加载对应的爆炸预制体
                        switch (e.shell_PaoDanLevel.level)
                        {
                            case PaoDanLevel.level1:
                                shellExplosionEntity.AddPrefab(paodanNormal);
                                shellExplosionEntity.AddGameObject(paodanNormalGo);
                                break;
                            case PaoDanLevel.level2:
                                shellExplosionEntity.AddPrefab(paodanBeter);
                                shellExplosionEntity.AddGameObject(paodanBeterGo);
                                break;
                            default:
                                break;
                        }
                        break;
                    //设置手雷类型
                    case ShellTypeEnum.SanDan:
                        //根据玩家发射的手雷等级加载对应的爆炸预制体
                        switch (e.shell_SanDanLevel.level)
                        {
                            //如果是1级，判断是否播放手雷机枪爆炸特效
                            case SanDanLevel.level1:
                                // SanDan effects are added only when the shell has IsPlayEffect.
                                // Otherwise the fresh entity gets PoolManager cleared and Destroy
                                // set, so no effect appears for that shell.
                                if (e.isIsPlayEffect)
                                {
                                    shellExplosionEntity.AddPrefab(sandanNormal);
                                    shellExplosionEntity.AddGameObject(sandanNormalGo);
                                }
                                else
                                {
                                    shellExplosionEntity.isPoolManager = false;
                                    shellExplosionEntity.isDestroy = true;
                                }
                                break;
                            case SanDanLevel.level2:
                                // Level 2 follows the same IsPlayEffect rule, using the upgraded
                                // prefab.
                                if (e.isIsPlayEffect)
                                {
                                    shellExplosionEntity.AddPrefab(sandanBeter);
                                    shellExplosionEntity.AddGameObject(sandanBeterGo);
                                }
                                else
                                {
                                    shellExplosionEntity.isPoolManager = false;
                                    shellExplosionEntity.isDestroy = true;
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
