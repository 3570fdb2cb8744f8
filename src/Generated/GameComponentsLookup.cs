// What the Entitas code generator would produce for this project (written by hand).
// Alphabetical order, started so that NoHealth is 104 and Position 108, the numbers BattlePositionItemUICtrl compares with.
public static partial class GameComponentsLookup
{
    /// <summary>
    /// Each constant is the slot index an entity uses for that component. It must equal the
    /// position of the same component in componentNames and componentTypes: componentNames[0] is
    /// "Rotation" and componentTypes[0] is typeof(RotationComponent). Moving any value means moving
    /// both array entries with it.
    /// </summary>
    public const int Rotation = 0;
    public const int Scale = 1;
    public const int Score = 2;
    public const int Shell = 3;
    public const int ShellExplosion = 4;
    public const int ShellMaxDist = 5;
    public const int ShellSpeed = 6;
    public const int ShellType = 7;
    /// <summary>
    /// Slots 8, 9 and 10 each hold their own level enum: DaoDanLevel, PaoDanLevel and SanDanLevel.
    /// They are separate components, so an entity may carry any combination of the three.
    /// </summary>
    public const int Shell_DaoDanLevel = 8;
    public const int Shell_PaoDanLevel = 9;
    public const int Shell_SanDanLevel = 10;
    public const int ShootRange = 11;
    public const int SkillPutDown = 12;
    public const int SkillType = 13;
    public const int SpeedUpEffect = 14;
    public const int Spikeweed = 15;
    /// <summary>
    /// Tank at 16 is a flag slot. GameEntity attaches one shared TankComponent instance to every
    /// entity marked with it, rather than creating a new component per entity.
    /// </summary>
    public const int Tank = 16;
    public const int TankCanFire = 17;
    public const int TankDontMove = 18;
    public const int TankLock = 19;
    public const int TankLockArea = 20;
    public const int TankLockTimer = 21;
    public const int TankManualLock = 22;
    public const int TankSkinID = 23;
    public const int Through = 24;
    /// <summary>
    /// UpdateHealth at 25 is the last slot before AI. Numbering continues without a gap to AI at
    /// 26, so every value from 0 to 121 is used exactly once and no two constants share one.
    /// </summary>
    public const int UpdateHealth = 25;
    public const int AI = 26;
    public const int AIBattleType = 27;
    public const int AIConfigure = 28;
    public const int AIStatusInBattle = 29;
    public const int AITarget = 30;
    public const int Attack = 31;
    public const int AttackRange = 32;
    public const int AttackSpeed = 33;
    public const int AttenuationCoefficient = 34;
    public const int BagCount = 35;
    public const int BagCountCD = 36;
    public const int Battle = 37;
    public const int BattleAirDropDistance = 38;
    public const int BattlePetrifaction = 39;
    /// <summary>
    /// BramblesPropSkill (40) and IsBramblesPropSkill (85) are different slots. The first carries
    /// isOn, holdOnTime, X and Z; the second is a flag with no data. An entity can hold either,
    /// both or neither. Grass (70/87), Health (73/88), Mine (97/89) and MoreAttack (99/90) are
    /// split the same way.
    /// </summary>
    public const int BramblesPropSkill = 40;
    public const int Camera = 41;
    public const int CameraDistance = 42;
    public const int CameraPositionChangeValue = 43;
    public const int Character = 44;
    public const int CharacterMove = 45;
    public const int ChargeEffect = 46;
    public const int Collision = 47;
    public const int CreatHit = 48;
    public const int Crit = 49;
    /// <summary>
    /// The type at slot 50 is CrownState itself, with no Component suffix, so componentTypes[50] is
    /// typeof(CrownState). HoldOnTime (77), HurtByWho (78), HurtRange (79), HurtValue (80) and
    /// MineValue (98) are named the same way.
    /// </summary>
    public const int CrownState = 50;
    public const int CurrentBagCount = 51;
    public const int CurrentExp = 52;
    public const int CurrentHealth = 53;
    public const int CurrentHealthToFull = 54;
    public const int CurrentSpeed = 55;
    public const int DamDown = 56;
    public const int DaoDanAttack = 57;
    public const int DaoDanCrit = 58;
    /// <summary>
    /// Every place that names slot 59 uses this exact spelling, DaoDan_AttackRangeComponet. That
    /// includes componentNames[59], componentTypes[59] and the GameEntity accessors, so all of them
    /// must change together.
    /// </summary>
    public const int DaoDan_AttackRangeComponet = 59;
    public const int Destroy = 60;
    public const int DoubleKill = 61;
    public const int Elastic = 62;
    public const int Exp = 63;
    public const int ExtraSpeed = 64;
    public const int FirePutDown = 65;
    public const int Flag = 66;
    public const int GameObject = 67;
    public const int GameOver = 68;
    public const int GrassP = 69;
    public const int GrassPropSkill = 70;
    public const int HaveWhichPropType = 71;
    public const int Health = 72;
    public const int HealthPropSkill = 73;
    public const int Hit = 74;
    public const int HitCollider = 75;
    public const int HitElastic = 76;
    public const int HoldOnTime = 77;
    public const int HurtByWho = 78;
    public const int HurtRange = 79;
    public const int HurtValue = 80;
    public const int ID = 81;
    public const int InGrass = 82;
    public const int Invincible = 83;
    public const int InvincibleTime = 84;
    public const int IsBramblesPropSkill = 85;
    public const int IsFirstKill = 86;
    public const int IsGrassPropSkill = 87;
    public const int IsHealthPropSkill = 88;
    public const int IsMinePropSkill = 89;
    public const int IsMoreAttackPropSkill = 90;
    public const int IsPlayEffect = 91;
    public const int Level = 92;
    public const int LockFire = 93;
    public const int MagnetGo = 94;
    public const int Mine = 95;
    public const int MineBomb = 96;
    public const int MinePropSkill = 97;
    public const int MineValue = 98;
    public const int MoreAttackPropSkill = 99;
    public const int MoreAttackSpeed = 100;
    public const int MoveSpeed = 101;
    public const int Name = 102;
    public const int NextMap = 103;
    /// <summary>
    /// Traced through the tables: componentNames has six entries per row, so 104 is row 17, column
    /// 2, "NoHealth". componentTypes has four per row, so 104 opens row 26 with
    /// typeof(NoHealthComponent).
    /// </summary>
    public const int NoHealth = 104;
    public const int Num = 105;
    public const int OutputCount = 106;
    public const int PoolManager = 107;
    /// <summary>
    /// The same check for 108: 108 / 6 gives row 18, column 0, "Position". 108 / 4 gives row 27,
    /// column 0, typeof(PositionComponent).
    /// </summary>
    public const int Position = 108;
    public const int Prefab = 109;
    public const int PropBlood = 110;
    public const int PropCtrl = 111;
    /// <summary>
    /// PropCtrlCurrentTime (112) and PropCtrlTime (113) are separate slots that both carry an int
    /// named cd. GameEntity reads them through propCtrlCurrentTime and propCtrlTime.
    /// </summary>
    public const int PropCtrlCurrentTime = 112;
    public const int PropCtrlTime = 113;
    public const int PropExp = 114;
    public const int PropMExp = 115;
    public const int PropMagnet = 116;
    public const int PropValue = 117;
    public const int Render = 118;
    public const int Revive = 119;
    public const int ReviveInProp = 120;
    /// <summary>
    /// ReviveStatusInProp is the highest slot. A component added after it would take 122, and
    /// TotalComponents and both arrays would have to grow to match.
    /// </summary>
    public const int ReviveStatusInProp = 121;

