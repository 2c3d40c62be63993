/*
 * Ad settings: ads are enabled, with the standard behaviour type. Enums name the ad behaviour,
 * plain or mediated, and the ad kind, standard or rewarded.
 */
using UnityEngine;

public static class AdsSettings
{
    public const bool AdsIsEnabled = true;
    public const AdsBehaviourType AdsType = AdsBehaviourType.STANDART;
}

public enum AdsBehaviourType
{ 
    STANDART,
    STANSMEDIATION
}
public enum AdType
{
    STANDART,
    REWARDED

}
