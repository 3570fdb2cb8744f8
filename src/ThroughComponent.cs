using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Shells pass through tanks.
/// </summary>
[Game]
public class ThroughComponent : IComponent
{
    public bool through;
}
