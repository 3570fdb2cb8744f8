using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// World position.
/// </summary>
[Game]
public class PositionComponent : IComponent
{
    public Vector3 position;
}
