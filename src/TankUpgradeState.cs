/// <summary>Tank upgrade progress.</summary>
public enum TankUpgradeState
{
    Upgrading,
    UpgradeSuccess
}
