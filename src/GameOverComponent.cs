using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The entity that ends the match.
/// </summary>
[Game]
public class GameOverComponent : IComponent
{
}
