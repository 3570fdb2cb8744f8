// What the Entitas code generator would produce for this project (written by hand).
using System.Collections.Generic;
using UnityEngine;

public sealed partial class GameEntity : Entitas.Entity
{
    /// <summary>
    /// The single AIComponent used for every entity with the AI flag at slot 26. All such entities
    /// hold this same object, so any state placed on it would be seen by all of them.
    /// </summary>
    static readonly AIComponent aIComponent = new AIComponent();
    /// <summary>
    /// The presence of slot 26 is the whole value: true means the shared AIComponent is attached,
    /// false means the slot is empty.
    /// </summary>
    public bool isAI
    {
        get { return HasComponent(GameComponentsLookup.AI); }
        // Compares with the current state first. Setting true on an entity that already has AI, or
        // false on one without it, does nothing, so it never reaches AddComponent or
        // RemoveComponent; in Entitas those throw on a filled or an empty slot.
        set { if (value != isAI) { if (value) AddComponent(GameComponentsLookup.AI, aIComponent); else RemoveComponent(GameComponentsLookup.AI); } }
    }

    /// <summary>
    /// Casts slot 27 straight to AIBattleTypeComponent. Entitas's GetComponent throws when the slot
    /// is empty, so check hasAIBattleType first.
    /// </summary>
    public AIBattleTypeComponent aIBattleType { get { return (AIBattleTypeComponent)GetComponent(GameComponentsLookup.AIBattleType); } }
    public bool hasAIBattleType { get { return HasComponent(GameComponentsLookup.AIBattleType); } }
    /// <summary>
    /// Add needs slot 27 to be empty, because Entitas throws otherwise. Replace adds when the slot
    /// is empty and swaps in a new component when it is filled, so use Replace when the state may
    /// already exist.
    /// </summary>
    public void AddAIBattleType(AIBattleType newType) { AddComponent(GameComponentsLookup.AIBattleType, new AIBattleTypeComponent { type = newType }); }
    public void ReplaceAIBattleType(AIBattleType newType) { ReplaceComponent(GameComponentsLookup.AIBattleType, new AIBattleTypeComponent { type = newType }); }
    /// <summary>
    /// Remove throws in Entitas when slot 27 is empty. Add and Replace both allocate a new
    /// AIBattleTypeComponent on every call rather than reusing one.
    /// </summary>
    public void RemoveAIBattleType() { RemoveComponent(GameComponentsLookup.AIBattleType); }

    /// <summary>
    /// Slot 28 holds twenty-two AI tuning values in one component. Reading any one field needs the
    /// whole component to be present.
    /// </summary>
    public AIConfigureComponent aIConfigure { get { return (AIConfigureComponent)GetComponent(GameComponentsLookup.AIConfigure); } }
    public bool hasAIConfigure { get { return HasComponent(GameComponentsLookup.AIConfigure); } }
    /// <summary>
    /// Arguments are positional and many share a type, so they must follow the field order. That
    /// order is tick, index, aiType, radius, areaTime, followAttackTime, findBloodHealth,
    /// escapeDistance, findExp, useSkill, then the dLock, dEscape and dFollow triples of time, tick
    /// and target, then hurt, battleY and battleX. battleY comes before battleX.
    /// </summary>
    public void AddAIConfigure(int newTick, int newIndex, string newAiType, float newRadius, float newAreaTime, float newFollowAttackTime, float newFindBloodHealth, float newEscapeDistance, bool newFindExp, bool newUseSkill, float newDLockTime, float newDLockTick, int newDLockTarget, float newDEscapeTime, float newDEscapeTick, int newDEscapeTarget, float newDFollowTime, float newDFollowTick, int newDFollowTarget, float newHurt, float newBattleY, float newBattleX) { AddComponent(GameComponentsLookup.AIConfigure, new AIConfigureComponent { tick = newTick, index = newIndex, aiType = newAiType, radius = newRadius, areaTime = newAreaTime, followAttackTime = newFollowAttackTime, findBloodHealth = newFindBloodHealth, escapeDistance = newEscapeDistance, findExp = newFindExp, useSkill = newUseSkill, dLockTime = newDLockTime, dLockTick = newDLockTick, dLockTarget = newDLockTarget, dEscapeTime = newDEscapeTime, dEscapeTick = newDEscapeTick, dEscapeTarget = newDEscapeTarget, dFollowTime = newDFollowTime, dFollowTick = newDFollowTick, dFollowTarget = newDFollowTarget, hurt = newHurt, battleY = newBattleY, battleX = newBattleX }); }
    /// <summary>
    /// There is no partial Replace. To change only radius, pass every other current value from
    /// aIConfigure back in; otherwise those fields take whatever is passed.
    /// </summary>
    public void ReplaceAIConfigure(int newTick, int newIndex, string newAiType, float newRadius, float newAreaTime, float newFollowAttackTime, float newFindBloodHealth, float newEscapeDistance, bool newFindExp, bool newUseSkill, float newDLockTime, float newDLockTick, int newDLockTarget, float newDEscapeTime, float newDEscapeTick, int newDEscapeTarget, float newDFollowTime, float newDFollowTick, int newDFollowTarget, float newHurt, float newBattleY, float newBattleX) { ReplaceComponent(GameComponentsLookup.AIConfigure, new AIConfigureComponent { tick = newTick, index = newIndex, aiType = newAiType, radius = newRadius, areaTime = newAreaTime, followAttackTime = newFollowAttackTime, findBloodHealth = newFindBloodHealth, escapeDistance = newEscapeDistance, findExp = newFindExp, useSkill = newUseSkill, dLockTime = newDLockTime, dLockTick = newDLockTick, dLockTarget = newDLockTarget, dEscapeTime = newDEscapeTime, dEscapeTick = newDEscapeTick, dEscapeTarget = newDEscapeTarget, dFollowTime = newDFollowTime, dFollowTick = newDFollowTick, dFollowTarget = newDFollowTarget, hurt = newHurt, battleY = newBattleY, battleX = newBattleX }); }
    public void RemoveAIConfigure() { RemoveComponent(GameComponentsLookup.AIConfigure); }

    /// <summary>
    /// Slot 29 wraps one AIStatusInBattle value in status. Calling Replace with the status already
    /// stored still installs a new component object, so Entitas reports a replacement either way.
    /// </summary>
    public AIStatusInBattleComponent aIStatusInBattle { get { return (AIStatusInBattleComponent)GetComponent(GameComponentsLookup.AIStatusInBattle); } }
    public bool hasAIStatusInBattle { get { return HasComponent(GameComponentsLookup.AIStatusInBattle); } }
    public void AddAIStatusInBattle(AIStatusInBattle newStatus) { AddComponent(GameComponentsLookup.AIStatusInBattle, new AIStatusInBattleComponent { status = newStatus }); }
    public void ReplaceAIStatusInBattle(AIStatusInBattle newStatus) { ReplaceComponent(GameComponentsLookup.AIStatusInBattle, new AIStatusInBattleComponent { status = newStatus }); }
    public void RemoveAIStatusInBattle() { RemoveComponent(GameComponentsLookup.AIStatusInBattle); }

    /// <summary>
    /// Slot 30 stores a Transform reference, not a position, so aITarget.targetT always reflects
    /// where that Transform is now. If its GameObject is destroyed, the component stays present but
    /// Unity's equality makes targetT compare equal to null.
    /// </summary>
    public AITargetComponent aITarget { get { return (AITargetComponent)GetComponent(GameComponentsLookup.AITarget); } }
    public bool hasAITarget { get { return HasComponent(GameComponentsLookup.AITarget); } }
    public void AddAITarget(Transform newTargetT) { AddComponent(GameComponentsLookup.AITarget, new AITargetComponent { targetT = newTargetT }); }
    public void ReplaceAITarget(Transform newTargetT) { ReplaceComponent(GameComponentsLookup.AITarget, new AITargetComponent { targetT = newTargetT }); }
    public void RemoveAITarget() { RemoveComponent(GameComponentsLookup.AITarget); }

    /// <summary>
    /// Slot 31. The component's only float field is also named attack, so it is read as
    /// attack.attack. Writing that field directly skips ReplaceComponent, so nothing observing the
    /// entity is notified.
    /// </summary>
    public AttackComponent attack { get { return (AttackComponent)GetComponent(GameComponentsLookup.Attack); } }
    public bool hasAttack { get { return HasComponent(GameComponentsLookup.Attack); } }
    public void AddAttack(float newAttack) { AddComponent(GameComponentsLookup.Attack, new AttackComponent { attack = newAttack }); }
    public void ReplaceAttack(float newAttack) { ReplaceComponent(GameComponentsLookup.Attack, new AttackComponent { attack = newAttack }); }
    public void RemoveAttack() { RemoveComponent(GameComponentsLookup.Attack); }

    /// <summary>
    /// Slot 32, one float in attackRange. Example: AddAttackRange(8f) on an entity without it makes
    /// attackRange.attackRange 8. A second AddAttackRange then throws, while
    /// ReplaceAttackRange(10f) succeeds.
    /// </summary>
    public AttackRangeComponent attackRange { get { return (AttackRangeComponent)GetComponent(GameComponentsLookup.AttackRange); } }
    public bool hasAttackRange { get { return HasComponent(GameComponentsLookup.AttackRange); } }
    public void AddAttackRange(float newAttackRange) { AddComponent(GameComponentsLookup.AttackRange, new AttackRangeComponent { attackRange = newAttackRange }); }
    public void ReplaceAttackRange(float newAttackRange) { ReplaceComponent(GameComponentsLookup.AttackRange, new AttackRangeComponent { attackRange = newAttackRange }); }
    public void RemoveAttackRange() { RemoveComponent(GameComponentsLookup.AttackRange); }

    /// <summary>
    /// Slot 33, float attackSpeed. This is separate from MoreAttackSpeed at slot 100 and from the
    /// AttackSpeed field inside MoreAttackPropSkill, so updating one leaves the others unchanged.
    /// </summary>
    public AttackSpeedComponent attackSpeed { get { return (AttackSpeedComponent)GetComponent(GameComponentsLookup.AttackSpeed); } }
    public bool hasAttackSpeed { get { return HasComponent(GameComponentsLookup.AttackSpeed); } }
    public void AddAttackSpeed(float newAttackSpeed) { AddComponent(GameComponentsLookup.AttackSpeed, new AttackSpeedComponent { attackSpeed = newAttackSpeed }); }
    public void ReplaceAttackSpeed(float newAttackSpeed) { ReplaceComponent(GameComponentsLookup.AttackSpeed, new AttackSpeedComponent { attackSpeed = newAttackSpeed }); }
    public void RemoveAttackSpeed() { RemoveComponent(GameComponentsLookup.AttackSpeed); }

    /// <summary>
    /// Slot 34 stores attenuationCoefficient as a float. Nothing here limits its range, so zero or
    /// a negative number is stored as given.
    /// </summary>
    public AttenuationCoefficientComponent attenuationCoefficient { get { return (AttenuationCoefficientComponent)GetComponent(GameComponentsLookup.AttenuationCoefficient); } }
    public bool hasAttenuationCoefficient { get { return HasComponent(GameComponentsLookup.AttenuationCoefficient); } }
    public void AddAttenuationCoefficient(float newAttenuationCoefficient) { AddComponent(GameComponentsLookup.AttenuationCoefficient, new AttenuationCoefficientComponent { attenuationCoefficient = newAttenuationCoefficient }); }
    public void ReplaceAttenuationCoefficient(float newAttenuationCoefficient) { ReplaceComponent(GameComponentsLookup.AttenuationCoefficient, new AttenuationCoefficientComponent { attenuationCoefficient = newAttenuationCoefficient }); }
    public void RemoveAttenuationCoefficient() { RemoveComponent(GameComponentsLookup.AttenuationCoefficient); }

    /// <summary>
    /// Slot 35, int count. BagCount and CurrentBagCount (slot 51) are separate components, each
    /// with its own count field; replacing one leaves the other as it was.
    /// </summary>
    public BagCountComponent bagCount { get { return (BagCountComponent)GetComponent(GameComponentsLookup.BagCount); } }
    public bool hasBagCount { get { return HasComponent(GameComponentsLookup.BagCount); } }
    public void AddBagCount(int newCount) { AddComponent(GameComponentsLookup.BagCount, new BagCountComponent { count = newCount }); }
    public void ReplaceBagCount(int newCount) { ReplaceComponent(GameComponentsLookup.BagCount, new BagCountComponent { count = newCount }); }
    public void RemoveBagCount() { RemoveComponent(GameComponentsLookup.BagCount); }

