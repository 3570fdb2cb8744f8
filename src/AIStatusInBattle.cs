/// <summary>Status of an AI tank in battle.</summary>
public enum AIStatusInBattle
{
    none
}
