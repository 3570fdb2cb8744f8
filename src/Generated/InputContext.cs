// What the Entitas code generator would produce for this project (written by hand).
public sealed partial class InputContext : Entitas.Context<InputEntity>
{
    /// <summary>
    /// Every InputEntity gets TotalComponents (28) component slots, and the lambda is the factory
    /// the context uses to make new InputEntity objects for CreateEntity.
    /// </summary>
    public InputContext() : base(InputComponentsLookup.TotalComponents, () => new InputEntity()) { }

    /// <summary>
    /// Gets the group of entities that carry the BloodInput flag and returns its single member, or
    /// null when no entity carries it; the matcher comes from InputMatcher's cache.
    /// </summary>
    public InputEntity bloodInputEntity { get { return GetGroup(InputMatcher.BloodInput).GetSingleEntity(); } }
    /// <summary>
    /// Treats BloodInput as a once-per-context flag that is true exactly when some entity holds it.
    /// </summary>
    public bool isBloodInput
    {
        get { return bloodInputEntity != null; }
        set
        {
            // Read once so that the check and the Destroy below act on the same entity.
            var entity = bloodInputEntity;
            // Acts only when the requested state differs from the current one. Setting true with
            // no holder creates a fresh entity and flags it through InputEntity.isBloodInput.
            // Setting false destroys the whole holder, so any other components on that entity are
            // lost too. A second true creates nothing, which keeps the group at one entity.
            if (value != (entity != null)) { if (value) CreateEntity().isBloodInput = true; else entity.Destroy(); }
        }
    }

    /// <summary>
    /// Uses the same single-holder pattern as BloodInput, here for BramblesPropModleInput.
    /// </summary>
    public InputEntity bramblesPropModleInputEntity { get { return GetGroup(InputMatcher.BramblesPropModleInput).GetSingleEntity(); } }
    public bool isBramblesPropModleInput
    {
        get { return bramblesPropModleInputEntity != null; }
        set
        {
            var entity = bramblesPropModleInputEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isBramblesPropModleInput = true; else entity.Destroy(); }
        }
    }

    /// <summary>
    /// FireButton follows the same pattern; InputFire, InputSkill and the other skill flags get no
    /// accessor here, so nothing in these members limits them to one entity.
    /// </summary>
    public InputEntity fireButtonEntity { get { return GetGroup(InputMatcher.FireButton).GetSingleEntity(); } }
    public bool isFireButton
    {
        get { return fireButtonEntity != null; }
        set
        {
            var entity = fireButtonEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isFireButton = true; else entity.Destroy(); }
        }
    }

    public InputEntity grassPropModleInputEntity { get { return GetGroup(InputMatcher.GrassPropModleInput).GetSingleEntity(); } }
    public bool isGrassPropModleInput
    {
        get { return grassPropModleInputEntity != null; }
        set
        {
            var entity = grassPropModleInputEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isGrassPropModleInput = true; else entity.Destroy(); }
        }
    }

    public InputEntity healthPropModleInputEntity { get { return GetGroup(InputMatcher.HealthPropModleInput).GetSingleEntity(); } }
    public bool isHealthPropModleInput
    {
        get { return healthPropModleInputEntity != null; }
        set
        {
            var entity = healthPropModleInputEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isHealthPropModleInput = true; else entity.Destroy(); }
        }
    }

    /// <summary>
    /// InputA, InputD, InputS and InputW each live on their own holder entity, so holding W and A
    /// at once means two entities, each destroyed separately when its flag is set false.
    /// </summary>
    public InputEntity inputAEntity { get { return GetGroup(InputMatcher.InputA).GetSingleEntity(); } }
    public bool isInputA
    {
        get { return inputAEntity != null; }
        set
        {
            var entity = inputAEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isInputA = true; else entity.Destroy(); }
        }
    }

    public InputEntity inputDEntity { get { return GetGroup(InputMatcher.InputD).GetSingleEntity(); } }
    public bool isInputD
    {
        get { return inputDEntity != null; }
        set
        {
            var entity = inputDEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isInputD = true; else entity.Destroy(); }
        }
    }

    public InputEntity inputSEntity { get { return GetGroup(InputMatcher.InputS).GetSingleEntity(); } }
    public bool isInputS
    {
        get { return inputSEntity != null; }
        set
        {
            var entity = inputSEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isInputS = true; else entity.Destroy(); }
        }
    }

    public InputEntity inputWEntity { get { return GetGroup(InputMatcher.InputW).GetSingleEntity(); } }
    public bool isInputW
    {
        get { return inputWEntity != null; }
        set
        {
            var entity = inputWEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isInputW = true; else entity.Destroy(); }
        }
    }

    /// <summary>
    /// As with the key flags, turning JoystickInputMove on while it is already on leaves the
    /// existing entity untouched.
    /// </summary>
    public InputEntity joystickInputMoveEntity { get { return GetGroup(InputMatcher.JoystickInputMove).GetSingleEntity(); } }
    public bool isJoystickInputMove
    {
        get { return joystickInputMoveEntity != null; }
        set
        {
            var entity = joystickInputMoveEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isJoystickInputMove = true; else entity.Destroy(); }
        }
    }

    /// <summary>
    /// MExpInput and MagnetInput have similar names but are separate flags with separate holder
    /// entities.
    /// </summary>
    public InputEntity mExpInputEntity { get { return GetGroup(InputMatcher.MExpInput).GetSingleEntity(); } }
    public bool isMExpInput
    {
        get { return mExpInputEntity != null; }
        set
        {
            var entity = mExpInputEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isMExpInput = true; else entity.Destroy(); }
        }
    }

    public InputEntity magnetInputEntity { get { return GetGroup(InputMatcher.MagnetInput).GetSingleEntity(); } }
    public bool isMagnetInput
    {
        get { return magnetInputEntity != null; }
        set
        {
            var entity = magnetInputEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isMagnetInput = true; else entity.Destroy(); }
        }
    }

    /// <summary>
    /// ManualLock uses the same pattern; the IsLock and IsLockNull data components have no context
    /// accessors and sit on whatever entities callers add them to.
    /// </summary>
    public InputEntity manualLockEntity { get { return GetGroup(InputMatcher.ManualLock).GetSingleEntity(); } }
    public bool isManualLock
    {
        get { return manualLockEntity != null; }
        set
        {
            var entity = manualLockEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isManualLock = true; else entity.Destroy(); }
        }
    }

    public InputEntity minePropModleInputEntity { get { return GetGroup(InputMatcher.MinePropModleInput).GetSingleEntity(); } }
    public bool isMinePropModleInput
    {
        get { return minePropModleInputEntity != null; }
        set
        {
            var entity = minePropModleInputEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isMinePropModleInput = true; else entity.Destroy(); }
        }
    }

    /// <summary>
    /// MoreAttackPropModleInput has the same shape as the others; its setter relies on
    /// InputEntity.isMoreAttackPropModleInput to add the shared flag component.
    /// </summary>
    public InputEntity moreAttackPropModleInputEntity { get { return GetGroup(InputMatcher.MoreAttackPropModleInput).GetSingleEntity(); } }
    public bool isMoreAttackPropModleInput
    {
        get { return moreAttackPropModleInputEntity != null; }
        set
        {
            var entity = moreAttackPropModleInputEntity;
            if (value != (entity != null)) { if (value) CreateEntity().isMoreAttackPropModleInput = true; else entity.Destroy(); }
        }
    }
}
