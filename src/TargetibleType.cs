/*
 * Kinds of things that can be targeted: an enemy or a navigation point.
 */
using UnityEngine;

public enum TargetibleType {ENEMY, NAVPOINT}
