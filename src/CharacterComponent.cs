using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The character (AIPath/CharacterController body) that a tank follows.
/// </summary>
[Game]
public class CharacterComponent : IComponent
{
}
