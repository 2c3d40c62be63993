/*
 * Horizontal (left/right) and vertical (top/bottom) placement options for serialized UI settings.
 */
using UnityEngine;

[System.Serializable]
public enum UTTPlaceH
{
	Left,
	Right
}

[System.Serializable]
public enum UTTPlaceV
{
	Top,
	Botton
}
