using System;

/// <summary>
/// One saved statistic counter; its value is kept through PlayerPrefsExtended under the tracker's
/// save type.
/// </summary>
[Serializable]
public class StatisticLabel
{
    public string _name;

    StatisticTracker _tracker;
    int _value;

    public void Initialize(StatisticTracker tracker)
    {
        _tracker = tracker;
    }

    public void Load()
    {
        PlayerPrefsExtended._statisticSaveType = _tracker._statisticSaveType;
        _value = PlayerPrefsExtended.GetInt(_name);
    }

    public void Increment(int value, bool save)
    {
        _value += value;
        if (save)
        {
            Save();
        }
    }

    void Save()
    {
        PlayerPrefsExtended._statisticSaveType = _tracker._statisticSaveType;
        PlayerPrefsExtended.SetInt(_name, _value);
    }
}
