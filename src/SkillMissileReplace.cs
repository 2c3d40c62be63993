/*
 * Turns Factor times level into a percent for the skill's tooltip. The locked state previews level
 * 1; the unlocked state shows the current chance and adds the next level's chance until level 5.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Chance is Factor times level, shown rounded to a whole percent.
/// </summary>
public class SkillMissileReplace : SkillBase
{
    public ObscuredFloat Factor = 0.1f;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // Example: 0.1 at level 2 gives 0.2, times 100 is 20, and RoundToInt keeps 20%.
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
            // Level 5 is the top, so no next-level section is appended there.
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
        // Returns a fraction; at level 5 with the default 0.1 this is about 0.5.
        return Factor * level;
    }
}
