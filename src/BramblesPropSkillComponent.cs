using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// 荆棘陷阱   持续陷阱
/// 1.开启技能（点击图标得道具，点击地图上某一位置投放陷阱）
/// 2.生成随机成（1或者2）个荆棘预设体
/// 3.附着在坦克身上的效果
/// 3.计时器计时、技能结束
/// </summary>
/// <summary>
/// 产生客户端附着在坦克上的荆棘实体组件
/// </summary>
[Game]
public class BramblesPropSkillComponent : IComponent
{
    public bool isOn; //开关
    public float holdOnTime;  //荆棘持续时间
    public float X;  //荆棘回血系数
    public float Z;  //荆棘反血系数
}
