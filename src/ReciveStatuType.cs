/// <summary>Achievement and sign-in claim state.</summary>
public enum ReciveStatuType
{
    none,
    DontFinish,
    Finished
}