    /// <summary>
    /// Slot 36 stores a float time with no unit or clamp applied here. A ReplaceBagCountCD call
    /// every frame allocates a new component each time.
    /// </summary>
    public BagCountCDComponent bagCountCD { get { return (BagCountCDComponent)GetComponent(GameComponentsLookup.BagCountCD); } }
    public bool hasBagCountCD { get { return HasComponent(GameComponentsLookup.BagCountCD); } }
    public void AddBagCountCD(float newTime) { AddComponent(GameComponentsLookup.BagCountCD, new BagCountCDComponent { time = newTime }); }
    public void ReplaceBagCountCD(float newTime) { ReplaceComponent(GameComponentsLookup.BagCountCD, new BagCountCDComponent { time = newTime }); }
    public void RemoveBagCountCD() { RemoveComponent(GameComponentsLookup.BagCountCD); }

    /// <summary>
    /// The shared instance for the Battle flag at slot 37. Every entity marked with Battle stores
    /// this same object rather than a copy.
    /// </summary>
    static readonly BattleComponent battleComponent = new BattleComponent();
    public bool isBattle
    {
        get { return HasComponent(GameComponentsLookup.Battle); }
        // Guarded like the other flag setters: assigning the value the entity already has is a
        // no-op, so Add and Remove run only on a real change.
        set { if (value != isBattle) { if (value) AddComponent(GameComponentsLookup.Battle, battleComponent); else RemoveComponent(GameComponentsLookup.Battle); } }
    }

    /// <summary>
    /// Slot 38, one float distance. CameraDistance at slot 42 also has a field named distance, but
    /// the two slots are unrelated.
    /// </summary>
    public BattleAirDropDistanceComponent battleAirDropDistance { get { return (BattleAirDropDistanceComponent)GetComponent(GameComponentsLookup.BattleAirDropDistance); } }
    public bool hasBattleAirDropDistance { get { return HasComponent(GameComponentsLookup.BattleAirDropDistance); } }
    public void AddBattleAirDropDistance(float newDistance) { AddComponent(GameComponentsLookup.BattleAirDropDistance, new BattleAirDropDistanceComponent { distance = newDistance }); }
    public void ReplaceBattleAirDropDistance(float newDistance) { ReplaceComponent(GameComponentsLookup.BattleAirDropDistance, new BattleAirDropDistanceComponent { distance = newDistance }); }
    public void RemoveBattleAirDropDistance() { RemoveComponent(GameComponentsLookup.BattleAirDropDistance); }

    /// <summary>
    /// Flag at slot 39. Assigning true attaches the shared BattlePetrifactionComponent and
    /// assigning false removes it, each only when the state actually changes.
    /// </summary>
    static readonly BattlePetrifactionComponent battlePetrifactionComponent = new BattlePetrifactionComponent();
    public bool isBattlePetrifaction
    {
        get { return HasComponent(GameComponentsLookup.BattlePetrifaction); }
        set { if (value != isBattlePetrifaction) { if (value) AddComponent(GameComponentsLookup.BattlePetrifaction, battlePetrifactionComponent); else RemoveComponent(GameComponentsLookup.BattlePetrifaction); } }
    }

    /// <summary>
    /// Slot 40 carries four values: isOn, holdOnTime and the coordinates X and Z. Having the
    /// component does not mean the skill is on; read isOn inside it.
    /// </summary>
    public BramblesPropSkillComponent bramblesPropSkill { get { return (BramblesPropSkillComponent)GetComponent(GameComponentsLookup.BramblesPropSkill); } }
    public bool hasBramblesPropSkill { get { return HasComponent(GameComponentsLookup.BramblesPropSkill); } }
    /// <summary>
    /// X and Z are two separate floats, not a Vector3, and there is no Y. Pass them in that order,
    /// because swapping them still compiles.
    /// </summary>
    public void AddBramblesPropSkill(bool newIsOn, float newHoldOnTime, float newX, float newZ) { AddComponent(GameComponentsLookup.BramblesPropSkill, new BramblesPropSkillComponent { isOn = newIsOn, holdOnTime = newHoldOnTime, X = newX, Z = newZ }); }
    public void ReplaceBramblesPropSkill(bool newIsOn, float newHoldOnTime, float newX, float newZ) { ReplaceComponent(GameComponentsLookup.BramblesPropSkill, new BramblesPropSkillComponent { isOn = newIsOn, holdOnTime = newHoldOnTime, X = newX, Z = newZ }); }
    public void RemoveBramblesPropSkill() { RemoveComponent(GameComponentsLookup.BramblesPropSkill); }

    /// <summary>
    /// Camera flag at slot 41. There is no field to read, so isCamera is both the query and the
    /// switch.
    /// </summary>
    static readonly CameraComponent cameraComponent = new CameraComponent();
    public bool isCamera
    {
        get { return HasComponent(GameComponentsLookup.Camera); }
        set { if (value != isCamera) { if (value) AddComponent(GameComponentsLookup.Camera, cameraComponent); else RemoveComponent(GameComponentsLookup.Camera); } }
    }

    /// <summary>
    /// Slot 42 holds distance and changeValue together. ReplaceCameraDistance needs both, so to
    /// change only changeValue, pass cameraDistance.distance back in.
    /// </summary>
    public CameraDistanceComponent cameraDistance { get { return (CameraDistanceComponent)GetComponent(GameComponentsLookup.CameraDistance); } }
    public bool hasCameraDistance { get { return HasComponent(GameComponentsLookup.CameraDistance); } }
    public void AddCameraDistance(float newDistance, float newChangeValue) { AddComponent(GameComponentsLookup.CameraDistance, new CameraDistanceComponent { distance = newDistance, changeValue = newChangeValue }); }
    public void ReplaceCameraDistance(float newDistance, float newChangeValue) { ReplaceComponent(GameComponentsLookup.CameraDistance, new CameraDistanceComponent { distance = newDistance, changeValue = newChangeValue }); }
    public void RemoveCameraDistance() { RemoveComponent(GameComponentsLookup.CameraDistance); }

    /// <summary>
    /// Slot 43, a float named value. It is separate from CameraDistance.changeValue at slot 42,
    /// even though the names are close.
    /// </summary>
    public CameraPositionChangeValueComponent cameraPositionChangeValue { get { return (CameraPositionChangeValueComponent)GetComponent(GameComponentsLookup.CameraPositionChangeValue); } }
    public bool hasCameraPositionChangeValue { get { return HasComponent(GameComponentsLookup.CameraPositionChangeValue); } }
    public void AddCameraPositionChangeValue(float newValue) { AddComponent(GameComponentsLookup.CameraPositionChangeValue, new CameraPositionChangeValueComponent { value = newValue }); }
    public void ReplaceCameraPositionChangeValue(float newValue) { ReplaceComponent(GameComponentsLookup.CameraPositionChangeValue, new CameraPositionChangeValueComponent { value = newValue }); }
    public void RemoveCameraPositionChangeValue() { RemoveComponent(GameComponentsLookup.CameraPositionChangeValue); }

    /// <summary>
    /// Character flag at slot 44. Because of the guard, setting isCharacter to true again on an
    /// entity that has it never calls AddComponent a second time.
    /// </summary>
    static readonly CharacterComponent characterComponent = new CharacterComponent();
    public bool isCharacter
    {
        get { return HasComponent(GameComponentsLookup.Character); }
        set { if (value != isCharacter) { if (value) AddComponent(GameComponentsLookup.Character, characterComponent); else RemoveComponent(GameComponentsLookup.Character); } }
    }

    /// <summary>
    /// Slot 45 holds a GameEntity reference in value, the same object that was passed in.
    /// characterMove.value returns that entity itself, which may be another entity or this one.
    /// </summary>
    public CharacterMoveComponent characterMove { get { return (CharacterMoveComponent)GetComponent(GameComponentsLookup.CharacterMove); } }
    public bool hasCharacterMove { get { return HasComponent(GameComponentsLookup.CharacterMove); } }
    public void AddCharacterMove(GameEntity newValue) { AddComponent(GameComponentsLookup.CharacterMove, new CharacterMoveComponent { value = newValue }); }
    public void ReplaceCharacterMove(GameEntity newValue) { ReplaceComponent(GameComponentsLookup.CharacterMove, new CharacterMoveComponent { value = newValue }); }
    public void RemoveCharacterMove() { RemoveComponent(GameComponentsLookup.CharacterMove); }

    /// <summary>
    /// ChargeEffect flag at slot 46. Like every flag here, it shares one static component among all
    /// entities that carry it.
    /// </summary>
    static readonly ChargeEffectComponent chargeEffectComponent = new ChargeEffectComponent();
    public bool isChargeEffect
    {
        get { return HasComponent(GameComponentsLookup.ChargeEffect); }
        set { if (value != isChargeEffect) { if (value) AddComponent(GameComponentsLookup.ChargeEffect, chargeEffectComponent); else RemoveComponent(GameComponentsLookup.ChargeEffect); } }
    }

    /// <summary>
    /// Slot 47 stores two entity references, prop and other, in that order. Swapping the arguments
    /// swaps their roles, and neither is checked for null here.
    /// </summary>
    public CollisionComponent collision { get { return (CollisionComponent)GetComponent(GameComponentsLookup.Collision); } }
    public bool hasCollision { get { return HasComponent(GameComponentsLookup.Collision); } }
    public void AddCollision(GameEntity newProp, GameEntity newOther) { AddComponent(GameComponentsLookup.Collision, new CollisionComponent { prop = newProp, other = newOther }); }
    public void ReplaceCollision(GameEntity newProp, GameEntity newOther) { ReplaceComponent(GameComponentsLookup.Collision, new CollisionComponent { prop = newProp, other = newOther }); }
    public void RemoveCollision() { RemoveComponent(GameComponentsLookup.Collision); }

    /// <summary>
    /// Slot 48 keeps a Unity GameObject in other, not an entity. If that GameObject is destroyed it
    /// stays in the component but compares equal to null under Unity's equality.
    /// </summary>
    public CreatHitComponent creatHit { get { return (CreatHitComponent)GetComponent(GameComponentsLookup.CreatHit); } }
    public bool hasCreatHit { get { return HasComponent(GameComponentsLookup.CreatHit); } }
    public void AddCreatHit(GameObject newOther) { AddComponent(GameComponentsLookup.CreatHit, new CreatHitComponent { other = newOther }); }
    public void ReplaceCreatHit(GameObject newOther) { ReplaceComponent(GameComponentsLookup.CreatHit, new CreatHitComponent { other = newOther }); }
    public void RemoveCreatHit() { RemoveComponent(GameComponentsLookup.CreatHit); }

    /// <summary>
    /// Slot 49, float crit. DaoDanCrit at slot 58 is an int and Revive's critBuff is a third value;
    /// this component holds only crit.
    /// </summary>
    public CritComponent crit { get { return (CritComponent)GetComponent(GameComponentsLookup.Crit); } }
    public bool hasCrit { get { return HasComponent(GameComponentsLookup.Crit); } }
    public void AddCrit(float newCrit) { AddComponent(GameComponentsLookup.Crit, new CritComponent { crit = newCrit }); }
    public void ReplaceCrit(float newCrit) { ReplaceComponent(GameComponentsLookup.Crit, new CritComponent { crit = newCrit }); }
    public void RemoveCrit() { RemoveComponent(GameComponentsLookup.Crit); }

    /// <summary>
    /// Slot 50 uses the type CrownState directly, holding an int value. Both the cast here and the
    /// Add below name that same type.
    /// </summary>
    public CrownState crownState { get { return (CrownState)GetComponent(GameComponentsLookup.CrownState); } }
    public bool hasCrownState { get { return HasComponent(GameComponentsLookup.CrownState); } }
    public void AddCrownState(int newValue) { AddComponent(GameComponentsLookup.CrownState, new CrownState { value = newValue }); }
    public void ReplaceCrownState(int newValue) { ReplaceComponent(GameComponentsLookup.CrownState, new CrownState { value = newValue }); }
    public void RemoveCrownState() { RemoveComponent(GameComponentsLookup.CrownState); }

    /// <summary>
    /// Slot 51, int count, separate from BagCount at slot 35. Calling Replace with the count
    /// already stored still swaps in a new component.
    /// </summary>
    public CurrentBagCountComponent currentBagCount { get { return (CurrentBagCountComponent)GetComponent(GameComponentsLookup.CurrentBagCount); } }
    public bool hasCurrentBagCount { get { return HasComponent(GameComponentsLookup.CurrentBagCount); } }
    public void AddCurrentBagCount(int newCount) { AddComponent(GameComponentsLookup.CurrentBagCount, new CurrentBagCountComponent { count = newCount }); }
    public void ReplaceCurrentBagCount(int newCount) { ReplaceComponent(GameComponentsLookup.CurrentBagCount, new CurrentBagCountComponent { count = newCount }); }
    public void RemoveCurrentBagCount() { RemoveComponent(GameComponentsLookup.CurrentBagCount); }

