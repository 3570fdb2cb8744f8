using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Display name of a tank.
/// </summary>
[Game]
public class NameComponent : IComponent
{
    public string name;
}
