using System.Collections;
using UnityEngine;

/// <summary>
/// Online part of the main menu: creates the rooms of matches and loads their maps.
/// </summary>
public class Hangar : MonoBehaviour
{
    public string GenerateRandomRoomName()
    {
        return "Room " + Random.Range(1000, 10000);
    }

    /// <summary>
    /// Creates a room with the match's settings as its properties and loads the map.
    /// </summary>
    public void CreateMatch(int gameMode, string mapName, string roomName, string password, bool tournament, string aircraft, string gun, string missiles)
    {
        RoomOptions options = new RoomOptions();
        options.customRoomProperties = new Hashtable()
        {
            { "mode", gameMode },
            { "map", mapName },
            { "password", password },
            { "tournament", tournament },
            { "aircraft", aircraft },
            { "gun", gun },
            { "missiles", missiles }
        };

        if (PhotonNetwork.CreateRoom(roomName, options, TypedLobby.Default))
        {
            Application.LoadLevel(mapName);
        }
    }
}
