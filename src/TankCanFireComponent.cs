using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A tank may fire.
/// </summary>
[Game]
public class TankCanFireComponent : IComponent
{
    public bool value;
}
