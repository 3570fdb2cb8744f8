using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A shell whose explosion plays its effect.
/// </summary>
[Game]
public class IsPlayEffectComponent : IComponent
{
}
