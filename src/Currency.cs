using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The balance of one currency.
/// </summary>
public class Currency
{
    public CurrencyType Type;
    public ObscuredInt Value;

    public Currency(CurrencyType type, int value)
    {
        Type = type;
        Value = value;
    }
}
