/*
 * HUD value direction: increasing or decreasing.
 */
using UnityEngine;

public enum TypeHud
{
	Increasing , Decreasing
}
