using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 增加攻击半径道具  限时投放
/// 1.开启技能（点击图标得道具，点击地图上某一位置投放）
/// 2.生成随机成1个预设体
/// 3.tank碰撞器碰到预设体攻击半径增加
/// 3.计时器计时、技能结束
/// </summary>
/// <summary>
/// 产生客户端预设体组件
/// </summary>
[Game]
public class MoreAttackPropSkillComponent : IComponent
{
    public bool isOn; //开关
    public float holdOnTime;  //更多攻击球持续时间
    /// <summary>
    /// Attack-speed bonus granted while the prop holds.
    /// </summary>
    public float AttackSpeed;  //攻击速度

}
