/*
 * Character movement states from idle through walking, trotting and running to jumping.
 */
using UnityEngine;

public enum CharacterState {
	Idle,
	Walking,
	Trotting,
	Running,
	Jumping
}