    /// <summary>
    /// Slot 52, int value. This is separate from Exp at slot 63, whose field is named Exp, so
    /// adding experience to one does not change the other.
    /// </summary>
    public CurrentExpComponent currentExp { get { return (CurrentExpComponent)GetComponent(GameComponentsLookup.CurrentExp); } }
    public bool hasCurrentExp { get { return HasComponent(GameComponentsLookup.CurrentExp); } }
    public void AddCurrentExp(int newValue) { AddComponent(GameComponentsLookup.CurrentExp, new CurrentExpComponent { value = newValue }); }
    public void ReplaceCurrentExp(int newValue) { ReplaceComponent(GameComponentsLookup.CurrentExp, new CurrentExpComponent { value = newValue }); }
    public void RemoveCurrentExp() { RemoveComponent(GameComponentsLookup.CurrentExp); }

    /// <summary>
    /// Slot 53, float currentHealth, separate from Health at slot 72. Nothing here bounds
    /// currentHealth against health or zero; any such limit comes from the caller.
    /// </summary>
    public CurrentHealthComponent currentHealth { get { return (CurrentHealthComponent)GetComponent(GameComponentsLookup.CurrentHealth); } }
    public bool hasCurrentHealth { get { return HasComponent(GameComponentsLookup.CurrentHealth); } }
    public void AddCurrentHealth(float newCurrentHealth) { AddComponent(GameComponentsLookup.CurrentHealth, new CurrentHealthComponent { currentHealth = newCurrentHealth }); }
    public void ReplaceCurrentHealth(float newCurrentHealth) { ReplaceComponent(GameComponentsLookup.CurrentHealth, new CurrentHealthComponent { currentHealth = newCurrentHealth }); }
    /// <summary>
    /// Remove throws in Entitas when slot 53 is empty. Code that may run twice for the same entity
    /// should check hasCurrentHealth first.
    /// </summary>
    public void RemoveCurrentHealth() { RemoveComponent(GameComponentsLookup.CurrentHealth); }

    /// <summary>
    /// Slot 54 wraps a bool value. hasCurrentHealthToFull only means the component exists;
    /// currentHealthToFull.value may still be false.
    /// </summary>
    public CurrentHealthToFullComponent currentHealthToFull { get { return (CurrentHealthToFullComponent)GetComponent(GameComponentsLookup.CurrentHealthToFull); } }
    public bool hasCurrentHealthToFull { get { return HasComponent(GameComponentsLookup.CurrentHealthToFull); } }
    public void AddCurrentHealthToFull(bool newValue) { AddComponent(GameComponentsLookup.CurrentHealthToFull, new CurrentHealthToFullComponent { value = newValue }); }
    public void ReplaceCurrentHealthToFull(bool newValue) { ReplaceComponent(GameComponentsLookup.CurrentHealthToFull, new CurrentHealthToFullComponent { value = newValue }); }
    public void RemoveCurrentHealthToFull() { RemoveComponent(GameComponentsLookup.CurrentHealthToFull); }

    /// <summary>
    /// Slot 55, float currentSpeed. ExtraSpeed (slot 64) and MoveSpeed (slot 101) hold other speed
    /// values, and none of these accessors combines them.
    /// </summary>
    public CurrentSpeedComponent currentSpeed { get { return (CurrentSpeedComponent)GetComponent(GameComponentsLookup.CurrentSpeed); } }
    public bool hasCurrentSpeed { get { return HasComponent(GameComponentsLookup.CurrentSpeed); } }
    public void AddCurrentSpeed(float newCurrentSpeed) { AddComponent(GameComponentsLookup.CurrentSpeed, new CurrentSpeedComponent { currentSpeed = newCurrentSpeed }); }
    public void ReplaceCurrentSpeed(float newCurrentSpeed) { ReplaceComponent(GameComponentsLookup.CurrentSpeed, new CurrentSpeedComponent { currentSpeed = newCurrentSpeed }); }
    public void RemoveCurrentSpeed() { RemoveComponent(GameComponentsLookup.CurrentSpeed); }

    /// <summary>
    /// Slot 56, a float named value. Every ReplaceDamDown call allocates a new DamDownComponent, so
    /// per-frame updates create one object each time.
    /// </summary>
    public DamDownComponent damDown { get { return (DamDownComponent)GetComponent(GameComponentsLookup.DamDown); } }
    public bool hasDamDown { get { return HasComponent(GameComponentsLookup.DamDown); } }
    public void AddDamDown(float newValue) { AddComponent(GameComponentsLookup.DamDown, new DamDownComponent { value = newValue }); }
    public void ReplaceDamDown(float newValue) { ReplaceComponent(GameComponentsLookup.DamDown, new DamDownComponent { value = newValue }); }
    public void RemoveDamDown() { RemoveComponent(GameComponentsLookup.DamDown); }

    /// <summary>
    /// Slot 57, float value, separate from Attack at slot 31. Reading daoDanAttack on an entity
    /// without it throws in Entitas, so check hasDaoDanAttack first.
    /// </summary>
    public DaoDanAttackComponent daoDanAttack { get { return (DaoDanAttackComponent)GetComponent(GameComponentsLookup.DaoDanAttack); } }
    public bool hasDaoDanAttack { get { return HasComponent(GameComponentsLookup.DaoDanAttack); } }
    public void AddDaoDanAttack(float newValue) { AddComponent(GameComponentsLookup.DaoDanAttack, new DaoDanAttackComponent { value = newValue }); }
    public void ReplaceDaoDanAttack(float newValue) { ReplaceComponent(GameComponentsLookup.DaoDanAttack, new DaoDanAttackComponent { value = newValue }); }
    public void RemoveDaoDanAttack() { RemoveComponent(GameComponentsLookup.DaoDanAttack); }

    /// <summary>
    /// Slot 58 stores an int, unlike Crit's float at slot 49. A float argument does not compile
    /// without an explicit cast, and that cast truncates: 2.9f becomes 2.
    /// </summary>
    public DaoDanCritComponent daoDanCrit { get { return (DaoDanCritComponent)GetComponent(GameComponentsLookup.DaoDanCrit); } }
    public bool hasDaoDanCrit { get { return HasComponent(GameComponentsLookup.DaoDanCrit); } }
    public void AddDaoDanCrit(int newValue) { AddComponent(GameComponentsLookup.DaoDanCrit, new DaoDanCritComponent { value = newValue }); }
    public void ReplaceDaoDanCrit(int newValue) { ReplaceComponent(GameComponentsLookup.DaoDanCrit, new DaoDanCritComponent { value = newValue }); }
    public void RemoveDaoDanCrit() { RemoveComponent(GameComponentsLookup.DaoDanCrit); }

    /// <summary>
    /// The type name ends in Componet and the accessors keep that spelling,
    /// daoDan_AttackRangeComponet. Slot 59 holds one float value.
    /// </summary>
    public DaoDan_AttackRangeComponet daoDan_AttackRangeComponet { get { return (DaoDan_AttackRangeComponet)GetComponent(GameComponentsLookup.DaoDan_AttackRangeComponet); } }
    public bool hasDaoDan_AttackRangeComponet { get { return HasComponent(GameComponentsLookup.DaoDan_AttackRangeComponet); } }
    public void AddDaoDan_AttackRangeComponet(float newValue) { AddComponent(GameComponentsLookup.DaoDan_AttackRangeComponet, new DaoDan_AttackRangeComponet { value = newValue }); }
    public void ReplaceDaoDan_AttackRangeComponet(float newValue) { ReplaceComponent(GameComponentsLookup.DaoDan_AttackRangeComponet, new DaoDan_AttackRangeComponet { value = newValue }); }
    public void RemoveDaoDan_AttackRangeComponet() { RemoveComponent(GameComponentsLookup.DaoDan_AttackRangeComponet); }

    /// <summary>
    /// Destroy flag at slot 60. Setting isDestroy only attaches the marker component; this accessor
    /// neither removes the entity nor touches its other components.
    /// </summary>
    static readonly DestroyComponent destroyComponent = new DestroyComponent();
    public bool isDestroy
    {
        get { return HasComponent(GameComponentsLookup.Destroy); }
        set { if (value != isDestroy) { if (value) AddComponent(GameComponentsLookup.Destroy, destroyComponent); else RemoveComponent(GameComponentsLookup.Destroy); } }
    }

    /// <summary>
    /// Slot 61 holds an int count and a System.DateTime time. Both are replaced together, so to
    /// change only count, pass doubleKill.time back in; the DateTime is stored as a value copy.
    /// </summary>
    public DoubleKillComponent doubleKill { get { return (DoubleKillComponent)GetComponent(GameComponentsLookup.DoubleKill); } }
    public bool hasDoubleKill { get { return HasComponent(GameComponentsLookup.DoubleKill); } }
    public void AddDoubleKill(int newCount, System.DateTime newTime) { AddComponent(GameComponentsLookup.DoubleKill, new DoubleKillComponent { count = newCount, time = newTime }); }
    public void ReplaceDoubleKill(int newCount, System.DateTime newTime) { ReplaceComponent(GameComponentsLookup.DoubleKill, new DoubleKillComponent { count = newCount, time = newTime }); }
    public void RemoveDoubleKill() { RemoveComponent(GameComponentsLookup.DoubleKill); }

    /// <summary>
    /// Slot 62, bool elastic. The component can be present while holding false, so read
    /// elastic.elastic for the state. HitElastic at slot 76 is a separate flag.
    /// </summary>
    public ElasticComponent elastic { get { return (ElasticComponent)GetComponent(GameComponentsLookup.Elastic); } }
    public bool hasElastic { get { return HasComponent(GameComponentsLookup.Elastic); } }
    public void AddElastic(bool newElastic) { AddComponent(GameComponentsLookup.Elastic, new ElasticComponent { elastic = newElastic }); }
    public void ReplaceElastic(bool newElastic) { ReplaceComponent(GameComponentsLookup.Elastic, new ElasticComponent { elastic = newElastic }); }
    public void RemoveElastic() { RemoveComponent(GameComponentsLookup.Elastic); }

    /// <summary>
    /// Slot 63. ExpComponent's int field is Exp with a capital E, read as exp.Exp. CurrentExp at
    /// slot 52 is a different component.
    /// </summary>
    public ExpComponent exp { get { return (ExpComponent)GetComponent(GameComponentsLookup.Exp); } }
    public bool hasExp { get { return HasComponent(GameComponentsLookup.Exp); } }
    public void AddExp(int newExp) { AddComponent(GameComponentsLookup.Exp, new ExpComponent { Exp = newExp }); }
    public void ReplaceExp(int newExp) { ReplaceComponent(GameComponentsLookup.Exp, new ExpComponent { Exp = newExp }); }
    public void RemoveExp() { RemoveComponent(GameComponentsLookup.Exp); }

    /// <summary>
    /// Slot 64 groups three floats, extraSpeed, levelSpeed and percent, in that order. Swapped
    /// arguments still compile, so follow the field names.
    /// </summary>
    public ExtraSpeedComponent extraSpeed { get { return (ExtraSpeedComponent)GetComponent(GameComponentsLookup.ExtraSpeed); } }
    public bool hasExtraSpeed { get { return HasComponent(GameComponentsLookup.ExtraSpeed); } }
    /// <summary>
    /// Replace overwrites all three fields. To change percent alone, pass extraSpeed.extraSpeed and
    /// extraSpeed.levelSpeed back unchanged.
    /// </summary>
    public void AddExtraSpeed(float newExtraSpeed, float newLevelSpeed, float newPercent) { AddComponent(GameComponentsLookup.ExtraSpeed, new ExtraSpeedComponent { extraSpeed = newExtraSpeed, levelSpeed = newLevelSpeed, percent = newPercent }); }
    public void ReplaceExtraSpeed(float newExtraSpeed, float newLevelSpeed, float newPercent) { ReplaceComponent(GameComponentsLookup.ExtraSpeed, new ExtraSpeedComponent { extraSpeed = newExtraSpeed, levelSpeed = newLevelSpeed, percent = newPercent }); }
    public void RemoveExtraSpeed() { RemoveComponent(GameComponentsLookup.ExtraSpeed); }

    /// <summary>
    /// Slot 65 holds a FirePutDownEnum in putdown. The value is stored as given, with no check
    /// against the enum's defined members.
    /// </summary>
    public FirePutDownComponent firePutDown { get { return (FirePutDownComponent)GetComponent(GameComponentsLookup.FirePutDown); } }
    public bool hasFirePutDown { get { return HasComponent(GameComponentsLookup.FirePutDown); } }
    public void AddFirePutDown(FirePutDownEnum newPutdown) { AddComponent(GameComponentsLookup.FirePutDown, new FirePutDownComponent { putdown = newPutdown }); }
    public void ReplaceFirePutDown(FirePutDownEnum newPutdown) { ReplaceComponent(GameComponentsLookup.FirePutDown, new FirePutDownComponent { putdown = newPutdown }); }
    public void RemoveFirePutDown() { RemoveComponent(GameComponentsLookup.FirePutDown); }

