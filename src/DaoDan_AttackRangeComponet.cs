using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Outer missile damage radius.
/// </summary>
[Game]
public class DaoDan_AttackRangeComponet : IComponent
{
    public float value;
}
