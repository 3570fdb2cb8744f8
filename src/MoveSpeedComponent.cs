using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Movement speed of a tank.
/// </summary>
[Game]
public class MoveSpeedComponent : IComponent
{
    public float speed;
}
