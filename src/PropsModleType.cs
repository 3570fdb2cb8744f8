/// <summary>Prop module kind.</summary>
public enum PropsModleType
{
    none,
    Brambles,
    Grass,
    Health,
    Mine,
    MoreAttack
}
