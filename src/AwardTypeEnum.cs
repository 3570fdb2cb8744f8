/// <summary>Sign-in reward type: config text 金币 = Coin, 宝石 = Diamond, 皮肤 = TankSkin.</summary>
public enum AwardTypeEnum
{
    none,
    Coin,
    Diamond,
    TankSkin
}
