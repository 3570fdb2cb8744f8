/*
 * Speed a tank moves at now; movement systems set it, zero on release.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class CurrentSpeedComponent : IComponent {

    public float currentSpeed;
}
