/// <summary>Ad mediation channel.</summary>
public enum AdChannel
{
    admob,
    upltv
}
