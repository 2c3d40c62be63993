/*
 * Top-level app states (none, main menu, loadout, game) and the reason shown with a state message.
 */
using UnityEngine;
using System.Xml.Serialization;

using AnimationOrTween;
using Random = UnityEngine.Random;

public enum LegionState
{
	NONE, MAINMENU, LODUOT, GAME
}

public enum LegionStateMessageType
{
	NONE, KICKED_BY_ACTION_TIME_OUT
}
