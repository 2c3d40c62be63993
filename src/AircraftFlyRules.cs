/*
 * Two integer flight thresholds, both 60; as constants, they are compiled into every place that
 * uses them.
 */
using UnityEngine;

public static class AircraftFlyRules
{

	public const int PULL_UP_ALTITUDE = 60;

	public const int FLY_BY_SOUND_DISTANCE = 60;
}
