/*
 * Build flavour switch: standard or tournament.
 */
using UnityEngine;

public enum TournamentBuildTypeEnum { STANDART, TOURNAMENT}
