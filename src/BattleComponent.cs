using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A gas (nitro) battle item, destroyed when the match resets.
/// </summary>
[Game]
public class BattleComponent : IComponent
{
}
