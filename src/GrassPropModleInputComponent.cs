using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Input that spawns grass prop modules (with PutDownOn).
/// </summary>
[Input,Unique]
public class GrassPropModleInputComponent : IComponent
{
}
