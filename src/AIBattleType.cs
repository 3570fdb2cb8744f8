/// <summary>Battle behaviour of an AI tank.</summary>
public enum AIBattleType
{
    none
}
