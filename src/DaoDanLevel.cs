/// <summary>Missile level; picks the explosion prefab.</summary>
public enum DaoDanLevel
{
    level1,
    level2
}
