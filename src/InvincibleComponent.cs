using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank that takes no damage.
/// </summary>
[Game]
public class InvincibleComponent : IComponent
{
}
