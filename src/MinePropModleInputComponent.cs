using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Input that spawns mine prop modules (with PutDownOn).
/// </summary>
[Input,Unique]
public class MinePropModleInputComponent : IComponent
{
}
