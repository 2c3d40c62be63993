/*
 * Item category enums. ItemType starts at 1, so default 0 is unnamed; ItemClass lists the same
 * kinds from 0, so (int)ItemClass is (int)ItemType minus 1.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Xml.Serialization;
using UnityEngine;

public enum ItemType
{
    SHIP = 1,
    PRIMARYGUN = 2,
    SECONDARYGUN = 3,
    ABILITY = 4,
    COLOR = 5
}
public enum ItemClass
{
    SHIP, PRIMARYWEAPON, SECONDARYWEAPON, ABILITY, COLOR
}
public enum ItemUniqueType
{
    STANDART, UNIQUE
}
public enum ItemCostType
{
    GameMoney, RealMoney
}
