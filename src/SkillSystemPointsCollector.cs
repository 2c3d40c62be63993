using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Holds the spendable skill point balance, stored in ObscuredPrefs under SKILL_POINTS_SAVE_STRING.
/// </summary>
public class SkillSystemPointsCollector : MonoBehaviour {

    /// <summary>
    /// Number of points player get in opinion time
    /// </summary>
    public ObscuredInt SkillPointPerLevel = 3;

    /// <summary>
    /// Base skill points
    /// </summary>
    private ObscuredInt _skillPints = 0;

    public ObscuredInt SkillPoints {
        get {
            return _skillPints;
        }
        // Every assignment, including += and ++, writes the new balance to prefs straight away.
        set {
            _skillPints = value;
            SaveSkillPoints();
        }
    }

    public const string SKILL_POINTS_SAVE_STRING = "SkillPoints";

    private void Awake() {
        LoadSkillPints();
    }

    /// <summary>
    /// Load skill saved data
    /// </summary>
    private void LoadSkillPints() {
        if (!ObscuredPrefs.HasKey(SKILL_POINTS_SAVE_STRING)) {
            return;
        }

        // Going through the setter writes the loaded value back at once; a missing key keeps the
        // balance at 0.
        SkillPoints = ObscuredPrefs.GetInt(SKILL_POINTS_SAVE_STRING);
    }

    /// <summary>
    /// Save skill pints to secure data 
    /// </summary>
    private void SaveSkillPoints() {
        ObscuredPrefs.SetInt(SKILL_POINTS_SAVE_STRING, SkillPoints);
    }

    /// <summary>
    /// Use when player gain XP or level !
    /// </summary>
    public void LevelReached() {
        SkillPoints += (int)SkillPointPerLevel;
    }

    /// <summary>
    /// Floors the balance at zero: with 2 points, SellPonts(5) leaves 0, not -3.
    /// </summary>
    public void SellPonts(int points = 1) {
        SkillPoints = (ObscuredInt)Mathf.Clamp((int)SkillPoints - points, 0, int.MaxValue);
    }
}
