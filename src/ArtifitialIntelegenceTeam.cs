using UnityEngine;

/// <summary>
/// The team of a computer-driven unit.
/// </summary>
public class ArtifitialIntelegenceTeam : MonoBehaviour
{
    public AritifitialIntelegenceTeam _team;

    public int GetTeam()
    {
        return (int)_team;
    }
}
