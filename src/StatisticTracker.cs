/*
 * Scene-surviving singleton that holds the game's statistic labels, keyed by each label's _name.
 * The first instance to wake registers itself, loads every label listed in StatsLabel and serves
 * later lookups. Any later instance destroys its own object. AddStatisticValue finds a label by
 * key and increments it, saving at once when _saveStatsOnChange is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StatisticTracker : MonoBehaviour
{
    public static StatisticTracker Instance;
    public StatisticTackType _statisticSaveType;
    [Header("Enter statistic here")]
    [Obsolete]
    public List<StatisticLabel> StatsLabel;

    public const string KILL_STAT = "Kills";
    public const string DEATH_STAT = "Deaths";

    public const string DEATH_STAT_PRIMARY = "WeaponPrimaryKills";

    public const string DEATH_STAT_SECONDARY = "WeaponSecondaryKills";

    public const string DEATH_STAT_SHIPSCPECIAL = "WeaponShipSpecialKills";

    /// <summary>
    /// Filled only in LoadStatistics; lookups before the first Awake find nothing.
    /// </summary>
    Dictionary<string, StatisticLabel> _statisticDictionary = new Dictionary<string, StatisticLabel>();

    [Header("Always save statistics")]
    public bool _saveStatsOnChange = true;

    [Header("Debug")]
    public bool _debugLabels = true;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            LoadStatistics();
        }
    }

    private void LoadStatistics()
    {
        foreach (var label in StatsLabel)
        {
            // Dictionary.Add throws on a repeated key, so every label in the list needs a distinct
            // _name.
            _statisticDictionary.Add(label._name, label);
        }

        // Load values
        foreach(KeyValuePair<string, StatisticLabel> keyPair in _statisticDictionary){
            StatisticLabel label = keyPair.Value;
            // Each label receives this tracker before it loads its stored value.
            label.Initialize(this);
            label.Load();
        }
    }

    public StatisticLabel GetLabel(string fieldName = KILL_STAT)
    {
        StatisticLabel result = null;
        // A missing name leaves result null, so callers must check before use.
        _statisticDictionary.TryGetValue(fieldName, out result);
        return result;
    }

    public void AddStatisticValue(string key, int value = 1)
    {
        StatisticLabel label = GetLabel(key);
        // Unknown keys are ignored without error.
        if (label != null)
        {
            label.Increment( value, _saveStatsOnChange);
        }
    }
}
