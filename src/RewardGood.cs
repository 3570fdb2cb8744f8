/// <summary>Reward goods; the numbers are the LevelRewardConfigure.rewardType values in GameData.json.</summary>
public enum RewardGood
{
    coin = 0,
    gem = 1,
    tankSkin = 2,
    coinBufferfive = 3,
    expBufferfive = 4,
    gemBufferfive = 5
}
