/// <summary>Cannon-shell level; picks the explosion prefab.</summary>
public enum PaoDanLevel
{
    level1,
    level2
}
