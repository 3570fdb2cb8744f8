using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The character entity linked to a tank.
/// </summary>
[Game]
public class CharacterMoveComponent : IComponent
{
    public GameEntity value;
}