    /// <summary>
    /// Slot 66, string country. A null or empty string is stored as given, and a later Replace with
    /// the same text still swaps in a new component.
    /// </summary>
    public FlagComponent flag { get { return (FlagComponent)GetComponent(GameComponentsLookup.Flag); } }
    public bool hasFlag { get { return HasComponent(GameComponentsLookup.Flag); } }
    public void AddFlag(string newCountry) { AddComponent(GameComponentsLookup.Flag, new FlagComponent { country = newCountry }); }
    public void ReplaceFlag(string newCountry) { ReplaceComponent(GameComponentsLookup.Flag, new FlagComponent { country = newCountry }); }
    public void RemoveFlag() { RemoveComponent(GameComponentsLookup.Flag); }

    /// <summary>
    /// Slot 67 keeps a Unity GameObject. The property gameObject returns the component, so the
    /// object itself is gameObject.gameObject.
    /// </summary>
    public GameObjectComponent gameObject { get { return (GameObjectComponent)GetComponent(GameComponentsLookup.GameObject); } }
    public bool hasGameObject { get { return HasComponent(GameComponentsLookup.GameObject); } }
    public void AddGameObject(GameObject newGameObject) { AddComponent(GameComponentsLookup.GameObject, new GameObjectComponent { gameObject = newGameObject }); }
    public void ReplaceGameObject(GameObject newGameObject) { ReplaceComponent(GameComponentsLookup.GameObject, new GameObjectComponent { gameObject = newGameObject }); }
    public void RemoveGameObject() { RemoveComponent(GameComponentsLookup.GameObject); }

    /// <summary>
    /// GameOver flag at slot 68. It is a plain marker with no data: its presence is the state, and
    /// the guarded setter skips assignments that change nothing.
    /// </summary>
    static readonly GameOverComponent gameOverComponent = new GameOverComponent();
    public bool isGameOver
    {
        get { return HasComponent(GameComponentsLookup.GameOver); }
        set { if (value != isGameOver) { if (value) AddComponent(GameComponentsLookup.GameOver, gameOverComponent); else RemoveComponent(GameComponentsLookup.GameOver); } }
    }

    /// <summary>
    /// GrassP flag at slot 69. It is distinct from InGrass at slot 82, which carries an id, and
    /// from GrassPropSkill and IsGrassPropSkill at slots 70 and 87.
    /// </summary>
    static readonly GrassPComponent grassPComponent = new GrassPComponent();
    public bool isGrassP
    {
        get { return HasComponent(GameComponentsLookup.GrassP); }
        set { if (value != isGrassP) { if (value) AddComponent(GameComponentsLookup.GrassP, grassPComponent); else RemoveComponent(GameComponentsLookup.GrassP); } }
    }

    /// <summary>
    /// Slot 70 holds isOn and holdOnTime. The component can be present with isOn false, so check
    /// both presence and isOn.
    /// </summary>
    public GrassPropSkillComponent grassPropSkill { get { return (GrassPropSkillComponent)GetComponent(GameComponentsLookup.GrassPropSkill); } }
    public bool hasGrassPropSkill { get { return HasComponent(GameComponentsLookup.GrassPropSkill); } }
    public void AddGrassPropSkill(bool newIsOn, float newHoldOnTime) { AddComponent(GameComponentsLookup.GrassPropSkill, new GrassPropSkillComponent { isOn = newIsOn, holdOnTime = newHoldOnTime }); }
    public void ReplaceGrassPropSkill(bool newIsOn, float newHoldOnTime) { ReplaceComponent(GameComponentsLookup.GrassPropSkill, new GrassPropSkillComponent { isOn = newIsOn, holdOnTime = newHoldOnTime }); }
    public void RemoveGrassPropSkill() { RemoveComponent(GameComponentsLookup.GrassPropSkill); }

    /// <summary>
    /// Slot 71 stores a PropsModleType, a bool named type and a BattlePropType, in that order. The
    /// bool called type sits between the two enum values, so keep the argument order straight.
    /// </summary>
    public HaveWhichPropTypeComponent haveWhichPropType { get { return (HaveWhichPropTypeComponent)GetComponent(GameComponentsLookup.HaveWhichPropType); } }
    public bool hasHaveWhichPropType { get { return HasComponent(GameComponentsLookup.HaveWhichPropType); } }
    public void AddHaveWhichPropType(PropsModleType newPropsType, bool newType, BattlePropType newBattlePropType) { AddComponent(GameComponentsLookup.HaveWhichPropType, new HaveWhichPropTypeComponent { propsType = newPropsType, type = newType, battlePropType = newBattlePropType }); }
    public void ReplaceHaveWhichPropType(PropsModleType newPropsType, bool newType, BattlePropType newBattlePropType) { ReplaceComponent(GameComponentsLookup.HaveWhichPropType, new HaveWhichPropTypeComponent { propsType = newPropsType, type = newType, battlePropType = newBattlePropType }); }
    public void RemoveHaveWhichPropType() { RemoveComponent(GameComponentsLookup.HaveWhichPropType); }

    /// <summary>
    /// Slot 72, float Health with a capital H, read as health.Health. It is separate from
    /// currentHealth at slot 53.
    /// </summary>
    public HealthComponent health { get { return (HealthComponent)GetComponent(GameComponentsLookup.Health); } }
    public bool hasHealth { get { return HasComponent(GameComponentsLookup.Health); } }
    public void AddHealth(float newHealth) { AddComponent(GameComponentsLookup.Health, new HealthComponent { Health = newHealth }); }
    public void ReplaceHealth(float newHealth) { ReplaceComponent(GameComponentsLookup.Health, new HealthComponent { Health = newHealth }); }
    public void RemoveHealth() { RemoveComponent(GameComponentsLookup.Health); }

    /// <summary>
    /// Slot 73 holds isOn and addHealth. It shares a name with the IsHealthPropSkill flag at slot
    /// 88, but nothing here links the two.
    /// </summary>
    public HealthPropSkillComponent healthPropSkill { get { return (HealthPropSkillComponent)GetComponent(GameComponentsLookup.HealthPropSkill); } }
    public bool hasHealthPropSkill { get { return HasComponent(GameComponentsLookup.HealthPropSkill); } }
    public void AddHealthPropSkill(bool newIsOn, float newAddHealth) { AddComponent(GameComponentsLookup.HealthPropSkill, new HealthPropSkillComponent { isOn = newIsOn, addHealth = newAddHealth }); }
    public void ReplaceHealthPropSkill(bool newIsOn, float newAddHealth) { ReplaceComponent(GameComponentsLookup.HealthPropSkill, new HealthPropSkillComponent { isOn = newIsOn, addHealth = newAddHealth }); }
    public void RemoveHealthPropSkill() { RemoveComponent(GameComponentsLookup.HealthPropSkill); }

    /// <summary>
    /// Hit flag at slot 74. HitCollider (75) and HitElastic (76) are separate slots, so marking Hit
    /// adds neither of them.
    /// </summary>
    static readonly HitComponent hitComponent = new HitComponent();
    public bool isHit
    {
        get { return HasComponent(GameComponentsLookup.Hit); }
        set { if (value != isHit) { if (value) AddComponent(GameComponentsLookup.Hit, hitComponent); else RemoveComponent(GameComponentsLookup.Hit); } }
    }

    /// <summary>
    /// Slot 75 holds two entity references, myentity and otherentity, plus a float hurtValue. The
    /// argument order decides which entity fills which role.
    /// </summary>
    public HitColliderComponent hitCollider { get { return (HitColliderComponent)GetComponent(GameComponentsLookup.HitCollider); } }
    public bool hasHitCollider { get { return HasComponent(GameComponentsLookup.HitCollider); } }
    public void AddHitCollider(GameEntity newMyentity, GameEntity newOtherentity, float newHurtValue) { AddComponent(GameComponentsLookup.HitCollider, new HitColliderComponent { myentity = newMyentity, otherentity = newOtherentity, hurtValue = newHurtValue }); }
    public void ReplaceHitCollider(GameEntity newMyentity, GameEntity newOtherentity, float newHurtValue) { ReplaceComponent(GameComponentsLookup.HitCollider, new HitColliderComponent { myentity = newMyentity, otherentity = newOtherentity, hurtValue = newHurtValue }); }
    public void RemoveHitCollider() { RemoveComponent(GameComponentsLookup.HitCollider); }

    /// <summary>
    /// HitElastic flag at slot 76. It carries no data, unlike Elastic at slot 62, which holds a
    /// bool.
    /// </summary>
    static readonly HitElasticComponent hitElasticComponent = new HitElasticComponent();
    public bool isHitElastic
    {
        get { return HasComponent(GameComponentsLookup.HitElastic); }
        set { if (value != isHitElastic) { if (value) AddComponent(GameComponentsLookup.HitElastic, hitElasticComponent); else RemoveComponent(GameComponentsLookup.HitElastic); } }
    }

    /// <summary>
    /// Slot 77 uses the type HoldOnTime directly, with a float value. Several prop-skill components
    /// have their own holdOnTime fields, and this component does not touch them.
    /// </summary>
    public HoldOnTime holdOnTime { get { return (HoldOnTime)GetComponent(GameComponentsLookup.HoldOnTime); } }
    public bool hasHoldOnTime { get { return HasComponent(GameComponentsLookup.HoldOnTime); } }
    public void AddHoldOnTime(float newValue) { AddComponent(GameComponentsLookup.HoldOnTime, new HoldOnTime { value = newValue }); }
    public void ReplaceHoldOnTime(float newValue) { ReplaceComponent(GameComponentsLookup.HoldOnTime, new HoldOnTime { value = newValue }); }
    public void RemoveHoldOnTime() { RemoveComponent(GameComponentsLookup.HoldOnTime); }

    /// <summary>
    /// Slot 78 uses the type HurtByWho and stores a name string and an int id together. To change
    /// only the id, pass hurtByWho.name back in.
    /// </summary>
    public HurtByWho hurtByWho { get { return (HurtByWho)GetComponent(GameComponentsLookup.HurtByWho); } }
    public bool hasHurtByWho { get { return HasComponent(GameComponentsLookup.HurtByWho); } }
    public void AddHurtByWho(string newName, int newId) { AddComponent(GameComponentsLookup.HurtByWho, new HurtByWho { name = newName, id = newId }); }
    public void ReplaceHurtByWho(string newName, int newId) { ReplaceComponent(GameComponentsLookup.HurtByWho, new HurtByWho { name = newName, id = newId }); }
    public void RemoveHurtByWho() { RemoveComponent(GameComponentsLookup.HurtByWho); }

    /// <summary>
    /// Slot 79 uses the type HurtRange, with a float field hurtRange. It is different from
    /// AttackRange (32) and DaoDan_AttackRangeComponet (59).
    /// </summary>
    public HurtRange hurtRange { get { return (HurtRange)GetComponent(GameComponentsLookup.HurtRange); } }
    public bool hasHurtRange { get { return HasComponent(GameComponentsLookup.HurtRange); } }
    public void AddHurtRange(float newHurtRange) { AddComponent(GameComponentsLookup.HurtRange, new HurtRange { hurtRange = newHurtRange }); }
    public void ReplaceHurtRange(float newHurtRange) { ReplaceComponent(GameComponentsLookup.HurtRange, new HurtRange { hurtRange = newHurtRange }); }
    public void RemoveHurtRange() { RemoveComponent(GameComponentsLookup.HurtRange); }

    /// <summary>
    /// Slot 80 uses the type HurtValue, with a float hurtValue. HitCollider at slot 75 and
    /// MineValue at slot 98 have their own hurtValue fields, which this does not change.
    /// </summary>
    public HurtValue hurtValue { get { return (HurtValue)GetComponent(GameComponentsLookup.HurtValue); } }
    public bool hasHurtValue { get { return HasComponent(GameComponentsLookup.HurtValue); } }
    public void AddHurtValue(float newHurtValue) { AddComponent(GameComponentsLookup.HurtValue, new HurtValue { hurtValue = newHurtValue }); }
    public void ReplaceHurtValue(float newHurtValue) { ReplaceComponent(GameComponentsLookup.HurtValue, new HurtValue { hurtValue = newHurtValue }); }
    public void RemoveHurtValue() { RemoveComponent(GameComponentsLookup.HurtValue); }

    /// <summary>
    /// Slot 81. IDComponent has an int field ID, read as iD.ID. Nothing here makes IDs unique
    /// across entities.
    /// </summary>
    public IDComponent iD { get { return (IDComponent)GetComponent(GameComponentsLookup.ID); } }
    public bool hasID { get { return HasComponent(GameComponentsLookup.ID); } }
    public void AddID(int newID) { AddComponent(GameComponentsLookup.ID, new IDComponent { ID = newID }); }
    public void ReplaceID(int newID) { ReplaceComponent(GameComponentsLookup.ID, new IDComponent { ID = newID }); }
    public void RemoveID() { RemoveComponent(GameComponentsLookup.ID); }

