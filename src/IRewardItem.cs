/*
 * Contract for a reward entry: name, display name, icon, count, an obscured multiplier, and
 * currency earnings both with and without that multiplier.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public interface IRewardItem
{
	string GetName();
    string GetDisplayName();
    bool DisplayMultiplayer();
	Sprite GetIcon();
    int GetRewardCount();

    ObscuredInt GetRewardMultiplayer();
	List<CurrencyCost> GetEarnings();
	List<CurrencyCost> GetEarningsWithMultiplayer();
}
