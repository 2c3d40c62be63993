/*
 * Spawn point domains: air, water and ground.
 */
using UnityEngine;

public enum SpawnPointType
{
	AIR,
	WATER,
	GROUND
}
