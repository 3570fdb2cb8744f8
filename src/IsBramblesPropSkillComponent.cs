using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 产生服务端荆棘预设体实体组件
/// </summary>
[Game]
public class IsBramblesPropSkillComponent : IComponent
{

}
