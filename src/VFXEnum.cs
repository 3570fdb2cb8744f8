/// <summary>Effects quality; shadow resolution none 0 to high 3.</summary>
public enum VFXEnum
{
    none,
    low,
    medium,
    high
}
