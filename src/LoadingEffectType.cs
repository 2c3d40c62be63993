using UnityEngine;
using I2.Loc;
using SharedRuntime;
using JsonFx.Json;
public enum LoadingEffectType { Rotate, Filled }
