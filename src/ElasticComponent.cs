using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Shells bounce off the scene.
/// </summary>
[Game]
public class ElasticComponent : IComponent
{
    public bool elastic;
}
