using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Distance from the tank at which air drops land.
/// </summary>
[Game]
public class BattleAirDropDistanceComponent : IComponent
{
    public float distance;
}
