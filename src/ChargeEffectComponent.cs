using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank showing the charge skill effect.
/// </summary>
[Game]
public class ChargeEffectComponent : IComponent
{
}
