/*
 * One static mutable colour shared by the whole program; until set, it is default(Color), all
 * zeros.
 */
using UnityEngine;

public static class Globals
{
	public static Color SelectedPaletteColor;
}
