// What the Entitas code generator would produce for this project (written by hand).
using System.Collections.Generic;
using UnityEngine;

public sealed partial class InputEntity : Entitas.Entity
{
    /// <summary>
    /// One BloodInputComponent instance is shared by every entity that carries the flag; the flag
    /// holds no data, so turning it on allocates nothing.
    /// </summary>
    static readonly BloodInputComponent bloodInputComponent = new BloodInputComponent();
    /// <summary>
    /// This flag property is true when slot BloodInput (index 0) holds a component.
    /// </summary>
    public bool isBloodInput
    {
        get { return HasComponent(InputComponentsLookup.BloodInput); }
        // Compares with the current state first because Entitas throws when adding an index the
        // entity already has or removing one it lacks; with the check, setting true twice or false
        // on an unflagged entity does nothing.
        set { if (value != isBloodInput) { if (value) AddComponent(InputComponentsLookup.BloodInput, bloodInputComponent); else RemoveComponent(InputComponentsLookup.BloodInput); } }
    }

    /// <summary>
    /// Same flag pattern for BramblesPropModleInput at index 1.
    /// </summary>
    static readonly BramblesPropModleInputComponent bramblesPropModleInputComponent = new BramblesPropModleInputComponent();
    public bool isBramblesPropModleInput
    {
        get { return HasComponent(InputComponentsLookup.BramblesPropModleInput); }
        set { if (value != isBramblesPropModleInput) { if (value) AddComponent(InputComponentsLookup.BramblesPropModleInput, bramblesPropModleInputComponent); else RemoveComponent(InputComponentsLookup.BramblesPropModleInput); } }
    }

    /// <summary>
    /// CoolDown carries data (tick); GetComponent throws when index 2 is empty, so read coolDown
    /// only after hasCoolDown is true.
    /// </summary>
    public CoolDown coolDown { get { return (CoolDown)GetComponent(InputComponentsLookup.CoolDown); } }
    /// <summary>
    /// Tests index 2 without throwing, which makes it the guard for coolDown and RemoveCoolDown.
    /// </summary>
    public bool hasCoolDown { get { return HasComponent(InputComponentsLookup.CoolDown); } }
    /// <summary>
    /// Creates a new CoolDown on each call; Entitas throws if the entity already has one, so use
    /// ReplaceCoolDown when a cooldown may already be set.
    /// </summary>
    public void AddCoolDown(int newTick) { AddComponent(InputComponentsLookup.CoolDown, new CoolDown { tick = newTick }); }
    /// <summary>
    /// Adds the component when it is absent and otherwise swaps in the new object, so
    /// ReplaceCoolDown(30) works both on a fresh entity and on one with tick 10.
    /// </summary>
    public void ReplaceCoolDown(int newTick) { ReplaceComponent(InputComponentsLookup.CoolDown, new CoolDown { tick = newTick }); }
    /// <summary>
    /// Throws when the entity has no CoolDown; check hasCoolDown first if unsure.
    /// </summary>
    public void RemoveCoolDown() { RemoveComponent(InputComponentsLookup.CoolDown); }

    static readonly FireButtonComponent fireButtonComponent = new FireButtonComponent();
    public bool isFireButton
    {
        get { return HasComponent(InputComponentsLookup.FireButton); }
        set { if (value != isFireButton) { if (value) AddComponent(InputComponentsLookup.FireButton, fireButtonComponent); else RemoveComponent(InputComponentsLookup.FireButton); } }
    }

    static readonly GrassPropModleInputComponent grassPropModleInputComponent = new GrassPropModleInputComponent();
    public bool isGrassPropModleInput
    {
        get { return HasComponent(InputComponentsLookup.GrassPropModleInput); }
        set { if (value != isGrassPropModleInput) { if (value) AddComponent(InputComponentsLookup.GrassPropModleInput, grassPropModleInputComponent); else RemoveComponent(InputComponentsLookup.GrassPropModleInput); } }
    }

    static readonly HealthPropModleInputComponent healthPropModleInputComponent = new HealthPropModleInputComponent();
    public bool isHealthPropModleInput
    {
        get { return HasComponent(InputComponentsLookup.HealthPropModleInput); }
        set { if (value != isHealthPropModleInput) { if (value) AddComponent(InputComponentsLookup.HealthPropModleInput, healthPropModleInputComponent); else RemoveComponent(InputComponentsLookup.HealthPropModleInput); } }
    }

