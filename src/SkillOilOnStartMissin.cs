using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Skill giving MoneyOnStart times level, shown as an integer. Its description uses level 1 while
/// the skill is locked, then the current amount and, below level 5, the next level's amount.
/// </summary>
public class SkillOilOnStartMissin : SkillBase
{
    public ObscuredInt MoneyOnStart = 25;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // Example: 25 at level 4 gives 100; at level 5 the value 125 is shown alone.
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
        return MoneyOnStart * level;
    }
}
