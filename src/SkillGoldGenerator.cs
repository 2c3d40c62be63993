using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Skill whose value is the integer GoldGenerator times level, shown as a plain number without a
/// percent sign. The description shows the level-1 value while locked, then the current value and,
/// below level 5, the next one.
/// </summary>
public class SkillGoldGenerator : SkillBase
{
    public ObscuredInt GoldGenerator = 2;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // Example: GoldGenerator 2 at level 3 gives 6, shown in yellow.
        result += " <color=yellow>" + GetGoldByLevel(level).ToString() + "</color>";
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

    public int GetGoldByLevel(int level) 
    {
        return GoldGenerator * level;
    }
}