    /// <summary>
    /// One more than the highest index, 121, and equal to the length of both arrays, which have 122
    /// entries each. A per-slot array sized from this value covers indexes 0 through 121.
    /// </summary>
    public const int TotalComponents = 122;

    /// <summary>
    /// Display names in slot order, six per row, so entry i sits at row i / 6, column i % 6. For 53
    /// that is row 8, column 5, "CurrentHealth", matching GameComponentsLookup.CurrentHealth = 53.
    /// </summary>
    public static readonly string[] componentNames =
    {
        "Rotation", "Scale", "Score", "Shell", "ShellExplosion", "ShellMaxDist",
        "ShellSpeed", "ShellType", "Shell_DaoDanLevel", "Shell_PaoDanLevel", "Shell_SanDanLevel", "ShootRange",
        "SkillPutDown", "SkillType", "SpeedUpEffect", "Spikeweed", "Tank", "TankCanFire",
        "TankDontMove", "TankLock", "TankLockArea", "TankLockTimer", "TankManualLock", "TankSkinID",
        "Through", "UpdateHealth", "AI", "AIBattleType", "AIConfigure", "AIStatusInBattle",
        "AITarget", "Attack", "AttackRange", "AttackSpeed", "AttenuationCoefficient", "BagCount",
        "BagCountCD", "Battle", "BattleAirDropDistance", "BattlePetrifaction", "BramblesPropSkill", "Camera",
        "CameraDistance", "CameraPositionChangeValue", "Character", "CharacterMove", "ChargeEffect", "Collision",
        "CreatHit", "Crit", "CrownState", "CurrentBagCount", "CurrentExp", "CurrentHealth",
        "CurrentHealthToFull", "CurrentSpeed", "DamDown", "DaoDanAttack", "DaoDanCrit", "DaoDan_AttackRangeComponet",
        "Destroy", "DoubleKill", "Elastic", "Exp", "ExtraSpeed", "FirePutDown",
        "Flag", "GameObject", "GameOver", "GrassP", "GrassPropSkill", "HaveWhichPropType",
        "Health", "HealthPropSkill", "Hit", "HitCollider", "HitElastic", "HoldOnTime",
        "HurtByWho", "HurtRange", "HurtValue", "ID", "InGrass", "Invincible",
        "InvincibleTime", "IsBramblesPropSkill", "IsFirstKill", "IsGrassPropSkill", "IsHealthPropSkill", "IsMinePropSkill",
        "IsMoreAttackPropSkill", "IsPlayEffect", "Level", "LockFire", "MagnetGo", "Mine",
        "MineBomb", "MinePropSkill", "MineValue", "MoreAttackPropSkill", "MoreAttackSpeed", "MoveSpeed",
        "Name", "NextMap", "NoHealth", "Num", "OutputCount", "PoolManager",
        "Position", "Prefab", "PropBlood", "PropCtrl", "PropCtrlCurrentTime", "PropCtrlTime",
        "PropExp", "PropMExp", "PropMagnet", "PropValue", "Render", "Revive",
        "ReviveInProp", "ReviveStatusInProp"
    };

