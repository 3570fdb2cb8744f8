using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Input that spawns more-attack prop modules (with PutDownOn).
/// </summary>
[Input,Unique]
public class MoreAttackPropModleInputComponent : IComponent
{
}
