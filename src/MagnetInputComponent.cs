using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Input that spawns magnet props (with PutDownOn).
/// </summary>
[Input,Unique]
public class MagnetInputComponent : IComponent
{
}
