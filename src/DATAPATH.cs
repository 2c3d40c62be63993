/*
 * Enum naming the kind of location data is read from: local, persistent or user.
 */
using UnityEngine;

public enum DATAPATH
{
	LOCAL,
	PERSISTENT,
	USER
}
