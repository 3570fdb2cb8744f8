using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Current status of an AI tank in battle.
/// </summary>
[Game]
public class AIStatusInBattleComponent : IComponent
{
    public AIStatusInBattle status;
}
