/// <summary>Grenade level; picks the explosion prefab.</summary>
public enum SanDanLevel
{
    level1,
    level2
}
