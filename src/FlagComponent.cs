using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Country flag shown for a tank.
/// </summary>
[Game]
public class FlagComponent : IComponent
{
    public string country;
}
