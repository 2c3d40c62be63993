// Plain local stand-in of the Photon networking client (not Photon): one client, players known by
// id, views that name their owner, and the one room the client creates or is in, kept in memory.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
    public int ownerId;
}

public static class Extensions
{
    public static PhotonView GetPhotonView(this GameObject go) { return go.GetComponent<PhotonView>(); }
}

public class PhotonPlayer
{
    static readonly Dictionary<int, PhotonPlayer> _players = new Dictionary<int, PhotonPlayer>();

    public readonly Hashtable customProperties = new Hashtable();

    /// <summary>A player of the room; a later player with the same id takes its place.</summary>
    public PhotonPlayer(int id)
    {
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

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

public class RoomOptions
{
    public Hashtable customRoomProperties = new Hashtable();
}

public class Room
{
    public readonly string name;
    public readonly Hashtable customProperties;

    public Room(string name, Hashtable customProperties)
    {
        this.name = name;
        this.customProperties = customProperties;
    }
}

public static class PhotonNetwork
{
    public static bool inRoom;

    /// <summary>The room the client created, or null.</summary>
    public static Room room { get; private set; }

    /// <summary>Creates the room and joins it; false while already in a room.</summary>
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (inRoom) return false;
        inRoom = true;
        room = new Room(roomName, roomOptions.customRoomProperties);
        return true;
    }

    public static void LeaveRoom() { inRoom = false; room = null; }
}
