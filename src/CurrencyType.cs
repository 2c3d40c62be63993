using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.ObscuredTypes;// Библиотека для скрытия памяти купленной валюты (защищает от хакер)

/// <summary>
/// SOFT is 0 and is the default. Reordering changes stored values.
/// </summary>
public enum CurrencyType { SOFT, HARD, EXPIRIENCE,LEVEL, REAL}
