using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// The camera entity.
/// </summary>
[Game]
public class CameraComponent : IComponent
{
}
