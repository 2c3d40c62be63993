using UnityEngine;

public enum RoundType
{
	/// <summary>
	/// Numbering starts at 1, so default(RoundType) is 0 and matches no member.
	/// </summary>
	BB_DEATHMATCH = 1,			//1 DEATHMATCH
	BB_TEAMDEATHMATCH = 2,		//2 TEAM DEATHMATCH
	BB_MISSION = 3,				//3 Mission
	BB_MENU = 4,				//4 MainMenu
	BB_SURVIVAL = 5,            //5 Survival
}
