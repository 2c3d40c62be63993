/*
 * Ship weapon behaviour: do nothing, or hide the weapon.
 */
using UnityEngine;

public enum ShipGunBehaviour { NONE, HIDE_WEAPON}
