using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Match score.
/// </summary>
[Game]
public class ScoreComponent : IComponent
{
    public int score;
}
