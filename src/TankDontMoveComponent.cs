using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank is held in place.
/// </summary>
[Game]
public class TankDontMoveComponent : IComponent
{
    public bool value;
}
