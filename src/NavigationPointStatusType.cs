/*
 * Whether a navigation point is still the active goal or has already been reached.
 */
using UnityEngine;

public enum NavigationPointStatusType
{
	ACTUALLY,
	REACHED
}
