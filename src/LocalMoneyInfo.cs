/// <summary>
/// Holds one good's price amount and currency, both as text.
/// </summary>
public class LocalMoneyInfo
{
    public string currency;
    public string amount;
    

    public LocalMoneyInfo(string _amount, string _currency) {
        currency = _currency;
        amount = _amount;
    }
}
