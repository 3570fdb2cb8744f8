/*
 * Declares the input-context components for keyboard, fire, joystick and manual-lock state. Unique
 * ones are single flag entities created by setting the context's flag; the rest carry data such as
 * press state, cooldown ticks, joystick direction and lock targets.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input,Unique]
public class FireButtonComponent :IComponent
{
    
}

public class InputComponent
{

}

[Input,Unique]
public class InputW:IComponent
{

}

[Input,Unique]
public class InputS : IComponent
{

}

[Input,Unique]
public class InputA : IComponent
{

}

[Input,Unique]
public class InputD: IComponent
{

}

[Input]
public class InputFire: IComponent
{

}

[Input]
public class PutDownOn:IComponent
{
    public bool isTrue;
}

[Input]
public class CoolDown: IComponent
{
    /// <summary>
    /// Frames left before firing can trigger again; InputSystem lowers it by one per frame.
    /// </summary>
    public int tick;
}

[Input]
public class Level: IComponent
{
    public int level;
}

[Input,Unique]
public class JoystickInputMoveComponent :IComponent
{

}

[Input]
public class JoyStickDirection:IComponent
{
    public Vector2 direction;
}

[Input,Unique]
public class ManualLockComponent:IComponent
{

}

[Input]
public class IsLockComponent:IComponent
{
    public GameEntity entity;
}

[Input]
public class IsLockNullComponent:IComponent
{
    public Vector3 targetPos;
}
