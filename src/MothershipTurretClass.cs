/*
 * Mothership turret kinds numbered 1 to 3, so the default value 0 matches no member.
 */
using UnityEngine;

using I2.Loc;

using System.Xml.Serialization;

[System.Serializable]
public enum MothershipTurretClass { Standart = 1, Reilgun , Missiles}
