using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Map number.
/// </summary>
[Game]
public class NumComponent : IComponent
{
    public int num;
}
