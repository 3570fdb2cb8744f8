using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 范围型道具  单次使用、生成随机个数的小地雷
/// 1.开启技能（点击图标得道具，点击地图上某一位置投放）
/// 2.生成随机成X个小地雷预设体
/// 3.计时器计时、技能结束
/// </summary>
/// <summary>
/// 产生客户端预设体组件(在服务器上创建一个实体即可 在客户端预设体组件上记录服务器生成的个数 遍历给每个实体生成客户端预设体)
/// </summary>
[Game]
public class MinePropSkillComponent : IComponent
{
    public bool isOn; //开关
    /// <summary>
    /// Number of mines this one entity stands for.
    /// </summary>
    public int count;  //小地雷个数
    public float HoldOnTime;  //小地雷持续时间
    /// <summary>
    /// Blast radius and damage are carried to each mine.
    /// </summary>
    public float r;  //炸弹影响半径
    public float hurt;  //炸弹伤害

}
