using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Flight speed of a tank's shells.
/// </summary>
[Game]
public class ShellSpeedComponent : IComponent
{
    public float speed;
}
