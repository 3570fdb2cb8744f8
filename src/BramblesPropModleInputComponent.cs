using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Input that spawns brambles prop modules (with PutDownOn).
/// </summary>
[Input,Unique]
public class BramblesPropModleInputComponent : IComponent
{
}
