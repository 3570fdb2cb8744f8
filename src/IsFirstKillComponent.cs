using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The player has not killed yet this match.
/// </summary>
[Game]
public class IsFirstKillComponent : IComponent
{
}
