using UnityEngine;

/// <summary>
/// The values are 0 and 2, with 1 left unnamed. Casting 1 gives no named member.
/// </summary>
public enum DatabaseMode
{
    STANDART = 0,
    OFFLINE = 2
}
