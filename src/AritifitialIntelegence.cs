/*
 * Enums that configure an AI agent: difficulty preset, team, domain (air, ground, water),
 * behaviour, movement method, obstacle handling and target search mode.
 */
using UnityEngine;


public enum AritifitialInteligencePreset
{
	EASY, MEDIUM, HARD
}

public enum AritifitialIntelegenceTeam
{
	/// <summary>
	/// Team values are fixed at 0 and 1, so their numbers stay stable if the members are reordered.
	/// </summary>
	ENEMY = 0 , 	ALLY = 1
}

public enum AritifitialInteligenceType
{
	AIR, GROUND, WATER
}

public enum AritifitialInteligenceBehaviour
{
	NOTHING_TO_DO, PATROL_AND_ATTACK
}

public enum AritifitialInteligenceMovementType
{
	DEFAULT,
	NAVMESH
}

// Тип поведения по отношению к препятствиям
public enum AritifitialInteligenceObstacleAvoidanceType
{
	SHOOTRAY_SIMPLY,
	NOTHING
}

public enum AritifitialInteligenceSearchTargetsMode
{
	NOTHING,
	FULL_SEARCH,
}
