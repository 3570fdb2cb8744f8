using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 小地雷爆炸标识
/// </summary>
[Game]
public class MineBombComponent : IComponent
{
    /// <summary>
    /// Set once the mine should explode.
    /// </summary>
    public bool bomb;   //是否爆炸
}
