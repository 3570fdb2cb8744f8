using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Tank id; shells, hits and characters carry their tank's id.
/// </summary>
[Game]
public class IDComponent : IComponent
{
    public int ID;
}
