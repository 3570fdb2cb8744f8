using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 草坪增速  限时投放
/// 1.开启技能（点击图标得道具，点击地图上某一位置投放）
/// 2.生成随机成1个草坪预设体
/// 3.tank在草坪内移动速度迅速增加
/// 3.计时器计时、技能结束
/// </summary>
/// <summary>
/// 产生客户端预设体组件
/// </summary>
[Game]
public class GrassPropSkillComponent : IComponent
{
    /// <summary>
    /// Only the on/off flag and duration; the speed effect itself lives elsewhere.
    /// </summary>
    public bool isOn; //开关
    public float holdOnTime;  //草坪持续时间
}
