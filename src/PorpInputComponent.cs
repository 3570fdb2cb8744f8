/*
 * Declares a unique input flag component for blood; the other class is not a component.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public class PorpInputComponent
{

}

[Input,Unique]
public class BloodInputComponent:IComponent
{

}
