using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Shells left in a tank's magazine.
/// </summary>
[Game]
public class CurrentBagCountComponent : IComponent
{
    public int count;
}
