using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends the game's events to the analytics service.
/// </summary>
public class AnalyticsBehaviour : MonoBehaviour
{
    public static AnalyticsBehaviour Instance;

    void Awake()
    {
        Instance = this;
    }

    public void AddEvent(string eventName, Dictionary<string, object> parameters)
    {
        Analytics.CustomEvent(eventName, parameters);
    }
}
