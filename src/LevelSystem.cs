using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;

/// <summary>
/// The game's levels, read from Resources/Levels.
/// </summary>
public class LevelSystem : MonoBehaviour
{
    public List<LevelInfo> LevelList;

    void Awake()
    {
        LevelList = JsonReader.Deserialize<List<LevelInfo>>(Resources.Load<TextAsset>("Levels").text);
    }
}
