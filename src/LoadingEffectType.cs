/*
 * Two visual styles for a loading indicator: rotating or filling.
 */
using UnityEngine;
using I2.Loc;
using JsonFx.Json;
public enum LoadingEffectType { Rotate, Filled }