    /// <summary>
    /// Slot 82, an int id. InGrass and the GrassP flag are separate slots, so changing one leaves
    /// the other as it was.
    /// </summary>
    public InGrassComponent inGrass { get { return (InGrassComponent)GetComponent(GameComponentsLookup.InGrass); } }
    public bool hasInGrass { get { return HasComponent(GameComponentsLookup.InGrass); } }
    public void AddInGrass(int newId) { AddComponent(GameComponentsLookup.InGrass, new InGrassComponent { id = newId }); }
    public void ReplaceInGrass(int newId) { ReplaceComponent(GameComponentsLookup.InGrass, new InGrassComponent { id = newId }); }
    public void RemoveInGrass() { RemoveComponent(GameComponentsLookup.InGrass); }

    /// <summary>
    /// Invincible flag at slot 83. InvincibleTime at slot 84 is a separate float component, so
    /// removing the flag leaves any stored time in place.
    /// </summary>
    static readonly InvincibleComponent invincibleComponent = new InvincibleComponent();
    public bool isInvincible
    {
        get { return HasComponent(GameComponentsLookup.Invincible); }
        set { if (value != isInvincible) { if (value) AddComponent(GameComponentsLookup.Invincible, invincibleComponent); else RemoveComponent(GameComponentsLookup.Invincible); } }
    }

    /// <summary>
    /// Slot 84, float time. Replace adds the component when it is absent, so the first Replace and
    /// every later one succeed, while calling AddInvincibleTime twice throws.
    /// </summary>
    public InvincibleTimeComponent invincibleTime { get { return (InvincibleTimeComponent)GetComponent(GameComponentsLookup.InvincibleTime); } }
    public bool hasInvincibleTime { get { return HasComponent(GameComponentsLookup.InvincibleTime); } }
    public void AddInvincibleTime(float newTime) { AddComponent(GameComponentsLookup.InvincibleTime, new InvincibleTimeComponent { time = newTime }); }
    public void ReplaceInvincibleTime(float newTime) { ReplaceComponent(GameComponentsLookup.InvincibleTime, new InvincibleTimeComponent { time = newTime }); }
    public void RemoveInvincibleTime() { RemoveComponent(GameComponentsLookup.InvincibleTime); }

    /// <summary>
    /// Flag at slot 85. The property keeps the double Is in isIsBramblesPropSkill and is separate
    /// from the data component BramblesPropSkill at slot 40.
    /// </summary>
    static readonly IsBramblesPropSkillComponent isBramblesPropSkillComponent = new IsBramblesPropSkillComponent();
    public bool isIsBramblesPropSkill
    {
        get { return HasComponent(GameComponentsLookup.IsBramblesPropSkill); }
        set { if (value != isIsBramblesPropSkill) { if (value) AddComponent(GameComponentsLookup.IsBramblesPropSkill, isBramblesPropSkillComponent); else RemoveComponent(GameComponentsLookup.IsBramblesPropSkill); } }
    }

    /// <summary>
    /// Flag at slot 86, isIsFirstKill. Its presence is the whole state, and an add or remove
    /// happens only when the assigned value differs from the current one.
    /// </summary>
    static readonly IsFirstKillComponent isFirstKillComponent = new IsFirstKillComponent();
    public bool isIsFirstKill
    {
        get { return HasComponent(GameComponentsLookup.IsFirstKill); }
        set { if (value != isIsFirstKill) { if (value) AddComponent(GameComponentsLookup.IsFirstKill, isFirstKillComponent); else RemoveComponent(GameComponentsLookup.IsFirstKill); } }
    }

    /// <summary>
    /// Flag at slot 87. It is separate from GrassPropSkill at slot 70, whose isOn field is an
    /// independent bool.
    /// </summary>
    static readonly IsGrassPropSkillComponent isGrassPropSkillComponent = new IsGrassPropSkillComponent();
    public bool isIsGrassPropSkill
    {
        get { return HasComponent(GameComponentsLookup.IsGrassPropSkill); }
        set { if (value != isIsGrassPropSkill) { if (value) AddComponent(GameComponentsLookup.IsGrassPropSkill, isGrassPropSkillComponent); else RemoveComponent(GameComponentsLookup.IsGrassPropSkill); } }
    }

    /// <summary>
    /// Flag at slot 88, isIsHealthPropSkill. It is separate from HealthPropSkill at slot 73 and
    /// from that component's isOn field.
    /// </summary>
    static readonly IsHealthPropSkillComponent isHealthPropSkillComponent = new IsHealthPropSkillComponent();
    public bool isIsHealthPropSkill
    {
        get { return HasComponent(GameComponentsLookup.IsHealthPropSkill); }
        set { if (value != isIsHealthPropSkill) { if (value) AddComponent(GameComponentsLookup.IsHealthPropSkill, isHealthPropSkillComponent); else RemoveComponent(GameComponentsLookup.IsHealthPropSkill); } }
    }

    /// <summary>
    /// Flag at slot 89. MinePropSkill at slot 97 carries the mine numbers; this flag only marks
    /// presence.
    /// </summary>
    static readonly IsMinePropSkillComponent isMinePropSkillComponent = new IsMinePropSkillComponent();
    public bool isIsMinePropSkill
    {
        get { return HasComponent(GameComponentsLookup.IsMinePropSkill); }
        set { if (value != isIsMinePropSkill) { if (value) AddComponent(GameComponentsLookup.IsMinePropSkill, isMinePropSkillComponent); else RemoveComponent(GameComponentsLookup.IsMinePropSkill); } }
    }

    /// <summary>
    /// Flag at slot 90, isIsMoreAttackPropSkill. MoreAttackPropSkill at slot 99 holds the data and
    /// is set independently.
    /// </summary>
    static readonly IsMoreAttackPropSkillComponent isMoreAttackPropSkillComponent = new IsMoreAttackPropSkillComponent();
    public bool isIsMoreAttackPropSkill
    {
        get { return HasComponent(GameComponentsLookup.IsMoreAttackPropSkill); }
        set { if (value != isIsMoreAttackPropSkill) { if (value) AddComponent(GameComponentsLookup.IsMoreAttackPropSkill, isMoreAttackPropSkillComponent); else RemoveComponent(GameComponentsLookup.IsMoreAttackPropSkill); } }
    }

    /// <summary>
    /// Flag at slot 91, isIsPlayEffect. Like every flag here, it attaches one static component
    /// object shared by all entities.
    /// </summary>
    static readonly IsPlayEffectComponent isPlayEffectComponent = new IsPlayEffectComponent();
    public bool isIsPlayEffect
    {
        get { return HasComponent(GameComponentsLookup.IsPlayEffect); }
        set { if (value != isIsPlayEffect) { if (value) AddComponent(GameComponentsLookup.IsPlayEffect, isPlayEffectComponent); else RemoveComponent(GameComponentsLookup.IsPlayEffect); } }
    }

    /// <summary>
    /// Slot 92. LevelComponent's int field is Level, read as level.Level. Nothing here caps or
    /// floors the value.
    /// </summary>
    public LevelComponent level { get { return (LevelComponent)GetComponent(GameComponentsLookup.Level); } }
    public bool hasLevel { get { return HasComponent(GameComponentsLookup.Level); } }
    public void AddLevel(int newLevel) { AddComponent(GameComponentsLookup.Level, new LevelComponent { Level = newLevel }); }
    public void ReplaceLevel(int newLevel) { ReplaceComponent(GameComponentsLookup.Level, new LevelComponent { Level = newLevel }); }
    public void RemoveLevel() { RemoveComponent(GameComponentsLookup.Level); }

    /// <summary>
    /// Slot 93 pairs a bool fire with a Vector3 position. The vector is a struct, so the component
    /// keeps its own copy, and later changes to the caller's vector do not reach it.
    /// </summary>
    public LockFireComponent lockFire { get { return (LockFireComponent)GetComponent(GameComponentsLookup.LockFire); } }
    public bool hasLockFire { get { return HasComponent(GameComponentsLookup.LockFire); } }
    public void AddLockFire(bool newFire, Vector3 newPosition) { AddComponent(GameComponentsLookup.LockFire, new LockFireComponent { fire = newFire, position = newPosition }); }
    public void ReplaceLockFire(bool newFire, Vector3 newPosition) { ReplaceComponent(GameComponentsLookup.LockFire, new LockFireComponent { fire = newFire, position = newPosition }); }
    public void RemoveLockFire() { RemoveComponent(GameComponentsLookup.LockFire); }

    /// <summary>
    /// MagnetGo flag at slot 94. It is separate from the PropMagnet flag at slot 116, so setting
    /// one does not set the other.
    /// </summary>
    static readonly MagnetGoComponent magnetGoComponent = new MagnetGoComponent();
    public bool isMagnetGo
    {
        get { return HasComponent(GameComponentsLookup.MagnetGo); }
        set { if (value != isMagnetGo) { if (value) AddComponent(GameComponentsLookup.MagnetGo, magnetGoComponent); else RemoveComponent(GameComponentsLookup.MagnetGo); } }
    }

    /// <summary>
    /// Mine flag at slot 95. MineBomb (96), MinePropSkill (97) and MineValue (98) are separate
    /// components that this flag neither adds nor removes.
    /// </summary>
    static readonly MineComponent mineComponent = new MineComponent();
    public bool isMine
    {
        get { return HasComponent(GameComponentsLookup.Mine); }
        set { if (value != isMine) { if (value) AddComponent(GameComponentsLookup.Mine, mineComponent); else RemoveComponent(GameComponentsLookup.Mine); } }
    }

    /// <summary>
    /// Slot 96, bool bomb. The component can be present with bomb false, so read mineBomb.bomb for
    /// the state.
    /// </summary>
    public MineBombComponent mineBomb { get { return (MineBombComponent)GetComponent(GameComponentsLookup.MineBomb); } }
    public bool hasMineBomb { get { return HasComponent(GameComponentsLookup.MineBomb); } }
    public void AddMineBomb(bool newBomb) { AddComponent(GameComponentsLookup.MineBomb, new MineBombComponent { bomb = newBomb }); }
    public void ReplaceMineBomb(bool newBomb) { ReplaceComponent(GameComponentsLookup.MineBomb, new MineBombComponent { bomb = newBomb }); }
    public void RemoveMineBomb() { RemoveComponent(GameComponentsLookup.MineBomb); }

    /// <summary>
    /// Slot 97 holds isOn, an int count, HoldOnTime (capital H here), r and hurt, in that order.
    /// The last three are floats, so any order of them compiles.
    /// </summary>
    public MinePropSkillComponent minePropSkill { get { return (MinePropSkillComponent)GetComponent(GameComponentsLookup.MinePropSkill); } }
    public bool hasMinePropSkill { get { return HasComponent(GameComponentsLookup.MinePropSkill); } }
    public void AddMinePropSkill(bool newIsOn, int newCount, float newHoldOnTime, float newR, float newHurt) { AddComponent(GameComponentsLookup.MinePropSkill, new MinePropSkillComponent { isOn = newIsOn, count = newCount, HoldOnTime = newHoldOnTime, r = newR, hurt = newHurt }); }
    public void ReplaceMinePropSkill(bool newIsOn, int newCount, float newHoldOnTime, float newR, float newHurt) { ReplaceComponent(GameComponentsLookup.MinePropSkill, new MinePropSkillComponent { isOn = newIsOn, count = newCount, HoldOnTime = newHoldOnTime, r = newR, hurt = newHurt }); }
    public void RemoveMinePropSkill() { RemoveComponent(GameComponentsLookup.MinePropSkill); }

    /// <summary>
    /// Slot 98 uses the type MineValue, with hurtValue first and then r. This is the reverse of
    /// MinePropSkill, where r comes before hurt.
    /// </summary>
    public MineValue mineValue { get { return (MineValue)GetComponent(GameComponentsLookup.MineValue); } }
    public bool hasMineValue { get { return HasComponent(GameComponentsLookup.MineValue); } }
    public void AddMineValue(float newHurtValue, float newR) { AddComponent(GameComponentsLookup.MineValue, new MineValue { hurtValue = newHurtValue, r = newR }); }
    public void ReplaceMineValue(float newHurtValue, float newR) { ReplaceComponent(GameComponentsLookup.MineValue, new MineValue { hurtValue = newHurtValue, r = newR }); }
    public void RemoveMineValue() { RemoveComponent(GameComponentsLookup.MineValue); }

