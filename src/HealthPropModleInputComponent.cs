using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Input that spawns health prop modules (with PutDownOn).
/// </summary>
[Input,Unique]
public class HealthPropModleInputComponent : IComponent
{
}
