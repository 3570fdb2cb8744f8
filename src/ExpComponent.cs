using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Exp needed for the next level.
/// </summary>
[Game]
public class ExpComponent : IComponent
{
    public int Exp;
}
