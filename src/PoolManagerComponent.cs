using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The view was spawned from the pool "p" and goes back there when destroyed.
/// </summary>
[Game]
public class PoolManagerComponent : IComponent
{
}
