// What the Entitas code generator would produce for this project (written by hand).
using Entitas;

public sealed partial class GameMatcher
{
    /// <summary>
    /// Hands out one reusable matcher per game component, so systems and groups can ask for the
    /// entities that carry a given component. Each named property reads that component's index from
    /// GameComponentsLookup and passes it to Get. Get builds an all-of matcher for that single
    /// index the first time and keeps it in the shared _matchers array, which has one slot per
    /// component index, so every later read returns the stored instance. The two AllOf overloads
    /// build new combined matchers on each call and never touch that array. The array's length is
    /// GameComponentsLookup.TotalComponents, so every index a property passes in has to be below
    /// that count.
    /// </summary>
    static readonly IMatcher<GameEntity>[] _matchers = new IMatcher<GameEntity>[GameComponentsLookup.TotalComponents];

    /// <summary>
    /// Fills the cache lazily. When the slot is null, the assignment inside ?? stores the new AllOf
    /// matcher and the expression yields it, so the first call allocates and every later call with
    /// the same index returns that same object. For example, with index 5 the first call finds
    /// _matchers[5] null, builds AllOf(5), stores it and returns it; a second call finds the slot
    /// set and returns it unchanged. An index outside 0 to TotalComponents - 1 throws
    /// IndexOutOfRangeException at the array access, before any matcher is built.
    /// </summary>
    static IMatcher<GameEntity> Get(int index) { return _matchers[index] ?? (_matchers[index] = Matcher<GameEntity>.AllOf(index)); }

    /// <summary>
    /// Builds a new matcher that requires every listed component index, on every call. Unlike the
    /// properties, nothing here is cached, so a caller that needs the same combination repeatedly
    /// has to keep the result itself. The indices go to Matcher exactly as given: this method does
    /// no range or duplicate checking of its own.
    /// </summary>
    public static IMatcher<GameEntity> AllOf(params int[] indices) { return Matcher<GameEntity>.AllOf(indices); }
    /// <summary>
    /// Combines existing matchers, such as the single-component properties below, into one that
    /// requires all of their components, for example AllOf(GameMatcher.Tank, GameMatcher.Position).
    /// The combined result is new on each call and is not stored in _matchers, although the
    /// matchers passed in may be cached instances returned by the properties.
    /// </summary>
    public static IMatcher<GameEntity> AllOf(params IMatcher<GameEntity>[] matchers) { return Matcher<GameEntity>.AllOf(matchers); }

