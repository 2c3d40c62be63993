/*
 * Skill level cap of 5, plus compile-time flags for skill debug output, saving and deleting saves.
 */
using UnityEngine;

public static class SkillSystemSettings {

	public const int SKILL_MAX_LEVEL = 5;

	public const bool DEBUG_SKILLS = true;

	public const bool SAVE_SKILLS = true;

	public const bool DELETE_SAVED_SKILLS = false;
}
