/// <summary>3-2-1-GO countdown state.</summary>
public enum TimingState
{
    Start,
    End
}
