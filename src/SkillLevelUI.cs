using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SkillLevelUI : MonoBehaviour {
    /// <summary>
    /// List of rects represent each skill level
    /// </summary>
    public List<RectTransform> Rects;

    /// <summary>
    /// Cached skill level
    /// </summary>
    private int _level;

    /// <summary>
    /// Property for change skill level
    /// </summary>
    public int Level {
        get {
            return _level;
        }
        set {
            _level = value;
            OnLevelSeted();
        }
    }

    /// <summary>
    /// Method to hide all skill levels
    /// </summary>
    private void HideAllLevels() {
        // Every rect is reset to black first, so lowering the level also clears the upper bars.
        foreach (var item in Rects) {
            item.GetComponent<Image>().color = Color.black;
        }
    }

    /// <summary>
    /// Called when user change skill level
    /// </summary>
    private void OnLevelSeted() {
        HideAllLevels();

        // Level n turns on the first n rects: level 2 out of 5 rects gives two green and three
        // black.
        for (int i = 0; i < Level; i++) {
            Rects[i].GetComponent<Image>().color = Color.green;
        }
    }
}
