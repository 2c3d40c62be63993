/*
 * Premium reward shop enums: the reward category, how it is paid for (free, ads or real money) and
 * what it grants.
 */
using UnityEngine;

public enum PremiumRewardCategory
{
	FreeReward,
	GCPack,
	CCPack,
	PremiumPacks,
	Ships,
	DialyReward
}

public enum PremiumRewardPrice
{
	Free,
	ByAds,
	ByReal
}

public enum PremiumRewardType
{
	Currency,
	RandomItem
}
