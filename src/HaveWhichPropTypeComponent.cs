using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 是否拥有道具类型实体组件
/// </summary>
[Game]
public class HaveWhichPropTypeComponent : IComponent
{
    public PropsModleType propsType;    //道具类型
    /// <summary>
    /// true marks an active-use prop, false a support prop.
    /// </summary>
    public bool type;   //道具使用的类型 true: 主动 false: 辅助
    public BattlePropType battlePropType;   //道具类型
}
