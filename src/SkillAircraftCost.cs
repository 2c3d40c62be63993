/*
 * Skill whose shown value is Procent times level as a whole percent. The tooltip shows the level-1
 * value while the skill is locked; once unlocked it shows the current level, plus the next level
 * until level 5 is reached.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SkillAircraftCost : SkillBase
{
    public ObscuredFloat Procent = 0.02f;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // Example: Procent 0.02 at level 3 gives 0.06, times 100 rounds to 6, shown in yellow with
        // the % sign after the color tag.
        result += " <color=yellow>" + Mathf.RoundToInt(GetProcentByLevel(level) * 100f).ToString() + "</color>%";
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

    public float GetProcentByLevel(int level) 
    {
        return Procent * level;
    }
}
