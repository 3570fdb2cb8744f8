using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Maximum health of a tank.
/// </summary>
[Game]
public class HealthComponent : IComponent
{
    public float Health;
}
