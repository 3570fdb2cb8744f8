using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Damage fall-off of a tank's shells over distance.
/// </summary>
[Game]
public class AttenuationCoefficientComponent : IComponent
{
    public float attenuationCoefficient;
}
