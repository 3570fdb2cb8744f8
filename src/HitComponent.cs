/*
 * Flag that marks the entity CreatHitEntitySystem creates for each hit.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class HitComponent : IComponent
{
   
}
