using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Id of the tank a fire or skill input belongs to.
/// </summary>
[Input]
public class InputIDComponent : IComponent
{
    public int id;
}
