using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
///  产生服务端预设体组件
/// </summary>
[Game]
public class IsMoreAttackPropSkillComponent : IComponent
{

}
