/*
 * Pays out a kill reward at most once: the first AddReward call sets _rewardGeted and reports this
 * component to the global player's vehicle through OfflineKill.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class KillReward : MonoBehaviour {
	
	private bool _rewardGeted;

    [Header("Vehicle level")]
    public ObscuredInt _level = 1;

    [Header("Reward name")]
    public string _rewardName = "Kill";

    [Header("Input reward here types of reward")]
    [SerializeField]
    private List<CurrencyType> _rewards = new List<CurrencyType>();

    public void AddReward()
    {
        if(_rewardGeted) return;

        _rewardGeted = true;

        // The flag is already set here, so if there is no global player the reward is used up
        // without being reported.
        if (GameMode.instance != null && GameMode.instance.GlobalPlayer != null)
            GameMode.instance.GlobalPlayer.Vehicle.OfflineKill(this, string.Empty);
    }

    public List<CurrencyType> GetRewardCosts()
    {
        return _rewards;
    }

}
