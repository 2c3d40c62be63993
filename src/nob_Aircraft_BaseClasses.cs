/*
 * How a projectile leaves the aircraft (forward or dropped) and how it then flies.
 */
using UnityEngine;


public enum ProjectilLaunchType
{
	FORWARD,
	DROPDOWN
}

public enum ProjectileFlyBehaviour
{
	FORWARD,
	VERTICALLY,
}
