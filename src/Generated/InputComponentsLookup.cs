// What the Entitas code generator would produce for this project (written by hand).
public static partial class InputComponentsLookup
{
    /// <summary>
    /// Component indices run 0 to 27 without gaps, in name order with capitals first (MExpInput
    /// before MagnetInput); each constant is the slot that component uses on every InputEntity and
    /// in InputMatcher's cache.
    /// </summary>
    public const int BloodInput = 0;
    public const int BramblesPropModleInput = 1;
    public const int CoolDown = 2;
    public const int FireButton = 3;
    public const int GrassPropModleInput = 4;
    public const int HealthPropModleInput = 5;
    public const int InputA = 6;
    public const int InputChargeSkill = 7;
    public const int InputD = 8;
    public const int InputFire = 9;
    public const int InputID = 10;
    public const int InputS = 11;
    public const int InputShieldSkill = 12;
    public const int InputSkill = 13;
    public const int InputSpeedUpSkill = 14;
    public const int InputW = 15;
    public const int InputxuliFire = 16;
    public const int IsLock = 17;
    public const int IsLockNull = 18;
    public const int JoyStickDirection = 19;
    public const int JoystickInputMove = 20;
    public const int Level = 21;
    public const int MExpInput = 22;
    public const int MagnetInput = 23;
    public const int ManualLock = 24;
    public const int MinePropModleInput = 25;
    public const int MoreAttackPropModleInput = 26;
    public const int PutDownOn = 27;

    /// <summary>
    /// Must equal the number of indices above, because InputContext sizes each entity's component
    /// slots with it and InputMatcher sizes its matcher cache with it; a new component needs both
    /// its own index here and a higher count.
    /// </summary>
    public const int TotalComponents = 28;

    /// <summary>
    /// Parallel to the index constants: componentNames[i] names the component at index i, e.g.
    /// componentNames[21] is "Level".
    /// </summary>
    public static readonly string[] componentNames =
    {
        "BloodInput", "BramblesPropModleInput", "CoolDown", "FireButton", "GrassPropModleInput", "HealthPropModleInput",
        "InputA", "InputChargeSkill", "InputD", "InputFire", "InputID", "InputS",
        "InputShieldSkill", "InputSkill", "InputSpeedUpSkill", "InputW", "InputxuliFire", "IsLock",
        "IsLockNull", "JoyStickDirection", "JoystickInputMove", "Level", "MExpInput", "MagnetInput",
        "ManualLock", "MinePropModleInput", "MoreAttackPropModleInput", "PutDownOn"
    };

    /// <summary>
    /// Also parallel: componentTypes[i] is the class stored at index i, so typeof(Level) sits at
    /// 21; adding or reordering a component means editing both arrays and the constants together.
    /// </summary>
    public static readonly System.Type[] componentTypes =
    {
        typeof(BloodInputComponent), typeof(BramblesPropModleInputComponent), typeof(CoolDown), typeof(FireButtonComponent),
        typeof(GrassPropModleInputComponent), typeof(HealthPropModleInputComponent), typeof(InputA), typeof(InputChargeSkillComponent),
        typeof(InputD), typeof(InputFire), typeof(InputIDComponent), typeof(InputS),
        typeof(InputShieldSkillComponent), typeof(InputSkillComponent), typeof(InputSpeedUpSkillComponent), typeof(InputW),
        typeof(InputxuliFireComponent), typeof(IsLockComponent), typeof(IsLockNullComponent), typeof(JoyStickDirection),
        typeof(JoystickInputMoveComponent), typeof(Level), typeof(MExpInputComponent), typeof(MagnetInputComponent),
        typeof(ManualLockComponent), typeof(MinePropModleInputComponent), typeof(MoreAttackPropModleInputComponent), typeof(PutDownOn)
    };
}
