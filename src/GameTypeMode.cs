/*
 * Game modes: story, tutorial, survival, online and team deathmatch.
 */
using UnityEngine;

public enum GameTypeMode
{
	STORY, TUTORIAL, SURVIVAL, ONLINE, TDM
}
