using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank showing the speed-up effect.
/// </summary>
[Game]
public class SpeedUpEffectComponent : IComponent
{
}
