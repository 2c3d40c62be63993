/*
 * One string constant for the Photon player server; it is inlined into the code that uses it.
 */
using UnityEngine;

public static class ServerSettimgs
{
    public const string PHOTON_PLAYER_SERVER = "1.1";
}
