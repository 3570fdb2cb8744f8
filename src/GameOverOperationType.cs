/// <summary>What the player chose when a match ends.</summary>
public enum GameOverOperationType
{
    gotoMainUI,
    gotoOffline,
    restart,
    revive
}
