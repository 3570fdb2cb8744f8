/*
 * Game-context component that carries a single float, hurtRange.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Game]
public class HurtRange : IComponent
{
    public float hurtRange;
}
