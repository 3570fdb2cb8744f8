using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// State of a tank's fire input.
/// </summary>
[Game]
public class FirePutDownComponent : IComponent
{
    public FirePutDownEnum putdown;
}
