using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Skill reporting Procent times level as a whole percent. Its description shows level 1 while
/// locked, then the current level and, until level 5, the next level under a grey heading.
/// </summary>
public class SkillTest : SkillBase
{
    public ObscuredFloat Procent = 0.05f;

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

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // Example: the default 0.05 at level 3 gives 0.15, times 100 rounds to 15, printed as 15%.
        result += " <color=yellow>" + Mathf.RoundToInt(GetProcentByLevel(level) * 100f).ToString() + "</color>%";
        return result;
    }

    public float GetProcentByLevel(int level) 
    {
        return Procent * level;
    }

}
