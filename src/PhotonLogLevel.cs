/*
 * Photon logging verbosity, ordered from errors only to full output.
 */
using UnityEngine;
using JsonFx.Json;
public enum PhotonLogLevel
{
    ErrorsOnly,
    Informational,
    Full
}
