using UnityEngine.UI;

/// <summary>A shop price label: the good's id and the text showing its price.</summary>
[System.Serializable]
public class BuyShowInfo
{
    public string goodId;
    public Text priceTxt;
}
