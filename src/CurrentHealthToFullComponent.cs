/*
 * Set true when an upLeveltoFull health update is applied.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Game]
public class CurrentHealthToFullComponent : IComponent
{
    public bool value;
}
