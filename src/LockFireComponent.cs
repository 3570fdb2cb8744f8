using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Fire at a locked position.
/// </summary>
[Game]
public class LockFireComponent : IComponent
{
    public bool fire;
    public Vector3 position;
}
