// What the Entitas code generator would produce for this project (written by hand).
using Entitas;

public sealed partial class InputMatcher
{
    /// <summary>
    /// A lazy cache holding one single-index matcher per component, sized by TotalComponents (28);
    /// each slot stays null until its property is first read.
    /// </summary>
    static readonly IMatcher<InputEntity>[] _matchers = new IMatcher<InputEntity>[InputComponentsLookup.TotalComponents];

    /// <summary>
    /// Returns the cached matcher, or builds Matcher.AllOf(index), stores it and returns it, all in
    /// one expression via ??. Repeated reads of InputMatcher.Level therefore return the same
    /// object. An index of 28 or more falls outside the array and throws.
    /// </summary>
    static IMatcher<InputEntity> Get(int index) { return _matchers[index] ?? (_matchers[index] = Matcher<InputEntity>.AllOf(index)); }

    /// <summary>
    /// Builds a fresh, uncached matcher that requires every listed index;
    /// AllOf(InputComponentsLookup.InputW, InputComponentsLookup.CoolDown) matches entities that
    /// have both.
    /// </summary>
    public static IMatcher<InputEntity> AllOf(params int[] indices) { return Matcher<InputEntity>.AllOf(indices); }
    /// <summary>
    /// Combines existing matchers into one that requires all of their indices; this result is not
    /// cached either.
    /// </summary>
    public static IMatcher<InputEntity> AllOf(params IMatcher<InputEntity>[] matchers) { return Matcher<InputEntity>.AllOf(matchers); }

    /// <summary>
    /// Each property maps one lookup constant to its cached matcher; InputContext reads these to
    /// find the single holder of a flag.
    /// </summary>
    public static IMatcher<InputEntity> BloodInput { get { return Get(InputComponentsLookup.BloodInput); } }
    public static IMatcher<InputEntity> BramblesPropModleInput { get { return Get(InputComponentsLookup.BramblesPropModleInput); } }
    public static IMatcher<InputEntity> CoolDown { get { return Get(InputComponentsLookup.CoolDown); } }
    public static IMatcher<InputEntity> FireButton { get { return Get(InputComponentsLookup.FireButton); } }
    public static IMatcher<InputEntity> GrassPropModleInput { get { return Get(InputComponentsLookup.GrassPropModleInput); } }
    public static IMatcher<InputEntity> HealthPropModleInput { get { return Get(InputComponentsLookup.HealthPropModleInput); } }
    public static IMatcher<InputEntity> InputA { get { return Get(InputComponentsLookup.InputA); } }
    public static IMatcher<InputEntity> InputChargeSkill { get { return Get(InputComponentsLookup.InputChargeSkill); } }
    public static IMatcher<InputEntity> InputD { get { return Get(InputComponentsLookup.InputD); } }
    public static IMatcher<InputEntity> InputFire { get { return Get(InputComponentsLookup.InputFire); } }
    public static IMatcher<InputEntity> InputID { get { return Get(InputComponentsLookup.InputID); } }
    public static IMatcher<InputEntity> InputS { get { return Get(InputComponentsLookup.InputS); } }
    public static IMatcher<InputEntity> InputShieldSkill { get { return Get(InputComponentsLookup.InputShieldSkill); } }
    public static IMatcher<InputEntity> InputSkill { get { return Get(InputComponentsLookup.InputSkill); } }
    public static IMatcher<InputEntity> InputSpeedUpSkill { get { return Get(InputComponentsLookup.InputSpeedUpSkill); } }
    public static IMatcher<InputEntity> InputW { get { return Get(InputComponentsLookup.InputW); } }
    public static IMatcher<InputEntity> InputxuliFire { get { return Get(InputComponentsLookup.InputxuliFire); } }
    /// <summary>
    /// IsLock and IsLockNull match on the presence of their data components, whatever entity or
    /// position is stored.
    /// </summary>
    public static IMatcher<InputEntity> IsLock { get { return Get(InputComponentsLookup.IsLock); } }
    public static IMatcher<InputEntity> IsLockNull { get { return Get(InputComponentsLookup.IsLockNull); } }
    public static IMatcher<InputEntity> JoyStickDirection { get { return Get(InputComponentsLookup.JoyStickDirection); } }
    public static IMatcher<InputEntity> JoystickInputMove { get { return Get(InputComponentsLookup.JoystickInputMove); } }
    /// <summary>
    /// Level matches any entity that has a Level component, whatever its level value.
    /// </summary>
    public static IMatcher<InputEntity> Level { get { return Get(InputComponentsLookup.Level); } }
    public static IMatcher<InputEntity> MExpInput { get { return Get(InputComponentsLookup.MExpInput); } }
    public static IMatcher<InputEntity> MagnetInput { get { return Get(InputComponentsLookup.MagnetInput); } }
    public static IMatcher<InputEntity> ManualLock { get { return Get(InputComponentsLookup.ManualLock); } }
    public static IMatcher<InputEntity> MinePropModleInput { get { return Get(InputComponentsLookup.MinePropModleInput); } }
    public static IMatcher<InputEntity> MoreAttackPropModleInput { get { return Get(InputComponentsLookup.MoreAttackPropModleInput); } }
    /// <summary>
    /// PutDownOn matches on presence alone, so entities whose isTrue is false are included.
    /// </summary>
    public static IMatcher<InputEntity> PutDownOn { get { return Get(InputComponentsLookup.PutDownOn); } }
}
