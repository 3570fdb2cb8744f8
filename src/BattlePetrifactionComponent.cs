using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank turned to stone.
/// </summary>
[Game]
public class BattlePetrifactionComponent : IComponent
{
}
