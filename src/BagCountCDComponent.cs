using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Reload time of a tank's magazine.
/// </summary>
[Game]
public class BagCountCDComponent : IComponent
{
    public float time;
}
