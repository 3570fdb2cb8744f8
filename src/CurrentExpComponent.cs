using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Exp gathered towards the next level.
/// </summary>
[Game]
public class CurrentExpComponent : IComponent
{
    public int value;
}
