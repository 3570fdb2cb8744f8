using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// True once the tank has died. It is cleared nowhere in this system.
/// </summary>
[Game]
public class NoHealthComponent : IComponent
{
    public bool noHealth;
}
