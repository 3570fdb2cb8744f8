/*
 * Flag-only game component; only its presence carries meaning.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Game]
public class ShellExplosionComponent : IComponent
{
   
}
