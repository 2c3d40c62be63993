using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Skill whose value is OilMax times level, shown as an integer in its description. It previews
/// level 1 while locked, then shows the current amount and, before level 5, the next amount.
/// </summary>
public class SkillOilMax : SkillBase
{
    public ObscuredInt OilMax = 25;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // Example: OilMax 25 at level 3 gives 75, displayed without a unit.
        result += " <color=yellow>" + GetMoneyByLevel(level).ToString() + "</color>";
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

    public int GetMoneyByLevel(int level) 
    {
        return OilMax * level;
    }
}
