/*
 * Describes a stun-chance skill in tooltip text. While locked it shows the level-1 chance. Once
 * unlocked it shows the current chance and, below level 5, the next level's chance under a grey
 * heading.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Chance is CriticalFactor times level, rounded to a whole percent for display.
/// </summary>
public class SkillLaserStun : SkillBase
{
    public ObscuredFloat CriticalFactor = 0.1f;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // RoundToInt hides float error. Example: 0.1 at level 3 gives 30.000002, shown as 30.
        result += " <color=yellow>" + Mathf.RoundToInt(GetChance(level) * 100f).ToString() + "%</color>";
        return result;
    }

    public override string GetLocalizedDescription()
    {
        int levelToShow = 0;
        string textResult = string.Empty;
        if (Unlocked == false)
        {
            levelToShow = GetNextLevel();
            textResult = GetLocalizationBylevel(levelToShow);
        }
        else
        {
            // Current 
            levelToShow = Level;
            textResult = GetLocalizationBylevel(levelToShow);
            if (Level != 5)
            {
                textResult +=
                   GetNewLine(2)
                   + GetLocalizedNewLevel() + ":" + GetNewLine(2)
                   + GetLocalizationBylevel(GetNextLevel());
            }
        }

        return textResult;
    }

    public float GetChance(float level)
    {
        // The int level widens to float here; 0.1 at level 5 gives about 0.5, shown as 50%.
        return CriticalFactor * level;
    }
}
