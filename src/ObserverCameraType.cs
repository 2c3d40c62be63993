/*
 * Observer camera modes: standard, animated or kill camera.
 */
using UnityEngine;

public enum ObserverCameraType
{
	STANDART,
	ANIMATION,
	KILLCAMERA
}
