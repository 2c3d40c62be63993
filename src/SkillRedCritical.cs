using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Skill whose chance is CriticalFactor times level, with CriticalFactor already in percent units.
/// The tooltip previews level 1 while locked; once unlocked it shows the current chance and, below
/// level 5, the next chance.
/// </summary>
public class SkillRedCritical : SkillBase
{
    public ObscuredFloat CriticalFactor = 10f;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // Not multiplied by 100 or rounded: 10 at level 2 gives 20, printed through float ToString
        // as 20%.
        result += " <color=yellow>" + GetChance(level).ToString() + "%</color>";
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
        return CriticalFactor * level;
    }
}
