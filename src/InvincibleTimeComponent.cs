using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Frames of invincibility left.
/// </summary>
[Game]
public class InvincibleTimeComponent : IComponent
{
    public float time;
}
