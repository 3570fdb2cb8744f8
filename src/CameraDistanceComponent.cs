using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Camera distance and its pending change.
/// </summary>
[Game]
public class CameraDistanceComponent : IComponent
{
    public float distance;
    public float changeValue;
}
