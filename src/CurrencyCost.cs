using System;

/// <summary>
/// An amount of one currency.
/// </summary>
[Serializable]
public class CurrencyCost
{
}