    /// <summary>
    /// Slot 99 holds isOn, holdOnTime and AttackSpeed with a capital A. That last field is separate
    /// from AttackSpeed at slot 33.
    /// </summary>
    public MoreAttackPropSkillComponent moreAttackPropSkill { get { return (MoreAttackPropSkillComponent)GetComponent(GameComponentsLookup.MoreAttackPropSkill); } }
    public bool hasMoreAttackPropSkill { get { return HasComponent(GameComponentsLookup.MoreAttackPropSkill); } }
    public void AddMoreAttackPropSkill(bool newIsOn, float newHoldOnTime, float newAttackSpeed) { AddComponent(GameComponentsLookup.MoreAttackPropSkill, new MoreAttackPropSkillComponent { isOn = newIsOn, holdOnTime = newHoldOnTime, AttackSpeed = newAttackSpeed }); }
    public void ReplaceMoreAttackPropSkill(bool newIsOn, float newHoldOnTime, float newAttackSpeed) { ReplaceComponent(GameComponentsLookup.MoreAttackPropSkill, new MoreAttackPropSkillComponent { isOn = newIsOn, holdOnTime = newHoldOnTime, AttackSpeed = newAttackSpeed }); }
    public void RemoveMoreAttackPropSkill() { RemoveComponent(GameComponentsLookup.MoreAttackPropSkill); }

    /// <summary>
    /// Slot 100 holds AttackSpeed and AttackSpeedBuff as two floats. Nothing here combines them;
    /// Replace must be given both.
    /// </summary>
    public MoreAttackSpeedComponent moreAttackSpeed { get { return (MoreAttackSpeedComponent)GetComponent(GameComponentsLookup.MoreAttackSpeed); } }
    public bool hasMoreAttackSpeed { get { return HasComponent(GameComponentsLookup.MoreAttackSpeed); } }
    public void AddMoreAttackSpeed(float newAttackSpeed, float newAttackSpeedBuff) { AddComponent(GameComponentsLookup.MoreAttackSpeed, new MoreAttackSpeedComponent { AttackSpeed = newAttackSpeed, AttackSpeedBuff = newAttackSpeedBuff }); }
    public void ReplaceMoreAttackSpeed(float newAttackSpeed, float newAttackSpeedBuff) { ReplaceComponent(GameComponentsLookup.MoreAttackSpeed, new MoreAttackSpeedComponent { AttackSpeed = newAttackSpeed, AttackSpeedBuff = newAttackSpeedBuff }); }
    public void RemoveMoreAttackSpeed() { RemoveComponent(GameComponentsLookup.MoreAttackSpeed); }

    /// <summary>
    /// Slot 101, a float speed. CurrentSpeed (55) and ExtraSpeed (64) are stored separately, and
    /// none of them is derived from this one here.
    /// </summary>
    public MoveSpeedComponent moveSpeed { get { return (MoveSpeedComponent)GetComponent(GameComponentsLookup.MoveSpeed); } }
    public bool hasMoveSpeed { get { return HasComponent(GameComponentsLookup.MoveSpeed); } }
    public void AddMoveSpeed(float newSpeed) { AddComponent(GameComponentsLookup.MoveSpeed, new MoveSpeedComponent { speed = newSpeed }); }
    public void ReplaceMoveSpeed(float newSpeed) { ReplaceComponent(GameComponentsLookup.MoveSpeed, new MoveSpeedComponent { speed = newSpeed }); }
    public void RemoveMoveSpeed() { RemoveComponent(GameComponentsLookup.MoveSpeed); }

    /// <summary>
    /// Slot 102, string name, read as name.name. Nothing here stops two entities from holding the
    /// same name.
    /// </summary>
    public NameComponent name { get { return (NameComponent)GetComponent(GameComponentsLookup.Name); } }
    public bool hasName { get { return HasComponent(GameComponentsLookup.Name); } }
    public void AddName(string newName) { AddComponent(GameComponentsLookup.Name, new NameComponent { name = newName }); }
    public void ReplaceName(string newName) { ReplaceComponent(GameComponentsLookup.Name, new NameComponent { name = newName }); }
    public void RemoveName() { RemoveComponent(GameComponentsLookup.Name); }

    /// <summary>
    /// NextMap flag at slot 103. It carries no data, and the guarded setter adds or removes the
    /// shared instance only on a real change.
    /// </summary>
    static readonly NextMapComponent nextMapComponent = new NextMapComponent();
    public bool isNextMap
    {
        get { return HasComponent(GameComponentsLookup.NextMap); }
        set { if (value != isNextMap) { if (value) AddComponent(GameComponentsLookup.NextMap, nextMapComponent); else RemoveComponent(GameComponentsLookup.NextMap); } }
    }

    /// <summary>
    /// Slot 104 holds a bool noHealth. Having the component does not mean it is true; read
    /// noHealth.noHealth.
    /// </summary>
    public NoHealthComponent noHealth { get { return (NoHealthComponent)GetComponent(GameComponentsLookup.NoHealth); } }
    public bool hasNoHealth { get { return HasComponent(GameComponentsLookup.NoHealth); } }
    public void AddNoHealth(bool newNoHealth) { AddComponent(GameComponentsLookup.NoHealth, new NoHealthComponent { noHealth = newNoHealth }); }
    public void ReplaceNoHealth(bool newNoHealth) { ReplaceComponent(GameComponentsLookup.NoHealth, new NoHealthComponent { noHealth = newNoHealth }); }
    public void RemoveNoHealth() { RemoveComponent(GameComponentsLookup.NoHealth); }

    /// <summary>
    /// Slot 105, int num. Replace with num.num + 1 reads the old value first, so it throws if
    /// hasNum is false.
    /// </summary>
    public NumComponent num { get { return (NumComponent)GetComponent(GameComponentsLookup.Num); } }
    public bool hasNum { get { return HasComponent(GameComponentsLookup.Num); } }
    public void AddNum(int newNum) { AddComponent(GameComponentsLookup.Num, new NumComponent { num = newNum }); }
    public void ReplaceNum(int newNum) { ReplaceComponent(GameComponentsLookup.Num, new NumComponent { num = newNum }); }
    public void RemoveNum() { RemoveComponent(GameComponentsLookup.Num); }

    /// <summary>
    /// Slot 106, a float named value. Add throws in Entitas if the slot is already filled, so use
    /// ReplaceOutputCount for running totals.
    /// </summary>
    public OutputCountComponent outputCount { get { return (OutputCountComponent)GetComponent(GameComponentsLookup.OutputCount); } }
    public bool hasOutputCount { get { return HasComponent(GameComponentsLookup.OutputCount); } }
    public void AddOutputCount(float newValue) { AddComponent(GameComponentsLookup.OutputCount, new OutputCountComponent { value = newValue }); }
    public void ReplaceOutputCount(float newValue) { ReplaceComponent(GameComponentsLookup.OutputCount, new OutputCountComponent { value = newValue }); }
    public void RemoveOutputCount() { RemoveComponent(GameComponentsLookup.OutputCount); }

    /// <summary>
    /// PoolManager flag at slot 107. It shares one static component like the other flags, so it
    /// carries no per-entity data.
    /// </summary>
    static readonly PoolManagerComponent poolManagerComponent = new PoolManagerComponent();
    public bool isPoolManager
    {
        get { return HasComponent(GameComponentsLookup.PoolManager); }
        set { if (value != isPoolManager) { if (value) AddComponent(GameComponentsLookup.PoolManager, poolManagerComponent); else RemoveComponent(GameComponentsLookup.PoolManager); } }
    }

    /// <summary>
    /// Slot 108, Vector3 position. Example: ReplacePosition(new Vector3(1, 0, 2)) stores its own
    /// copy of (1, 0, 2), and position.position then returns that vector.
    /// </summary>
    public PositionComponent position { get { return (PositionComponent)GetComponent(GameComponentsLookup.Position); } }
    public bool hasPosition { get { return HasComponent(GameComponentsLookup.Position); } }
    public void AddPosition(Vector3 newPosition) { AddComponent(GameComponentsLookup.Position, new PositionComponent { position = newPosition }); }
    public void ReplacePosition(Vector3 newPosition) { ReplaceComponent(GameComponentsLookup.Position, new PositionComponent { position = newPosition }); }
    /// <summary>
    /// Remove throws in Entitas when slot 108 is empty. After it, reading position throws too,
    /// until Add or Replace fills the slot again.
    /// </summary>
    public void RemovePosition() { RemoveComponent(GameComponentsLookup.Position); }

    /// <summary>
    /// Slot 109, string prefabName, stored as given. Replacing it only changes the name held in the
    /// component.
    /// </summary>
    public PrefabComponent prefab { get { return (PrefabComponent)GetComponent(GameComponentsLookup.Prefab); } }
    public bool hasPrefab { get { return HasComponent(GameComponentsLookup.Prefab); } }
    public void AddPrefab(string newPrefabName) { AddComponent(GameComponentsLookup.Prefab, new PrefabComponent { prefabName = newPrefabName }); }
    public void ReplacePrefab(string newPrefabName) { ReplaceComponent(GameComponentsLookup.Prefab, new PrefabComponent { prefabName = newPrefabName }); }
    public void RemovePrefab() { RemoveComponent(GameComponentsLookup.Prefab); }

    /// <summary>
    /// PropBlood flag at slot 110. Its presence alone is the state; there is no value to read.
    /// </summary>
    static readonly PropBloodComponent propBloodComponent = new PropBloodComponent();
    public bool isPropBlood
    {
        get { return HasComponent(GameComponentsLookup.PropBlood); }
        set { if (value != isPropBlood) { if (value) AddComponent(GameComponentsLookup.PropBlood, propBloodComponent); else RemoveComponent(GameComponentsLookup.PropBlood); } }
    }

    /// <summary>
    /// PropCtrl flag at slot 111. The timing values sit in PropCtrlCurrentTime and PropCtrlTime,
    /// which are added separately.
    /// </summary>
    static readonly PropCtrlComponent propCtrlComponent = new PropCtrlComponent();
    public bool isPropCtrl
    {
        get { return HasComponent(GameComponentsLookup.PropCtrl); }
        set { if (value != isPropCtrl) { if (value) AddComponent(GameComponentsLookup.PropCtrl, propCtrlComponent); else RemoveComponent(GameComponentsLookup.PropCtrl); } }
    }

    /// <summary>
    /// Slot 112, int cd. PropCtrlTime at slot 113 also has an int cd, so changing one leaves the
    /// other unchanged.
    /// </summary>
    public PropCtrlCurrentTimeComponent propCtrlCurrentTime { get { return (PropCtrlCurrentTimeComponent)GetComponent(GameComponentsLookup.PropCtrlCurrentTime); } }
    public bool hasPropCtrlCurrentTime { get { return HasComponent(GameComponentsLookup.PropCtrlCurrentTime); } }
    public void AddPropCtrlCurrentTime(int newCd) { AddComponent(GameComponentsLookup.PropCtrlCurrentTime, new PropCtrlCurrentTimeComponent { cd = newCd }); }
    public void ReplacePropCtrlCurrentTime(int newCd) { ReplaceComponent(GameComponentsLookup.PropCtrlCurrentTime, new PropCtrlCurrentTimeComponent { cd = newCd }); }
    public void RemovePropCtrlCurrentTime() { RemoveComponent(GameComponentsLookup.PropCtrlCurrentTime); }

    /// <summary>
    /// Slot 113, int cd. It is read as propCtrlTime.cd, which is a different component from
    /// propCtrlCurrentTime.cd.
    /// </summary>
    public PropCtrlTimeComponent propCtrlTime { get { return (PropCtrlTimeComponent)GetComponent(GameComponentsLookup.PropCtrlTime); } }
    public bool hasPropCtrlTime { get { return HasComponent(GameComponentsLookup.PropCtrlTime); } }
    public void AddPropCtrlTime(int newCd) { AddComponent(GameComponentsLookup.PropCtrlTime, new PropCtrlTimeComponent { cd = newCd }); }
    public void ReplacePropCtrlTime(int newCd) { ReplaceComponent(GameComponentsLookup.PropCtrlTime, new PropCtrlTimeComponent { cd = newCd }); }
    public void RemovePropCtrlTime() { RemoveComponent(GameComponentsLookup.PropCtrlTime); }

    /// <summary>
    /// PropExp flag at slot 114. It is separate from the PropMExp flag at slot 115, and the two can
    /// be set independently.
    /// </summary>
    static readonly PropExpComponent propExpComponent = new PropExpComponent();
    public bool isPropExp
    {
        get { return HasComponent(GameComponentsLookup.PropExp); }
        set { if (value != isPropExp) { if (value) AddComponent(GameComponentsLookup.PropExp, propExpComponent); else RemoveComponent(GameComponentsLookup.PropExp); } }
    }

    /// <summary>
    /// PropMExp flag at slot 115. It is guarded and shared like every other flag here.
    /// </summary>
    static readonly PropMExpComponent propMExpComponent = new PropMExpComponent();
    public bool isPropMExp
    {
        get { return HasComponent(GameComponentsLookup.PropMExp); }
        set { if (value != isPropMExp) { if (value) AddComponent(GameComponentsLookup.PropMExp, propMExpComponent); else RemoveComponent(GameComponentsLookup.PropMExp); } }
    }

