using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Distance a shell flies at most.
/// </summary>
[Game]
public class ShellMaxDistComponent : IComponent
{
    public float dist;
}
