using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 产生服务端小地雷预设体实体组件
/// </summary>
[Game]
public class IsMinePropSkillComponent : IComponent
{

}
