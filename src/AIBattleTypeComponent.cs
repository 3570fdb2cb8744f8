using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Battle behaviour of an AI tank.
/// </summary>
[Game]
public class AIBattleTypeComponent : IComponent
{
    public AIBattleType type;
}
