/*
 * Hit damage set by CreatHitEntitySystem after attenuation and crit.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Game]
public class HurtValue : IComponent
{
    public float hurtValue;
}
