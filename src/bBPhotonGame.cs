using UnityEngine;

/// <summary>
/// The game being played through Photon: its round type, and its end.
/// </summary>
public class bBPhotonGame : MonoBehaviour
{
    public RoundType _roundType = RoundType.BB_MISSION;
    public string _menuLevel = "MainMenu";

    /// <summary>
    /// In a room the round type is the mode its match was created with.
    /// </summary>
    void Awake()
    {
        if (PhotonNetwork.room != null)
        {
            _roundType = (RoundType)(int)PhotonNetwork.room.customProperties["mode"];
        }
    }

    /// <summary>
    /// Leaves the room and goes back to the menu.
    /// </summary>
    public void EndGame()
    {
        PhotonNetwork.LeaveRoom();
        Application.LoadLevel(_menuLevel);
    }
}
