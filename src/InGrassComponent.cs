using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Grass patch a tank hides in (0: none); on a grass patch, its id.
/// </summary>
[Game]
public class InGrassComponent : IComponent
{
    public int id;
}
