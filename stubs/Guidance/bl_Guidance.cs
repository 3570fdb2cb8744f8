// Stand-in for bl_Guidance (the movement enum of the bl_HUDText asset; not the real asset).
public enum bl_Guidance
{
    Up,
    Down,
    Left,
    Right,
}
