using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Kill streak count and the time of the last kill.
/// </summary>
[Game]
public class DoubleKillComponent : IComponent
{
    public int count;
    public System.DateTime time;
}
