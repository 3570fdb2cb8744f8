using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Revive buff: frames left, and its attack and crit bonus.
/// </summary>
[Game]
public class ReviveComponent : IComponent
{
    public int cdTick;
    public float attackBuff;
    public float critBuff;
}
