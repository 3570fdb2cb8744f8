using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 回血道具  单次使用
/// 1.开启技能（点击图标得道具，点击地图上某一位置投放回血球）
/// 2.生成随机成1个回血预设体
/// 3.tank进入回血球的碰撞器进行选择回血
/// </summary>
/// <summary>
/// 产生客户端预设体组件
/// </summary>
[Game]
public class HealthPropSkillComponent : IComponent
{
    public bool isOn; //开关
    /// <summary>
    /// Amount restored when a tank collects the health prop.
    /// </summary>
    public float addHealth;  //回血量

}