    /// <summary>
    /// PropMagnet flag at slot 116. It is separate from MagnetGo at slot 94.
    /// </summary>
    static readonly PropMagnetComponent propMagnetComponent = new PropMagnetComponent();
    public bool isPropMagnet
    {
        get { return HasComponent(GameComponentsLookup.PropMagnet); }
        set { if (value != isPropMagnet) { if (value) AddComponent(GameComponentsLookup.PropMagnet, propMagnetComponent); else RemoveComponent(GameComponentsLookup.PropMagnet); } }
    }

    /// <summary>
    /// Slot 117, a float named value. It is stored as given, including zero or a negative number.
    /// </summary>
    public PropValueComponent propValue { get { return (PropValueComponent)GetComponent(GameComponentsLookup.PropValue); } }
    public bool hasPropValue { get { return HasComponent(GameComponentsLookup.PropValue); } }
    public void AddPropValue(float newValue) { AddComponent(GameComponentsLookup.PropValue, new PropValueComponent { value = newValue }); }
    public void ReplacePropValue(float newValue) { ReplaceComponent(GameComponentsLookup.PropValue, new PropValueComponent { value = newValue }); }
    public void RemovePropValue() { RemoveComponent(GameComponentsLookup.PropValue); }

    /// <summary>
    /// Slot 118, bool isRender. After ReplaceRender(false), hasRender is still true, so check
    /// render.isRender for the state.
    /// </summary>
    public RenderComponent render { get { return (RenderComponent)GetComponent(GameComponentsLookup.Render); } }
    public bool hasRender { get { return HasComponent(GameComponentsLookup.Render); } }
    public void AddRender(bool newIsRender) { AddComponent(GameComponentsLookup.Render, new RenderComponent { isRender = newIsRender }); }
    public void ReplaceRender(bool newIsRender) { ReplaceComponent(GameComponentsLookup.Render, new RenderComponent { isRender = newIsRender }); }
    public void RemoveRender() { RemoveComponent(GameComponentsLookup.Render); }

    /// <summary>
    /// Slot 119 holds an int cdTick and two floats, attackBuff and critBuff. An int literal passed
    /// for a buff converts implicitly, but a float passed for cdTick does not compile without a
    /// cast.
    /// </summary>
    public ReviveComponent revive { get { return (ReviveComponent)GetComponent(GameComponentsLookup.Revive); } }
    public bool hasRevive { get { return HasComponent(GameComponentsLookup.Revive); } }
    public void AddRevive(int newCdTick, float newAttackBuff, float newCritBuff) { AddComponent(GameComponentsLookup.Revive, new ReviveComponent { cdTick = newCdTick, attackBuff = newAttackBuff, critBuff = newCritBuff }); }
    public void ReplaceRevive(int newCdTick, float newAttackBuff, float newCritBuff) { ReplaceComponent(GameComponentsLookup.Revive, new ReviveComponent { cdTick = newCdTick, attackBuff = newAttackBuff, critBuff = newCritBuff }); }
    public void RemoveRevive() { RemoveComponent(GameComponentsLookup.Revive); }

    /// <summary>
    /// ReviveInProp flag at slot 120. It is separate from ReviveStatusInProp at slot 121, which
    /// holds a bool.
    /// </summary>
    static readonly ReviveInPropComponent reviveInPropComponent = new ReviveInPropComponent();
    public bool isReviveInProp
    {
        get { return HasComponent(GameComponentsLookup.ReviveInProp); }
        set { if (value != isReviveInProp) { if (value) AddComponent(GameComponentsLookup.ReviveInProp, reviveInPropComponent); else RemoveComponent(GameComponentsLookup.ReviveInProp); } }
    }

    /// <summary>
    /// Slot 121 wraps a bool value. The component can be present with value false, so both
    /// hasReviveStatusInProp and reviveStatusInProp.value matter.
    /// </summary>
    public ReviveStatusInPropComponent reviveStatusInProp { get { return (ReviveStatusInPropComponent)GetComponent(GameComponentsLookup.ReviveStatusInProp); } }
    public bool hasReviveStatusInProp { get { return HasComponent(GameComponentsLookup.ReviveStatusInProp); } }
    public void AddReviveStatusInProp(bool newValue) { AddComponent(GameComponentsLookup.ReviveStatusInProp, new ReviveStatusInPropComponent { value = newValue }); }
    public void ReplaceReviveStatusInProp(bool newValue) { ReplaceComponent(GameComponentsLookup.ReviveStatusInProp, new ReviveStatusInPropComponent { value = newValue }); }
    public void RemoveReviveStatusInProp() { RemoveComponent(GameComponentsLookup.ReviveStatusInProp); }

    /// <summary>
    /// Slot 0 holds a Quaternion, stored as a value copy. Unity's default Quaternion is all zeros
    /// rather than identity, so passing new Quaternion() does not give an unrotated value.
    /// </summary>
    public RotationComponent rotation { get { return (RotationComponent)GetComponent(GameComponentsLookup.Rotation); } }
    public bool hasRotation { get { return HasComponent(GameComponentsLookup.Rotation); } }
    public void AddRotation(Quaternion newRotation) { AddComponent(GameComponentsLookup.Rotation, new RotationComponent { rotation = newRotation }); }
    public void ReplaceRotation(Quaternion newRotation) { ReplaceComponent(GameComponentsLookup.Rotation, new RotationComponent { rotation = newRotation }); }
    public void RemoveRotation() { RemoveComponent(GameComponentsLookup.Rotation); }

    /// <summary>
    /// Slot 1, a Vector3 scale stored as a value copy. Nothing here checks for zero or negative
    /// axes.
    /// </summary>
    public ScaleComponent scale { get { return (ScaleComponent)GetComponent(GameComponentsLookup.Scale); } }
    public bool hasScale { get { return HasComponent(GameComponentsLookup.Scale); } }
    public void AddScale(Vector3 newScale) { AddComponent(GameComponentsLookup.Scale, new ScaleComponent { scale = newScale }); }
    public void ReplaceScale(Vector3 newScale) { ReplaceComponent(GameComponentsLookup.Scale, new ScaleComponent { scale = newScale }); }
    public void RemoveScale() { RemoveComponent(GameComponentsLookup.Scale); }

    /// <summary>
    /// Slot 2, int score. Example: ReplaceScore(score.score + 10) reads the old value first, so it
    /// throws when hasScore is false, even though Replace alone would just add.
    /// </summary>
    public ScoreComponent score { get { return (ScoreComponent)GetComponent(GameComponentsLookup.Score); } }
    public bool hasScore { get { return HasComponent(GameComponentsLookup.Score); } }
    public void AddScore(int newScore) { AddComponent(GameComponentsLookup.Score, new ScoreComponent { score = newScore }); }
    public void ReplaceScore(int newScore) { ReplaceComponent(GameComponentsLookup.Score, new ScoreComponent { score = newScore }); }
    public void RemoveScore() { RemoveComponent(GameComponentsLookup.Score); }

    /// <summary>
    /// Shell flag at slot 3. It is guarded against repeated assignment and shares one static
    /// ShellComponent.
    /// </summary>
    static readonly ShellComponent shellComponent = new ShellComponent();
    public bool isShell
    {
        get { return HasComponent(GameComponentsLookup.Shell); }
        set { if (value != isShell) { if (value) AddComponent(GameComponentsLookup.Shell, shellComponent); else RemoveComponent(GameComponentsLookup.Shell); } }
    }

    /// <summary>
    /// ShellExplosion flag at slot 4. It is independent of the Shell flag; setting one does not
    /// touch the other.
    /// </summary>
    static readonly ShellExplosionComponent shellExplosionComponent = new ShellExplosionComponent();
    public bool isShellExplosion
    {
        get { return HasComponent(GameComponentsLookup.ShellExplosion); }
        set { if (value != isShellExplosion) { if (value) AddComponent(GameComponentsLookup.ShellExplosion, shellExplosionComponent); else RemoveComponent(GameComponentsLookup.ShellExplosion); } }
    }

    /// <summary>
    /// Slot 5, float dist. It is stored as given, with no check against zero or negative values.
    /// </summary>
    public ShellMaxDistComponent shellMaxDist { get { return (ShellMaxDistComponent)GetComponent(GameComponentsLookup.ShellMaxDist); } }
    public bool hasShellMaxDist { get { return HasComponent(GameComponentsLookup.ShellMaxDist); } }
    public void AddShellMaxDist(float newDist) { AddComponent(GameComponentsLookup.ShellMaxDist, new ShellMaxDistComponent { dist = newDist }); }
    public void ReplaceShellMaxDist(float newDist) { ReplaceComponent(GameComponentsLookup.ShellMaxDist, new ShellMaxDistComponent { dist = newDist }); }
    public void RemoveShellMaxDist() { RemoveComponent(GameComponentsLookup.ShellMaxDist); }

    /// <summary>
    /// Slot 6, float speed. It is separate from MoveSpeed at slot 101, which also has a field named
    /// speed.
    /// </summary>
    public ShellSpeedComponent shellSpeed { get { return (ShellSpeedComponent)GetComponent(GameComponentsLookup.ShellSpeed); } }
    public bool hasShellSpeed { get { return HasComponent(GameComponentsLookup.ShellSpeed); } }
    public void AddShellSpeed(float newSpeed) { AddComponent(GameComponentsLookup.ShellSpeed, new ShellSpeedComponent { speed = newSpeed }); }
    public void ReplaceShellSpeed(float newSpeed) { ReplaceComponent(GameComponentsLookup.ShellSpeed, new ShellSpeedComponent { speed = newSpeed }); }
    public void RemoveShellSpeed() { RemoveComponent(GameComponentsLookup.ShellSpeed); }

    /// <summary>
    /// Slot 7 holds a ShellTypeEnum in shelltype, with a lowercase t. The value is stored with no
    /// check against the enum's defined members.
    /// </summary>
    public ShellTypeComponent shellType { get { return (ShellTypeComponent)GetComponent(GameComponentsLookup.ShellType); } }
    public bool hasShellType { get { return HasComponent(GameComponentsLookup.ShellType); } }
    public void AddShellType(ShellTypeEnum newShelltype) { AddComponent(GameComponentsLookup.ShellType, new ShellTypeComponent { shelltype = newShelltype }); }
    public void ReplaceShellType(ShellTypeEnum newShelltype) { ReplaceComponent(GameComponentsLookup.ShellType, new ShellTypeComponent { shelltype = newShelltype }); }
    public void RemoveShellType() { RemoveComponent(GameComponentsLookup.ShellType); }

    /// <summary>
    /// Slot 8 holds a DaoDanLevel in level. The PaoDan and SanDan level slots also have a field
    /// named level, but each uses its own enum type.
    /// </summary>
    public Shell_DaoDanLevelComponent shell_DaoDanLevel { get { return (Shell_DaoDanLevelComponent)GetComponent(GameComponentsLookup.Shell_DaoDanLevel); } }
    public bool hasShell_DaoDanLevel { get { return HasComponent(GameComponentsLookup.Shell_DaoDanLevel); } }
    public void AddShell_DaoDanLevel(DaoDanLevel newLevel) { AddComponent(GameComponentsLookup.Shell_DaoDanLevel, new Shell_DaoDanLevelComponent { level = newLevel }); }
    public void ReplaceShell_DaoDanLevel(DaoDanLevel newLevel) { ReplaceComponent(GameComponentsLookup.Shell_DaoDanLevel, new Shell_DaoDanLevelComponent { level = newLevel }); }
    public void RemoveShell_DaoDanLevel() { RemoveComponent(GameComponentsLookup.Shell_DaoDanLevel); }

    /// <summary>
    /// Slot 9 holds a PaoDanLevel. Passing a DaoDanLevel or SanDanLevel does not compile without a
    /// cast, because the enum types differ.
    /// </summary>
    public Shell_PaoDanLevelComponent shell_PaoDanLevel { get { return (Shell_PaoDanLevelComponent)GetComponent(GameComponentsLookup.Shell_PaoDanLevel); } }
    public bool hasShell_PaoDanLevel { get { return HasComponent(GameComponentsLookup.Shell_PaoDanLevel); } }
    public void AddShell_PaoDanLevel(PaoDanLevel newLevel) { AddComponent(GameComponentsLookup.Shell_PaoDanLevel, new Shell_PaoDanLevelComponent { level = newLevel }); }
    public void ReplaceShell_PaoDanLevel(PaoDanLevel newLevel) { ReplaceComponent(GameComponentsLookup.Shell_PaoDanLevel, new Shell_PaoDanLevelComponent { level = newLevel }); }
    public void RemoveShell_PaoDanLevel() { RemoveComponent(GameComponentsLookup.Shell_PaoDanLevel); }

