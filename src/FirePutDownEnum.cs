/// <summary>Fire button state.</summary>
public enum FirePutDownEnum
{
    none,
    Down,
    Up
}
