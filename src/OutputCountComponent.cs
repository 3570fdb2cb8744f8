using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The next hit deals damage divided by (n+1), where n is this count.
/// </summary>
[Game]
public class OutputCountComponent : IComponent
{
    //输出递减的计数
    //当被1次子弹打中后  如果递减次数为n，则造成下一次输出的伤害为：  伤害/（n+1）；
    public float value;
}