    /// <summary>
    /// Slot 10 holds a SanDanLevel in level. It is independent of slots 8 and 9, so an entity can
    /// carry all three level components at once.
    /// </summary>
    public Shell_SanDanLevelComponent shell_SanDanLevel { get { return (Shell_SanDanLevelComponent)GetComponent(GameComponentsLookup.Shell_SanDanLevel); } }
    public bool hasShell_SanDanLevel { get { return HasComponent(GameComponentsLookup.Shell_SanDanLevel); } }
    public void AddShell_SanDanLevel(SanDanLevel newLevel) { AddComponent(GameComponentsLookup.Shell_SanDanLevel, new Shell_SanDanLevelComponent { level = newLevel }); }
    public void ReplaceShell_SanDanLevel(SanDanLevel newLevel) { ReplaceComponent(GameComponentsLookup.Shell_SanDanLevel, new Shell_SanDanLevelComponent { level = newLevel }); }
    public void RemoveShell_SanDanLevel() { RemoveComponent(GameComponentsLookup.Shell_SanDanLevel); }

    /// <summary>
    /// Slot 11, float shootRange. It is separate from AttackRange at slot 32 and HurtRange at slot
    /// 79.
    /// </summary>
    public ShootRangeComponent shootRange { get { return (ShootRangeComponent)GetComponent(GameComponentsLookup.ShootRange); } }
    public bool hasShootRange { get { return HasComponent(GameComponentsLookup.ShootRange); } }
    public void AddShootRange(float newShootRange) { AddComponent(GameComponentsLookup.ShootRange, new ShootRangeComponent { shootRange = newShootRange }); }
    public void ReplaceShootRange(float newShootRange) { ReplaceComponent(GameComponentsLookup.ShootRange, new ShootRangeComponent { shootRange = newShootRange }); }
    public void RemoveShootRange() { RemoveComponent(GameComponentsLookup.ShootRange); }

    /// <summary>
    /// Slot 12 holds a SkillPutDownType in skillPutDowntype, spelled with a lowercase t. Replace
    /// overwrites it with a new component each time.
    /// </summary>
    public SkillPutDownComponent skillPutDown { get { return (SkillPutDownComponent)GetComponent(GameComponentsLookup.SkillPutDown); } }
    public bool hasSkillPutDown { get { return HasComponent(GameComponentsLookup.SkillPutDown); } }
    public void AddSkillPutDown(SkillPutDownType newSkillPutDowntype) { AddComponent(GameComponentsLookup.SkillPutDown, new SkillPutDownComponent { skillPutDowntype = newSkillPutDowntype }); }
    public void ReplaceSkillPutDown(SkillPutDownType newSkillPutDowntype) { ReplaceComponent(GameComponentsLookup.SkillPutDown, new SkillPutDownComponent { skillPutDowntype = newSkillPutDowntype }); }
    public void RemoveSkillPutDown() { RemoveComponent(GameComponentsLookup.SkillPutDown); }

    /// <summary>
    /// Slot 13 holds a SkillTypeEnum in skill. Reading skillType on an entity without it throws in
    /// Entitas.
    /// </summary>
    public SkillTypeComponent skillType { get { return (SkillTypeComponent)GetComponent(GameComponentsLookup.SkillType); } }
    public bool hasSkillType { get { return HasComponent(GameComponentsLookup.SkillType); } }
    public void AddSkillType(SkillTypeEnum newSkill) { AddComponent(GameComponentsLookup.SkillType, new SkillTypeComponent { skill = newSkill }); }
    public void ReplaceSkillType(SkillTypeEnum newSkill) { ReplaceComponent(GameComponentsLookup.SkillType, new SkillTypeComponent { skill = newSkill }); }
    public void RemoveSkillType() { RemoveComponent(GameComponentsLookup.SkillType); }

    /// <summary>
    /// SpeedUpEffect flag at slot 14. Its presence is the whole state; no speed value is stored
    /// with it.
    /// </summary>
    static readonly SpeedUpEffectComponent speedUpEffectComponent = new SpeedUpEffectComponent();
    public bool isSpeedUpEffect
    {
        get { return HasComponent(GameComponentsLookup.SpeedUpEffect); }
        set { if (value != isSpeedUpEffect) { if (value) AddComponent(GameComponentsLookup.SpeedUpEffect, speedUpEffectComponent); else RemoveComponent(GameComponentsLookup.SpeedUpEffect); } }
    }

    /// <summary>
    /// Slot 15 holds a float hurt and then an int count. This is the reverse of MinePropSkill,
    /// where count comes before hurt.
    /// </summary>
    public SpikeweedComponent spikeweed { get { return (SpikeweedComponent)GetComponent(GameComponentsLookup.Spikeweed); } }
    public bool hasSpikeweed { get { return HasComponent(GameComponentsLookup.Spikeweed); } }
    public void AddSpikeweed(float newHurt, int newCount) { AddComponent(GameComponentsLookup.Spikeweed, new SpikeweedComponent { hurt = newHurt, count = newCount }); }
    public void ReplaceSpikeweed(float newHurt, int newCount) { ReplaceComponent(GameComponentsLookup.Spikeweed, new SpikeweedComponent { hurt = newHurt, count = newCount }); }
    public void RemoveSpikeweed() { RemoveComponent(GameComponentsLookup.Spikeweed); }

    /// <summary>
    /// Tank flag at slot 16. Every entity marked as a tank holds the same static TankComponent
    /// object.
    /// </summary>
    static readonly TankComponent tankComponent = new TankComponent();
    public bool isTank
    {
        get { return HasComponent(GameComponentsLookup.Tank); }
        set { if (value != isTank) { if (value) AddComponent(GameComponentsLookup.Tank, tankComponent); else RemoveComponent(GameComponentsLookup.Tank); } }
    }

    /// <summary>
    /// Slot 17, bool value. The component can be present with value false, so read
    /// tankCanFire.value rather than relying on hasTankCanFire.
    /// </summary>
    public TankCanFireComponent tankCanFire { get { return (TankCanFireComponent)GetComponent(GameComponentsLookup.TankCanFire); } }
    public bool hasTankCanFire { get { return HasComponent(GameComponentsLookup.TankCanFire); } }
    public void AddTankCanFire(bool newValue) { AddComponent(GameComponentsLookup.TankCanFire, new TankCanFireComponent { value = newValue }); }
    public void ReplaceTankCanFire(bool newValue) { ReplaceComponent(GameComponentsLookup.TankCanFire, new TankCanFireComponent { value = newValue }); }
    public void RemoveTankCanFire() { RemoveComponent(GameComponentsLookup.TankCanFire); }

    /// <summary>
    /// Slot 18, bool value. As with TankCanFire, presence and the stored bool are two separate
    /// facts.
    /// </summary>
    public TankDontMoveComponent tankDontMove { get { return (TankDontMoveComponent)GetComponent(GameComponentsLookup.TankDontMove); } }
    public bool hasTankDontMove { get { return HasComponent(GameComponentsLookup.TankDontMove); } }
    public void AddTankDontMove(bool newValue) { AddComponent(GameComponentsLookup.TankDontMove, new TankDontMoveComponent { value = newValue }); }
    public void ReplaceTankDontMove(bool newValue) { ReplaceComponent(GameComponentsLookup.TankDontMove, new TankDontMoveComponent { value = newValue }); }
    public void RemoveTankDontMove() { RemoveComponent(GameComponentsLookup.TankDontMove); }

    /// <summary>
    /// TankLock flag at slot 19. TankLockArea (20) and TankLockTimer (21) are separate components
    /// that this flag does not add.
    /// </summary>
    static readonly TankLockComponent tankLockComponent = new TankLockComponent();
    public bool isTankLock
    {
        get { return HasComponent(GameComponentsLookup.TankLock); }
        set { if (value != isTankLock) { if (value) AddComponent(GameComponentsLookup.TankLock, tankLockComponent); else RemoveComponent(GameComponentsLookup.TankLock); } }
    }

    /// <summary>
    /// Slot 20, a float named value. It is replaced as a whole new component on each change.
    /// </summary>
    public TankLockAreaComponent tankLockArea { get { return (TankLockAreaComponent)GetComponent(GameComponentsLookup.TankLockArea); } }
    public bool hasTankLockArea { get { return HasComponent(GameComponentsLookup.TankLockArea); } }
    public void AddTankLockArea(float newValue) { AddComponent(GameComponentsLookup.TankLockArea, new TankLockAreaComponent { value = newValue }); }
    public void ReplaceTankLockArea(float newValue) { ReplaceComponent(GameComponentsLookup.TankLockArea, new TankLockAreaComponent { value = newValue }); }
    public void RemoveTankLockArea() { RemoveComponent(GameComponentsLookup.TankLockArea); }

    /// <summary>
    /// Slot 21, float time. No unit or bound is applied here, so the value is stored exactly as
    /// passed.
    /// </summary>
    public TankLockTimerComponent tankLockTimer { get { return (TankLockTimerComponent)GetComponent(GameComponentsLookup.TankLockTimer); } }
    public bool hasTankLockTimer { get { return HasComponent(GameComponentsLookup.TankLockTimer); } }
    public void AddTankLockTimer(float newTime) { AddComponent(GameComponentsLookup.TankLockTimer, new TankLockTimerComponent { time = newTime }); }
    public void ReplaceTankLockTimer(float newTime) { ReplaceComponent(GameComponentsLookup.TankLockTimer, new TankLockTimerComponent { time = newTime }); }
    public void RemoveTankLockTimer() { RemoveComponent(GameComponentsLookup.TankLockTimer); }

    /// <summary>
    /// TankManualLock flag at slot 22. It is independent of the TankLock flag at slot 19.
    /// </summary>
    static readonly TankManualLockComponent tankManualLockComponent = new TankManualLockComponent();
    public bool isTankManualLock
    {
        get { return HasComponent(GameComponentsLookup.TankManualLock); }
        set { if (value != isTankManualLock) { if (value) AddComponent(GameComponentsLookup.TankManualLock, tankManualLockComponent); else RemoveComponent(GameComponentsLookup.TankManualLock); } }
    }

    /// <summary>
    /// Slot 23 stores tankSkinID as a string, not a number. A null or empty string is kept as
    /// given.
    /// </summary>
    public TankSkinIDComponent tankSkinID { get { return (TankSkinIDComponent)GetComponent(GameComponentsLookup.TankSkinID); } }
    public bool hasTankSkinID { get { return HasComponent(GameComponentsLookup.TankSkinID); } }
    public void AddTankSkinID(string newTankSkinID) { AddComponent(GameComponentsLookup.TankSkinID, new TankSkinIDComponent { tankSkinID = newTankSkinID }); }
    public void ReplaceTankSkinID(string newTankSkinID) { ReplaceComponent(GameComponentsLookup.TankSkinID, new TankSkinIDComponent { tankSkinID = newTankSkinID }); }
    public void RemoveTankSkinID() { RemoveComponent(GameComponentsLookup.TankSkinID); }

    /// <summary>
    /// Slot 24, bool through. The component can be present with through false, so read
    /// through.through for the state.
    /// </summary>
    public ThroughComponent through { get { return (ThroughComponent)GetComponent(GameComponentsLookup.Through); } }
    public bool hasThrough { get { return HasComponent(GameComponentsLookup.Through); } }
    public void AddThrough(bool newThrough) { AddComponent(GameComponentsLookup.Through, new ThroughComponent { through = newThrough }); }
    public void ReplaceThrough(bool newThrough) { ReplaceComponent(GameComponentsLookup.Through, new ThroughComponent { through = newThrough }); }
    public void RemoveThrough() { RemoveComponent(GameComponentsLookup.Through); }

    /// <summary>
    /// Slot 25 stores the caller's List reference itself, not a copy. Items the caller later adds
    /// to or removes from that list show up through updateHealth.updateHealthList, and a null list
    /// is stored as null.
    /// </summary>
    public UpdateHealthComponent updateHealth { get { return (UpdateHealthComponent)GetComponent(GameComponentsLookup.UpdateHealth); } }
    public bool hasUpdateHealth { get { return HasComponent(GameComponentsLookup.UpdateHealth); } }
    public void AddUpdateHealth(List<UpdateHealthObject> newUpdateHealthList) { AddComponent(GameComponentsLookup.UpdateHealth, new UpdateHealthComponent { updateHealthList = newUpdateHealthList }); }
    public void ReplaceUpdateHealth(List<UpdateHealthObject> newUpdateHealthList) { ReplaceComponent(GameComponentsLookup.UpdateHealth, new UpdateHealthComponent { updateHealthList = newUpdateHealthList }); }
    /// <summary>
    /// Removing slot 25 drops only the component's reference to the list. The list itself is
    /// unchanged for anyone else who still holds it.
    /// </summary>
    public void RemoveUpdateHealth() { RemoveComponent(GameComponentsLookup.UpdateHealth); }
}
