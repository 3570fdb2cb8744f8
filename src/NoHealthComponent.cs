using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// True once the tank has died; a revive or an AI rebuild clears it.
/// </summary>
[Game]
public class NoHealthComponent : IComponent
{
    public bool noHealth;
}