    /// <summary>
    /// Every property from here down follows one pattern: read the component's constant from
    /// GameComponentsLookup and return the single-component matcher that Get caches for it. The
    /// first read of a given property allocates its matcher; later reads cost only an array lookup.
    /// The properties do not depend on one another, so their order in this list has no effect at
    /// run time.
    /// </summary>
    public static IMatcher<GameEntity> AI { get { return Get(GameComponentsLookup.AI); } }
    public static IMatcher<GameEntity> AIBattleType { get { return Get(GameComponentsLookup.AIBattleType); } }
    public static IMatcher<GameEntity> AIConfigure { get { return Get(GameComponentsLookup.AIConfigure); } }
    public static IMatcher<GameEntity> AIStatusInBattle { get { return Get(GameComponentsLookup.AIStatusInBattle); } }
    public static IMatcher<GameEntity> AITarget { get { return Get(GameComponentsLookup.AITarget); } }
    public static IMatcher<GameEntity> Attack { get { return Get(GameComponentsLookup.Attack); } }
    public static IMatcher<GameEntity> AttackRange { get { return Get(GameComponentsLookup.AttackRange); } }
    public static IMatcher<GameEntity> AttackSpeed { get { return Get(GameComponentsLookup.AttackSpeed); } }
    public static IMatcher<GameEntity> AttenuationCoefficient { get { return Get(GameComponentsLookup.AttenuationCoefficient); } }
    public static IMatcher<GameEntity> BagCount { get { return Get(GameComponentsLookup.BagCount); } }
    public static IMatcher<GameEntity> BagCountCD { get { return Get(GameComponentsLookup.BagCountCD); } }
    public static IMatcher<GameEntity> Battle { get { return Get(GameComponentsLookup.Battle); } }
    public static IMatcher<GameEntity> BattleAirDropDistance { get { return Get(GameComponentsLookup.BattleAirDropDistance); } }
    public static IMatcher<GameEntity> BattlePetrifaction { get { return Get(GameComponentsLookup.BattlePetrifaction); } }
    public static IMatcher<GameEntity> BramblesPropSkill { get { return Get(GameComponentsLookup.BramblesPropSkill); } }
    public static IMatcher<GameEntity> Camera { get { return Get(GameComponentsLookup.Camera); } }
    public static IMatcher<GameEntity> CameraDistance { get { return Get(GameComponentsLookup.CameraDistance); } }
    public static IMatcher<GameEntity> CameraPositionChangeValue { get { return Get(GameComponentsLookup.CameraPositionChangeValue); } }
    public static IMatcher<GameEntity> Character { get { return Get(GameComponentsLookup.Character); } }
    public static IMatcher<GameEntity> CharacterMove { get { return Get(GameComponentsLookup.CharacterMove); } }
    public static IMatcher<GameEntity> ChargeEffect { get { return Get(GameComponentsLookup.ChargeEffect); } }
    public static IMatcher<GameEntity> Collision { get { return Get(GameComponentsLookup.Collision); } }
    public static IMatcher<GameEntity> CreatHit { get { return Get(GameComponentsLookup.CreatHit); } }
    public static IMatcher<GameEntity> Crit { get { return Get(GameComponentsLookup.Crit); } }
    public static IMatcher<GameEntity> CrownState { get { return Get(GameComponentsLookup.CrownState); } }
    public static IMatcher<GameEntity> CurrentBagCount { get { return Get(GameComponentsLookup.CurrentBagCount); } }
    public static IMatcher<GameEntity> CurrentExp { get { return Get(GameComponentsLookup.CurrentExp); } }
    public static IMatcher<GameEntity> CurrentHealth { get { return Get(GameComponentsLookup.CurrentHealth); } }
    public static IMatcher<GameEntity> CurrentHealthToFull { get { return Get(GameComponentsLookup.CurrentHealthToFull); } }
    public static IMatcher<GameEntity> CurrentSpeed { get { return Get(GameComponentsLookup.CurrentSpeed); } }
    public static IMatcher<GameEntity> DamDown { get { return Get(GameComponentsLookup.DamDown); } }
    public static IMatcher<GameEntity> DaoDanAttack { get { return Get(GameComponentsLookup.DaoDanAttack); } }
    public static IMatcher<GameEntity> DaoDanCrit { get { return Get(GameComponentsLookup.DaoDanCrit); } }
    /// <summary>
    /// The property name repeats the GameComponentsLookup member name exactly as written,
    /// underscore included. Renaming one without the other stops this line from compiling.
    /// </summary>
    public static IMatcher<GameEntity> DaoDan_AttackRangeComponet { get { return Get(GameComponentsLookup.DaoDan_AttackRangeComponet); } }
    /// <summary>
    /// Like every property here, this matcher requires only its one component. To select entities
    /// that carry this component together with others, pass it with the others to an AllOf
    /// overload.
    /// </summary>
    public static IMatcher<GameEntity> Destroy { get { return Get(GameComponentsLookup.Destroy); } }
    public static IMatcher<GameEntity> DoubleKill { get { return Get(GameComponentsLookup.DoubleKill); } }
    public static IMatcher<GameEntity> Elastic { get { return Get(GameComponentsLookup.Elastic); } }
    public static IMatcher<GameEntity> Exp { get { return Get(GameComponentsLookup.Exp); } }
    public static IMatcher<GameEntity> ExtraSpeed { get { return Get(GameComponentsLookup.ExtraSpeed); } }
    public static IMatcher<GameEntity> FirePutDown { get { return Get(GameComponentsLookup.FirePutDown); } }
    public static IMatcher<GameEntity> Flag { get { return Get(GameComponentsLookup.Flag); } }
    public static IMatcher<GameEntity> GameObject { get { return Get(GameComponentsLookup.GameObject); } }
    public static IMatcher<GameEntity> GameOver { get { return Get(GameComponentsLookup.GameOver); } }
    public static IMatcher<GameEntity> GrassP { get { return Get(GameComponentsLookup.GrassP); } }
    public static IMatcher<GameEntity> GrassPropSkill { get { return Get(GameComponentsLookup.GrassPropSkill); } }
    public static IMatcher<GameEntity> HaveWhichPropType { get { return Get(GameComponentsLookup.HaveWhichPropType); } }
    public static IMatcher<GameEntity> Health { get { return Get(GameComponentsLookup.Health); } }
    public static IMatcher<GameEntity> HealthPropSkill { get { return Get(GameComponentsLookup.HealthPropSkill); } }
    public static IMatcher<GameEntity> Hit { get { return Get(GameComponentsLookup.Hit); } }
    public static IMatcher<GameEntity> HitCollider { get { return Get(GameComponentsLookup.HitCollider); } }
    public static IMatcher<GameEntity> HitElastic { get { return Get(GameComponentsLookup.HitElastic); } }
    public static IMatcher<GameEntity> HoldOnTime { get { return Get(GameComponentsLookup.HoldOnTime); } }
    public static IMatcher<GameEntity> HurtByWho { get { return Get(GameComponentsLookup.HurtByWho); } }
    public static IMatcher<GameEntity> HurtRange { get { return Get(GameComponentsLookup.HurtRange); } }
    public static IMatcher<GameEntity> HurtValue { get { return Get(GameComponentsLookup.HurtValue); } }
    public static IMatcher<GameEntity> ID { get { return Get(GameComponentsLookup.ID); } }
    public static IMatcher<GameEntity> InGrass { get { return Get(GameComponentsLookup.InGrass); } }
    public static IMatcher<GameEntity> Invincible { get { return Get(GameComponentsLookup.Invincible); } }
    public static IMatcher<GameEntity> InvincibleTime { get { return Get(GameComponentsLookup.InvincibleTime); } }
    /// <summary>
    /// Reads a different GameComponentsLookup member than BramblesPropSkill. The two return the
    /// same matcher only if both members hold the same index; otherwise each has its own slot in
    /// _matchers. The same holds for the other Is-prefixed properties and their counterparts.
    /// </summary>
    public static IMatcher<GameEntity> IsBramblesPropSkill { get { return Get(GameComponentsLookup.IsBramblesPropSkill); } }
    public static IMatcher<GameEntity> IsFirstKill { get { return Get(GameComponentsLookup.IsFirstKill); } }
    public static IMatcher<GameEntity> IsGrassPropSkill { get { return Get(GameComponentsLookup.IsGrassPropSkill); } }
    public static IMatcher<GameEntity> IsHealthPropSkill { get { return Get(GameComponentsLookup.IsHealthPropSkill); } }
    public static IMatcher<GameEntity> IsMinePropSkill { get { return Get(GameComponentsLookup.IsMinePropSkill); } }
    public static IMatcher<GameEntity> IsMoreAttackPropSkill { get { return Get(GameComponentsLookup.IsMoreAttackPropSkill); } }
    public static IMatcher<GameEntity> IsPlayEffect { get { return Get(GameComponentsLookup.IsPlayEffect); } }
    public static IMatcher<GameEntity> Level { get { return Get(GameComponentsLookup.Level); } }
    public static IMatcher<GameEntity> LockFire { get { return Get(GameComponentsLookup.LockFire); } }
    public static IMatcher<GameEntity> MagnetGo { get { return Get(GameComponentsLookup.MagnetGo); } }
    public static IMatcher<GameEntity> Mine { get { return Get(GameComponentsLookup.Mine); } }
    public static IMatcher<GameEntity> MineBomb { get { return Get(GameComponentsLookup.MineBomb); } }
    public static IMatcher<GameEntity> MinePropSkill { get { return Get(GameComponentsLookup.MinePropSkill); } }
    public static IMatcher<GameEntity> MineValue { get { return Get(GameComponentsLookup.MineValue); } }
    public static IMatcher<GameEntity> MoreAttackPropSkill { get { return Get(GameComponentsLookup.MoreAttackPropSkill); } }
    public static IMatcher<GameEntity> MoreAttackSpeed { get { return Get(GameComponentsLookup.MoreAttackSpeed); } }
    public static IMatcher<GameEntity> MoveSpeed { get { return Get(GameComponentsLookup.MoveSpeed); } }
    public static IMatcher<GameEntity> Name { get { return Get(GameComponentsLookup.Name); } }
    public static IMatcher<GameEntity> NextMap { get { return Get(GameComponentsLookup.NextMap); } }
    public static IMatcher<GameEntity> NoHealth { get { return Get(GameComponentsLookup.NoHealth); } }
    public static IMatcher<GameEntity> Num { get { return Get(GameComponentsLookup.Num); } }
    public static IMatcher<GameEntity> OutputCount { get { return Get(GameComponentsLookup.OutputCount); } }
    public static IMatcher<GameEntity> PoolManager { get { return Get(GameComponentsLookup.PoolManager); } }
    /// <summary>
    /// Reading Position twice returns the same object both times, because Get stores it on the
    /// first read. Code may therefore keep or compare the result by reference without creating
    /// duplicate matchers.
    /// </summary>
    public static IMatcher<GameEntity> Position { get { return Get(GameComponentsLookup.Position); } }
    public static IMatcher<GameEntity> Prefab { get { return Get(GameComponentsLookup.Prefab); } }
    public static IMatcher<GameEntity> PropBlood { get { return Get(GameComponentsLookup.PropBlood); } }
    public static IMatcher<GameEntity> PropCtrl { get { return Get(GameComponentsLookup.PropCtrl); } }
    public static IMatcher<GameEntity> PropCtrlCurrentTime { get { return Get(GameComponentsLookup.PropCtrlCurrentTime); } }
    public static IMatcher<GameEntity> PropCtrlTime { get { return Get(GameComponentsLookup.PropCtrlTime); } }
    public static IMatcher<GameEntity> PropExp { get { return Get(GameComponentsLookup.PropExp); } }
    public static IMatcher<GameEntity> PropMExp { get { return Get(GameComponentsLookup.PropMExp); } }
    public static IMatcher<GameEntity> PropMagnet { get { return Get(GameComponentsLookup.PropMagnet); } }
    public static IMatcher<GameEntity> PropValue { get { return Get(GameComponentsLookup.PropValue); } }
    public static IMatcher<GameEntity> Render { get { return Get(GameComponentsLookup.Render); } }
    public static IMatcher<GameEntity> Revive { get { return Get(GameComponentsLookup.Revive); } }
    public static IMatcher<GameEntity> ReviveInProp { get { return Get(GameComponentsLookup.ReviveInProp); } }
    public static IMatcher<GameEntity> ReviveStatusInProp { get { return Get(GameComponentsLookup.ReviveStatusInProp); } }
    public static IMatcher<GameEntity> Rotation { get { return Get(GameComponentsLookup.Rotation); } }
    public static IMatcher<GameEntity> Scale { get { return Get(GameComponentsLookup.Scale); } }
    public static IMatcher<GameEntity> Score { get { return Get(GameComponentsLookup.Score); } }
    public static IMatcher<GameEntity> Shell { get { return Get(GameComponentsLookup.Shell); } }
    public static IMatcher<GameEntity> ShellExplosion { get { return Get(GameComponentsLookup.ShellExplosion); } }
    public static IMatcher<GameEntity> ShellMaxDist { get { return Get(GameComponentsLookup.ShellMaxDist); } }
    public static IMatcher<GameEntity> ShellSpeed { get { return Get(GameComponentsLookup.ShellSpeed); } }
    public static IMatcher<GameEntity> ShellType { get { return Get(GameComponentsLookup.ShellType); } }
    /// <summary>
    /// This property and the two after it follow the lookup's underscore naming as it stands. Each
    /// passes its own GameComponentsLookup member to Get, so each one caches a matcher
    /// independently of the others.
    /// </summary>
    public static IMatcher<GameEntity> Shell_DaoDanLevel { get { return Get(GameComponentsLookup.Shell_DaoDanLevel); } }
    public static IMatcher<GameEntity> Shell_PaoDanLevel { get { return Get(GameComponentsLookup.Shell_PaoDanLevel); } }
    public static IMatcher<GameEntity> Shell_SanDanLevel { get { return Get(GameComponentsLookup.Shell_SanDanLevel); } }
    public static IMatcher<GameEntity> ShootRange { get { return Get(GameComponentsLookup.ShootRange); } }
    public static IMatcher<GameEntity> SkillPutDown { get { return Get(GameComponentsLookup.SkillPutDown); } }
    public static IMatcher<GameEntity> SkillType { get { return Get(GameComponentsLookup.SkillType); } }
    public static IMatcher<GameEntity> SpeedUpEffect { get { return Get(GameComponentsLookup.SpeedUpEffect); } }
    public static IMatcher<GameEntity> Spikeweed { get { return Get(GameComponentsLookup.Spikeweed); } }
    /// <summary>
    /// Combining Tank with other properties through AllOf builds a fresh matcher on every call, but
    /// Tank itself stays the one cached instance held in its _matchers slot.
    /// </summary>
    public static IMatcher<GameEntity> Tank { get { return Get(GameComponentsLookup.Tank); } }
    public static IMatcher<GameEntity> TankCanFire { get { return Get(GameComponentsLookup.TankCanFire); } }
    public static IMatcher<GameEntity> TankDontMove { get { return Get(GameComponentsLookup.TankDontMove); } }
    public static IMatcher<GameEntity> TankLock { get { return Get(GameComponentsLookup.TankLock); } }
    public static IMatcher<GameEntity> TankLockArea { get { return Get(GameComponentsLookup.TankLockArea); } }
    public static IMatcher<GameEntity> TankLockTimer { get { return Get(GameComponentsLookup.TankLockTimer); } }
    public static IMatcher<GameEntity> TankManualLock { get { return Get(GameComponentsLookup.TankManualLock); } }
    public static IMatcher<GameEntity> TankSkinID { get { return Get(GameComponentsLookup.TankSkinID); } }
    public static IMatcher<GameEntity> Through { get { return Get(GameComponentsLookup.Through); } }
    /// <summary>
    /// This is the last entry. A new component needs its own GameComponentsLookup member, with an
    /// index below TotalComponents, and a property here that passes that member to Get in the same
    /// way. An index at or past TotalComponents would make the first read of the new property throw
    /// inside Get.
    /// </summary>
    public static IMatcher<GameEntity> UpdateHealth { get { return Get(GameComponentsLookup.UpdateHealth); } }
}
