/*
 * Flag set on an elastic shell when it touches the scene layer.
 */
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

[Game]
public class HitElasticComponent : IComponent
{
   
}
