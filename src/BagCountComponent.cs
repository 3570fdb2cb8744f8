using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Shells a tank's magazine holds.
/// </summary>
[Game]
public class BagCountComponent : IComponent
{
    public int count;
}
