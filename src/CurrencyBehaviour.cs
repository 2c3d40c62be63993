using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Owns the player's currencies; each balance is read from ObscuredPrefs on first use and saved
/// there on every change.
/// </summary>
public class CurrencyBehaviour : MonoBehaviour
{
    const string SAVE_STRING = "CURRENCY_";

    Dictionary<CurrencyType, Currency> _currencies = new Dictionary<CurrencyType, Currency>();

    public Currency GetCurency(CurrencyType type)
    {
        Currency currency;
        if (!_currencies.TryGetValue(type, out currency))
        {
            currency = new Currency(type, ObscuredPrefs.GetInt(SAVE_STRING + type));
            _currencies.Add(type, currency);
        }
        return currency;
    }

    public void AddCurrency(CurrencyType type, int amount)
    {
        Currency currency = GetCurency(type);
        currency.Value = currency.Value + amount;
        ObscuredPrefs.SetInt(SAVE_STRING + type, currency.Value);
    }
}
