/// <summary>Shell kind: missile, cannon shell, grenade.</summary>
public enum ShellTypeEnum
{
    none,
    DaoDan,
    PaoDan,
    SanDan
}
