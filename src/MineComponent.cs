using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 范围型道具  单次使用、生成随机个数的小地雷
/// 1.开启技能（点击图标得道具，点击地图上某一位置投放）
/// 2.生成随机成X个小地雷预设体
/// 3.计时器计时、技能结束
/// </summary>
/// <summary>
/// 客户端预设体个数（变量可以根据服务器生成个数进行改变）
/// </summary>
[Game]
public class MineComponent : IComponent
{ }
