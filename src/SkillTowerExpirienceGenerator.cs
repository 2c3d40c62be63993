using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Skill whose value is ExpiriencesGenerator times level, shown as a plain integer. The locked text
/// previews level 1; the unlocked text shows the current value and, below level 5, the next one.
/// </summary>
public class SkillTowerExpirienceGenerator : SkillBase
{
    public ObscuredInt ExpiriencesGenerator = 2;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // Example: 2 at level 5 gives 10, the highest value shown with the default setting.
        result += " <color=yellow>" + GetExpiriencesByLevel(level).ToString() + "</color>";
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

    public int GetExpiriencesByLevel(int level) 
    {
        return ExpiriencesGenerator * level;
    }
}
