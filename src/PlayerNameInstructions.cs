/*
 * Player name rule: generate a name when it is empty, or leave it unchanged.
 */
using UnityEngine;

public enum PlayerNameInstructions { GENERATE_IF_EMPTY, NONE }