    /// <summary>
    /// Component types in slot order, four per row, so entry i sits at row i / 4, column i % 4.
    /// Each entry must be the exact type the GameEntity accessor for that slot adds and casts. For
    /// example, typeof(HurtByWho) is at 78, where AddHurtByWho stores a HurtByWho.
    /// </summary>
    public static readonly System.Type[] componentTypes =
    {
        typeof(RotationComponent), typeof(ScaleComponent), typeof(ScoreComponent), typeof(ShellComponent),
        typeof(ShellExplosionComponent), typeof(ShellMaxDistComponent), typeof(ShellSpeedComponent), typeof(ShellTypeComponent),
        typeof(Shell_DaoDanLevelComponent), typeof(Shell_PaoDanLevelComponent), typeof(Shell_SanDanLevelComponent), typeof(ShootRangeComponent),
        typeof(SkillPutDownComponent), typeof(SkillTypeComponent), typeof(SpeedUpEffectComponent), typeof(SpikeweedComponent),
        typeof(TankComponent), typeof(TankCanFireComponent), typeof(TankDontMoveComponent), typeof(TankLockComponent),
        typeof(TankLockAreaComponent), typeof(TankLockTimerComponent), typeof(TankManualLockComponent), typeof(TankSkinIDComponent),
        typeof(ThroughComponent), typeof(UpdateHealthComponent), typeof(AIComponent), typeof(AIBattleTypeComponent),
        typeof(AIConfigureComponent), typeof(AIStatusInBattleComponent), typeof(AITargetComponent), typeof(AttackComponent),
        typeof(AttackRangeComponent), typeof(AttackSpeedComponent), typeof(AttenuationCoefficientComponent), typeof(BagCountComponent),
        typeof(BagCountCDComponent), typeof(BattleComponent), typeof(BattleAirDropDistanceComponent), typeof(BattlePetrifactionComponent),
        typeof(BramblesPropSkillComponent), typeof(CameraComponent), typeof(CameraDistanceComponent), typeof(CameraPositionChangeValueComponent),
        typeof(CharacterComponent), typeof(CharacterMoveComponent), typeof(ChargeEffectComponent), typeof(CollisionComponent),
        typeof(CreatHitComponent), typeof(CritComponent), typeof(CrownState), typeof(CurrentBagCountComponent),
        typeof(CurrentExpComponent), typeof(CurrentHealthComponent), typeof(CurrentHealthToFullComponent), typeof(CurrentSpeedComponent),
        typeof(DamDownComponent), typeof(DaoDanAttackComponent), typeof(DaoDanCritComponent), typeof(DaoDan_AttackRangeComponet),
        typeof(DestroyComponent), typeof(DoubleKillComponent), typeof(ElasticComponent), typeof(ExpComponent),
        typeof(ExtraSpeedComponent), typeof(FirePutDownComponent), typeof(FlagComponent), typeof(GameObjectComponent),
        typeof(GameOverComponent), typeof(GrassPComponent), typeof(GrassPropSkillComponent), typeof(HaveWhichPropTypeComponent),
        typeof(HealthComponent), typeof(HealthPropSkillComponent), typeof(HitComponent), typeof(HitColliderComponent),
        typeof(HitElasticComponent), typeof(HoldOnTime), typeof(HurtByWho), typeof(HurtRange),
        typeof(HurtValue), typeof(IDComponent), typeof(InGrassComponent), typeof(InvincibleComponent),
        typeof(InvincibleTimeComponent), typeof(IsBramblesPropSkillComponent), typeof(IsFirstKillComponent), typeof(IsGrassPropSkillComponent),
        typeof(IsHealthPropSkillComponent), typeof(IsMinePropSkillComponent), typeof(IsMoreAttackPropSkillComponent), typeof(IsPlayEffectComponent),
        typeof(LevelComponent), typeof(LockFireComponent), typeof(MagnetGoComponent), typeof(MineComponent),
        typeof(MineBombComponent), typeof(MinePropSkillComponent), typeof(MineValue), typeof(MoreAttackPropSkillComponent),
        typeof(MoreAttackSpeedComponent), typeof(MoveSpeedComponent), typeof(NameComponent), typeof(NextMapComponent),
        typeof(NoHealthComponent), typeof(NumComponent), typeof(OutputCountComponent), typeof(PoolManagerComponent),
        typeof(PositionComponent), typeof(PrefabComponent), typeof(PropBloodComponent), typeof(PropCtrlComponent),
        typeof(PropCtrlCurrentTimeComponent), typeof(PropCtrlTimeComponent), typeof(PropExpComponent), typeof(PropMExpComponent),
        typeof(PropMagnetComponent), typeof(PropValueComponent), typeof(RenderComponent), typeof(ReviveComponent),
        typeof(ReviveInPropComponent), typeof(ReviveStatusInPropComponent)
    };
}
