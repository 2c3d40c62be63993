/*
 * Selectable nations, numbered 0 to 6 in the order listed.
 */
using System.Xml.Serialization;
using UnityEngine;

public enum NationType
{ 
	RUSSIAN, AMERICAN, GERMANY, CHINA, FRANCE, VELICOBRITANY, JAPAN
}
