using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Scale of a tank's view.
/// </summary>
[Game]
public class ScaleComponent : IComponent
{
    public Vector3 scale;
}
