using UnityEngine;

/// <summary>
/// Where the profile comes from: the server (0), a local file (1, no server request) or offline (2).
/// </summary>
public enum DatabaseMode
{
    STANDART = 0,
    LocalFile = 1,
    OFFLINE = 2
}
