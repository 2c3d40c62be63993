// Plain local stand-in of the Photon networking client (not Photon): one client, players known by
// id, views that name their owner, and whether the client is in a room.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
    public int ownerId;
}

public static class PhotonNetwork
{
    public static bool inRoom;

    public static void LeaveRoom() { inRoom = false; }
}

public static class Extensions
{
    public static PhotonView GetPhotonView(this GameObject go) { return go.GetComponent<PhotonView>(); }
}

public class PhotonPlayer
{
    static readonly Dictionary<int, PhotonPlayer> _players = new Dictionary<int, PhotonPlayer>();

    public readonly int ID;
    public readonly Hashtable customProperties = new Hashtable();

    /// <summary>A player of the room; a later player with the same id takes its place.</summary>
    public PhotonPlayer(int id)
    {
        ID = id;
        _players[id] = this;
    }

    public static PhotonPlayer Find(int id)
    {
        PhotonPlayer player;
        return _players.TryGetValue(id, out player) ? player : null;
    }
}

public class PhotonStream
{
}

public class PhotonMessageInfo
{
}
