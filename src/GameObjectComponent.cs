using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The view object linked to an entity.
/// </summary>
[Game]
public class GameObjectComponent : IComponent
{
    public GameObject gameObject;
}
