/// <summary>Cause of a health change.</summary>
public enum UpdateHealthType
{
    attackByOther,
    attackByOtherEnd,
    attackByBrambles,
    mine,
    upLeveltoFull
}
