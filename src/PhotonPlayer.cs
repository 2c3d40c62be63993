/*
 * Enums for where a statistic is tracked (obscured value or prefs) and its field kind.
 */
using UnityEngine;


public enum StatisticTackType {OBSCURED, PREFS}

public enum StatisticFieldType {STANDART,KD}
