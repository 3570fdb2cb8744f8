/*
 * CreatHitComponent holds the collider a shell touched; HitColliderComponent pairs two entities
 * with a damage value.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Game]
public class CreatHitComponent : IComponent
{
    public GameObject other;
}
[Game]
public class HitColliderComponent : IComponent
{
    public GameEntity myentity;
    public GameEntity otherentity;
    public float hurtValue;
}