    /// <summary>
    /// InputA, InputD, InputS and InputW are flags whose component classes lack the Component
    /// suffix; they sit at indices 6, 8, 11 and 15.
    /// </summary>
    static readonly InputA inputAComponent = new InputA();
    public bool isInputA
    {
        get { return HasComponent(InputComponentsLookup.InputA); }
        set { if (value != isInputA) { if (value) AddComponent(InputComponentsLookup.InputA, inputAComponent); else RemoveComponent(InputComponentsLookup.InputA); } }
    }

    /// <summary>
    /// The skill flags (charge, shield, speed-up and plain skill) share this add-or-remove shape at
    /// indices 7, 12, 14 and 13.
    /// </summary>
    static readonly InputChargeSkillComponent inputChargeSkillComponent = new InputChargeSkillComponent();
    public bool isInputChargeSkill
    {
        get { return HasComponent(InputComponentsLookup.InputChargeSkill); }
        set { if (value != isInputChargeSkill) { if (value) AddComponent(InputComponentsLookup.InputChargeSkill, inputChargeSkillComponent); else RemoveComponent(InputComponentsLookup.InputChargeSkill); } }
    }

    static readonly InputD inputDComponent = new InputD();
    public bool isInputD
    {
        get { return HasComponent(InputComponentsLookup.InputD); }
        set { if (value != isInputD) { if (value) AddComponent(InputComponentsLookup.InputD, inputDComponent); else RemoveComponent(InputComponentsLookup.InputD); } }
    }

    /// <summary>
    /// InputFire (index 9) and InputxuliFire (index 16) are separate flags; setting one never
    /// touches the other.
    /// </summary>
    static readonly InputFire inputFireComponent = new InputFire();
    public bool isInputFire
    {
        get { return HasComponent(InputComponentsLookup.InputFire); }
        set { if (value != isInputFire) { if (value) AddComponent(InputComponentsLookup.InputFire, inputFireComponent); else RemoveComponent(InputComponentsLookup.InputFire); } }
    }

    /// <summary>
    /// InputID carries an int id; reading inputID on an entity without index 10 throws.
    /// </summary>
    public InputIDComponent inputID { get { return (InputIDComponent)GetComponent(InputComponentsLookup.InputID); } }
    public bool hasInputID { get { return HasComponent(InputComponentsLookup.InputID); } }
    /// <summary>
    /// Each call allocates a new InputIDComponent holding newId, so a kept reference to an older
    /// component still shows the old id after ReplaceInputID.
    /// </summary>
    public void AddInputID(int newId) { AddComponent(InputComponentsLookup.InputID, new InputIDComponent { id = newId }); }
    public void ReplaceInputID(int newId) { ReplaceComponent(InputComponentsLookup.InputID, new InputIDComponent { id = newId }); }
    public void RemoveInputID() { RemoveComponent(InputComponentsLookup.InputID); }

    static readonly InputS inputSComponent = new InputS();
    public bool isInputS
    {
        get { return HasComponent(InputComponentsLookup.InputS); }
        set { if (value != isInputS) { if (value) AddComponent(InputComponentsLookup.InputS, inputSComponent); else RemoveComponent(InputComponentsLookup.InputS); } }
    }

    static readonly InputShieldSkillComponent inputShieldSkillComponent = new InputShieldSkillComponent();
    public bool isInputShieldSkill
    {
        get { return HasComponent(InputComponentsLookup.InputShieldSkill); }
        set { if (value != isInputShieldSkill) { if (value) AddComponent(InputComponentsLookup.InputShieldSkill, inputShieldSkillComponent); else RemoveComponent(InputComponentsLookup.InputShieldSkill); } }
    }

    static readonly InputSkillComponent inputSkillComponent = new InputSkillComponent();
    public bool isInputSkill
    {
        get { return HasComponent(InputComponentsLookup.InputSkill); }
        set { if (value != isInputSkill) { if (value) AddComponent(InputComponentsLookup.InputSkill, inputSkillComponent); else RemoveComponent(InputComponentsLookup.InputSkill); } }
    }

    static readonly InputSpeedUpSkillComponent inputSpeedUpSkillComponent = new InputSpeedUpSkillComponent();
    public bool isInputSpeedUpSkill
    {
        get { return HasComponent(InputComponentsLookup.InputSpeedUpSkill); }
        set { if (value != isInputSpeedUpSkill) { if (value) AddComponent(InputComponentsLookup.InputSpeedUpSkill, inputSpeedUpSkillComponent); else RemoveComponent(InputComponentsLookup.InputSpeedUpSkill); } }
    }

