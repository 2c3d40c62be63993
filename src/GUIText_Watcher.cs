/*
 * Shows timed on-screen messages: AddString stores each text with its expiry time and colour, and
 * every OnGUI pass drops expired ones and draws the rest in 24-pixel rows from y 100, in a centred
 * 300-pixel box.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts shown on screen for a while, one under another.
/// </summary>
public class GUIText_Watcher : MonoBehaviour
{
    public static GUIText_Watcher instance;

    private readonly List<(string text, float until, Color color)> _strings = new List<(string, float, Color)>();

    void Awake()
    {
        instance = this;
    }

    public void AddString(string text, float time, float r, float g, float b, float a)
    {
        _strings.Add((text, Time.time + time, new Color(r, g, b, a)));
    }

    void OnGUI()
    {
        _strings.RemoveAll(s => Time.time >= s.until);
        for (int i = 0; i < _strings.Count; i++)
        {
            GUI.color = _strings[i].color;
            GUI.Label(new Rect(Screen.width / 2 - 150, 100 + i * 24, 300, 24), _strings[i].text);
        }
    }
}
