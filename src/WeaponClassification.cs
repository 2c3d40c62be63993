/*
 * Weapon slot categories: primary, secondary, ship special weapon and ability.
 */
using UnityEngine;
using System.Xml.Serialization;

public enum WeaponClassification {PRIMARY, SECONDARY, SHIPSPECIALWEAPON, ABILITY}
