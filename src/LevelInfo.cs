using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

/// <summary>
/// One level of the game: its scene name, the modes it is played in and its map picture.
/// </summary>
[System.Serializable]
public class LevelInfo
{
    public string _levelName;
    public List<GameTypeMode> _gameModes = new List<GameTypeMode>();
    public Sprite _mapSplash;

    /// <summary>
    /// Level name in the interface language
    /// </summary>
    public string LocalizedName
    {
        get { return ScriptLocalization.Get(_levelName); }
    }
}
