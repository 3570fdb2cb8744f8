/// <summary>Kind of multiplier card (buffer).</summary>
public enum BufferType
{
    coin,
    exp,
    gem
}
