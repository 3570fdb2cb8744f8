using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Range of a tank's shells.
/// </summary>
[Game]
public class ShootRangeComponent : IComponent
{
    public float shootRange;
}
