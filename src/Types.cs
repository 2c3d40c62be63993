/*
 * Enums for how a room is joined, the payment dialog result and the matchmaking mode;
 * MatchmakingMode is stored in a single byte.
 */
using UnityEngine;
using JsonFx.Json;

internal enum JoinType
{
    CreateGame,
    JoinGame,
    JoinRandomGame
}
public enum PaymentsDialogStatus
{
    Canceled,
    Success,
    Failed
}
public enum MatchmakingMode : byte
{
    FillRoom,
    SerialMatching,
    RandomMatching
}
