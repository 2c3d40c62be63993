/*
 * A named integer parameter that Unity serializes and edits in the Inspector, where Value is
 * limited to -5000 to 5000.
 */
using System;
using UnityEngine;
[Serializable]
public class CharactiristicField
{
	[Header("Parametr name")]
	public string Id;
	[Range(-5000,5000)]
	public int Value;
}
