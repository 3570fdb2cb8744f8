using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 增加攻击速度
/// </summary>
[Game]
public class MoreAttackSpeedComponent : IComponent
{
    /// <summary>
    /// 攻击速度  （如 :1倍速 2倍速）
    /// </summary>
    public float AttackSpeed;

    /// <summary>
    /// 加成速度 （如：加成 0.5 倍速）
    /// </summary>
    public float AttackSpeedBuff;
    
}
