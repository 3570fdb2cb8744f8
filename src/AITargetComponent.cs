using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Transform the AI tank steers to.
/// </summary>
[Game]
public class AITargetComponent : IComponent
{
    public Transform targetT;
}
