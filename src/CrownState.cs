using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// A value of 1 means a purchased crown and 0 means not purchased.
/// </summary>
[Game]
public class CrownState : IComponent
{
    /// <summary>
    /// 是否是购买的皇冠
    /// 1：是 0：不是
    /// </summary>
    public int value;
}
