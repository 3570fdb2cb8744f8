using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Pending change of the camera position.
/// </summary>
[Game]
public class CameraPositionChangeValueComponent : IComponent
{
    public float value;
}
