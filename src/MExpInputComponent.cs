using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Input that spawns enemy exp props (with PutDownOn).
/// </summary>
[Input,Unique]
public class MExpInputComponent : IComponent
{
}
