using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank standing in spikeweed: damage and count.
/// </summary>
[Game]
public class SpikeweedComponent : IComponent
{
    public float hurt;
    public int count;
}
