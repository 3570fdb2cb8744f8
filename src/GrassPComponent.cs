using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 草坪实体组件 （服务器）
/// </summary>
[Game]
public class GrassPComponent : IComponent
{ }
