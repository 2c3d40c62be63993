/*
 * Compile-time flags for achievements; as constants, their values are inlined wherever they are
 * referenced.
 */
using UnityEngine;

public static class AchievementSystemSettings{

	public const bool SAVE = true;

	public const bool DELETE_SAVED = false;

	public const bool DEBUG = false;

}
