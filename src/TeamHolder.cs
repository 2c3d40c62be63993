/*
 * Scene-surviving singleton holding the player's team number, read and written through
 * PlayerPrefsExtended under one fixed key, so it uses whichever save type that class has active.
 * Awake loads the team on the first instance only. SetTean assigns and saves at once; the private
 * setter routes every change through OnTeamChanged.
 */
using UnityEngine;

public class TeamHolder : MonoBehaviour {
    public static TeamHolder instance;

    public const int DEFAULT_PLAYER_TEAM = 0;
    public const string PLAYER_TEAM_PREFIX = "Player.Team";

    int _team;
    public int Team
    {
        get
        {
            return _team;
        }
        private set
        {
            _team = value;
            OnTeamChanged(_team);
        }
    }

	void Awake () 
    {
        if (instance == null)
        {
            instance = this;
        }
        else 
        {
            Destroy(this.gameObject);
            return;
        }

        Load();
        DontDestroyOnLoad(this.gameObject);
	}

    void OnTeamChanged(int newName)
    { 
    }

    public void Load() 
    {
        // Without a stored key the team falls back to 0.
        if (PlayerPrefsExtended.HasKey(PLAYER_TEAM_PREFIX))
        {
            Team = PlayerPrefsExtended.GetInt(PLAYER_TEAM_PREFIX);
        }
        else 
        {
            Team = DEFAULT_PLAYER_TEAM;
        }
    }

    public void SetTean(int team) 
    {
        Team = team;
        Save();
    }

    public void Save()
    {
        PlayerPrefsExtended.SetInt(PLAYER_TEAM_PREFIX, Team);
    }
}
