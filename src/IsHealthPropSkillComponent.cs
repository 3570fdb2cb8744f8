using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 产生服务端回血预设体实体组件
/// </summary>
[Game]
public class IsHealthPropSkillComponent : IComponent
{

}
