/// <summary>Level-reward item state.</summary>
public enum ItemState
{
    Get,
    unGet
}
