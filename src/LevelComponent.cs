using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Level of a tank (the Input context has its own Level).
/// </summary>
[Game]
public class LevelComponent : IComponent
{
    public int Level;
}
