using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// World rotation.
/// </summary>
[Game]
public class RotationComponent : IComponent
{
    public Quaternion rotation;
}
