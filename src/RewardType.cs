/// <summary>Why a reward popup shows.</summary>
public enum RewardType
{
    LevelUp,
    UnLock,
    WatchAd
}