    static readonly InputW inputWComponent = new InputW();
    public bool isInputW
    {
        get { return HasComponent(InputComponentsLookup.InputW); }
        set { if (value != isInputW) { if (value) AddComponent(InputComponentsLookup.InputW, inputWComponent); else RemoveComponent(InputComponentsLookup.InputW); } }
    }

    static readonly InputxuliFireComponent inputxuliFireComponent = new InputxuliFireComponent();
    public bool isInputxuliFire
    {
        get { return HasComponent(InputComponentsLookup.InputxuliFire); }
        set { if (value != isInputxuliFire) { if (value) AddComponent(InputComponentsLookup.InputxuliFire, inputxuliFireComponent); else RemoveComponent(InputComponentsLookup.InputxuliFire); } }
    }

    /// <summary>
    /// isLock returns the IsLockComponent, not a bool; use hasIsLock to test for it.
    /// </summary>
    public IsLockComponent isLock { get { return (IsLockComponent)GetComponent(InputComponentsLookup.IsLock); } }
    public bool hasIsLock { get { return HasComponent(InputComponentsLookup.IsLock); } }
    /// <summary>
    /// Stores a reference to a GameEntity, so an input entity can point at an entity of another
    /// context; null is stored as given.
    /// </summary>
    public void AddIsLock(GameEntity newEntity) { AddComponent(InputComponentsLookup.IsLock, new IsLockComponent { entity = newEntity }); }
    public void ReplaceIsLock(GameEntity newEntity) { ReplaceComponent(InputComponentsLookup.IsLock, new IsLockComponent { entity = newEntity }); }
    public void RemoveIsLock() { RemoveComponent(InputComponentsLookup.IsLock); }

    /// <summary>
    /// isLockNull likewise returns the IsLockNullComponent, whose targetPos is a Vector3.
    /// </summary>
    public IsLockNullComponent isLockNull { get { return (IsLockNullComponent)GetComponent(InputComponentsLookup.IsLockNull); } }
    public bool hasIsLockNull { get { return HasComponent(InputComponentsLookup.IsLockNull); } }
    /// <summary>
    /// Copies newTargetPos into the new component because Vector3 is a value type, so later changes
    /// to the caller's vector do not reach it.
    /// </summary>
    public void AddIsLockNull(Vector3 newTargetPos) { AddComponent(InputComponentsLookup.IsLockNull, new IsLockNullComponent { targetPos = newTargetPos }); }
    public void ReplaceIsLockNull(Vector3 newTargetPos) { ReplaceComponent(InputComponentsLookup.IsLockNull, new IsLockNullComponent { targetPos = newTargetPos }); }
    /// <summary>
    /// Removing the target position leaves IsLock, if set, untouched; the two components are
    /// independent.
    /// </summary>
    public void RemoveIsLockNull() { RemoveComponent(InputComponentsLookup.IsLockNull); }

    /// <summary>
    /// JoyStickDirection holds a Vector2 direction at index 19; unlike the JoystickInputMove flag
    /// at index 20, it carries a value.
    /// </summary>
    public JoyStickDirection joyStickDirection { get { return (JoyStickDirection)GetComponent(InputComponentsLookup.JoyStickDirection); } }
    public bool hasJoyStickDirection { get { return HasComponent(InputComponentsLookup.JoyStickDirection); } }
    /// <summary>
    /// Nothing here normalises or clamps newDirection; the vector is stored as passed, so (0.6,
    /// 0.8) stays (0.6, 0.8).
    /// </summary>
    public void AddJoyStickDirection(Vector2 newDirection) { AddComponent(InputComponentsLookup.JoyStickDirection, new JoyStickDirection { direction = newDirection }); }
    public void ReplaceJoyStickDirection(Vector2 newDirection) { ReplaceComponent(InputComponentsLookup.JoyStickDirection, new JoyStickDirection { direction = newDirection }); }
    public void RemoveJoyStickDirection() { RemoveComponent(InputComponentsLookup.JoyStickDirection); }

    /// <summary>
    /// JoystickInputMove is a shared-instance flag like BloodInput.
    /// </summary>
    static readonly JoystickInputMoveComponent joystickInputMoveComponent = new JoystickInputMoveComponent();
    public bool isJoystickInputMove
    {
        get { return HasComponent(InputComponentsLookup.JoystickInputMove); }
        set { if (value != isJoystickInputMove) { if (value) AddComponent(InputComponentsLookup.JoystickInputMove, joystickInputMoveComponent); else RemoveComponent(InputComponentsLookup.JoystickInputMove); } }
    }

