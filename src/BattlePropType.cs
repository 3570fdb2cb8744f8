/// <summary>Battle prop a tank carries.</summary>
public enum BattlePropType
{
    none
}
