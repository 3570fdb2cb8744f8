using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 道具面板上的道具图片 实体组件
/// </summary>
[Game]
public class PropCtrlCurrentTimeComponent : IComponent
{

	/// <summary>
	/// cd时间
	/// </summary>
	public int cd;
}