    /// <summary>
    /// Level wraps an int level at index 21; the getter throws when hasLevel is false.
    /// </summary>
    public Level level { get { return (Level)GetComponent(InputComponentsLookup.Level); } }
    public bool hasLevel { get { return HasComponent(InputComponentsLookup.Level); } }
    /// <summary>
    /// Stores newLevel unchecked, so zero or negative values go in as given.
    /// </summary>
    public void AddLevel(int newLevel) { AddComponent(InputComponentsLookup.Level, new Level { level = newLevel }); }
    public void ReplaceLevel(int newLevel) { ReplaceComponent(InputComponentsLookup.Level, new Level { level = newLevel }); }
    public void RemoveLevel() { RemoveComponent(InputComponentsLookup.Level); }

    /// <summary>
    /// MExpInput and MagnetInput are distinct flags at indices 22 and 23.
    /// </summary>
    static readonly MExpInputComponent mExpInputComponent = new MExpInputComponent();
    public bool isMExpInput
    {
        get { return HasComponent(InputComponentsLookup.MExpInput); }
        set { if (value != isMExpInput) { if (value) AddComponent(InputComponentsLookup.MExpInput, mExpInputComponent); else RemoveComponent(InputComponentsLookup.MExpInput); } }
    }

    static readonly MagnetInputComponent magnetInputComponent = new MagnetInputComponent();
    public bool isMagnetInput
    {
        get { return HasComponent(InputComponentsLookup.MagnetInput); }
        set { if (value != isMagnetInput) { if (value) AddComponent(InputComponentsLookup.MagnetInput, magnetInputComponent); else RemoveComponent(InputComponentsLookup.MagnetInput); } }
    }

    /// <summary>
    /// ManualLock is a plain flag at index 24, separate from the IsLock and IsLockNull data
    /// components.
    /// </summary>
    static readonly ManualLockComponent manualLockComponent = new ManualLockComponent();
    public bool isManualLock
    {
        get { return HasComponent(InputComponentsLookup.ManualLock); }
        set { if (value != isManualLock) { if (value) AddComponent(InputComponentsLookup.ManualLock, manualLockComponent); else RemoveComponent(InputComponentsLookup.ManualLock); } }
    }

    static readonly MinePropModleInputComponent minePropModleInputComponent = new MinePropModleInputComponent();
    public bool isMinePropModleInput
    {
        get { return HasComponent(InputComponentsLookup.MinePropModleInput); }
        set { if (value != isMinePropModleInput) { if (value) AddComponent(InputComponentsLookup.MinePropModleInput, minePropModleInputComponent); else RemoveComponent(InputComponentsLookup.MinePropModleInput); } }
    }

    /// <summary>
    /// This is the last flag in index order (26); its setter is what
    /// InputContext.isMoreAttackPropModleInput calls on a new entity.
    /// </summary>
    static readonly MoreAttackPropModleInputComponent moreAttackPropModleInputComponent = new MoreAttackPropModleInputComponent();
    public bool isMoreAttackPropModleInput
    {
        get { return HasComponent(InputComponentsLookup.MoreAttackPropModleInput); }
        set { if (value != isMoreAttackPropModleInput) { if (value) AddComponent(InputComponentsLookup.MoreAttackPropModleInput, moreAttackPropModleInputComponent); else RemoveComponent(InputComponentsLookup.MoreAttackPropModleInput); } }
    }

    /// <summary>
    /// PutDownOn carries a bool, so presence and value differ: hasPutDownOn can be true while
    /// putDownOn.isTrue is false.
    /// </summary>
    public PutDownOn putDownOn { get { return (PutDownOn)GetComponent(InputComponentsLookup.PutDownOn); } }
    public bool hasPutDownOn { get { return HasComponent(InputComponentsLookup.PutDownOn); } }
    /// <summary>
    /// AddPutDownOn(false) still adds the component, so matchers on PutDownOn include that entity.
    /// </summary>
    public void AddPutDownOn(bool newIsTrue) { AddComponent(InputComponentsLookup.PutDownOn, new PutDownOn { isTrue = newIsTrue }); }
    /// <summary>
    /// Replace keeps the component present and only changes isTrue; use RemovePutDownOn to take the
    /// entity out of groups built on InputMatcher.PutDownOn.
    /// </summary>
    public void ReplacePutDownOn(bool newIsTrue) { ReplaceComponent(InputComponentsLookup.PutDownOn, new PutDownOn { isTrue = newIsTrue }); }
    /// <summary>
    /// Throws when the component is absent, like the other Remove methods.
    /// </summary>
    public void RemovePutDownOn() { RemoveComponent(InputComponentsLookup.PutDownOn); }
}
