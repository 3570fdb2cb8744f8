using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Damage falloff fraction from the distance the shell travelled.
/// </summary>
[Game]
public class DamDownComponent : IComponent
{
    //伤害衰减的百分比
    //（当前距离-其受的伤害）/当前距离
    //（1.5*max）-（1.5*id）/（1.5*max）
    //a：当前距离   b：子弹距离  伤害系数：K
    //Mathf.Abs(a-b)/a*k  0.25  0.5  0.75
    public float value;
}
