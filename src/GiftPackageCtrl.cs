/// <summary>Gift-package offers.</summary>
public class GiftPackageCtrl
{
    /// <summary>Settlements seen, for the offer frequency.</summary>
    public static int playCount;
}
