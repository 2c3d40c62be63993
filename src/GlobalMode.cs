/*
 * Run mode using only values 0 and 2, the same numbers as DatabaseMode's STANDART and OFFLINE; 1
 * has no name here.
 */
using UnityEngine;

public enum GlobalMode
{
    STANDART = 0,
    OFFLINE = 2,
}
