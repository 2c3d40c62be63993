/*
 * Keys for per-player score values: points, frags, deaths and rank.
 */
using UnityEngine;

public enum CustomProperties
{
	POINTS_SCORE,
	FRAG_SCORE,
	DEATH_SCORE,
	PLAYER_RANK
}
