using UnityEngine;

/// <summary>
/// A player of the battle: its team, and the vehicle on its object.
/// </summary>
public class BB_Player : MonoBehaviour
{
    public int _team;

    public VehShip Vehicle
    {
        get { return GetComponent<VehShip>(); }
    }

    public int Plyer_GetTeam()
    {
        return _team;
    }
}
