/*
 * A tank's present health; HealthSystem treats zero or below as death.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Game]
public class CurrentHealthComponent : IComponent
{
    public float currentHealth;
}
