/*
 * Skill that reports Procent times level as a rounded percent. GetLocalizedDescription describes
 * level 1 while the skill is locked. Otherwise it shows the current level, a grey next-level
 * heading and the next level's value, leaving the heading and next value off at level 5.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class SkillFirepowerAfterDeath : SkillBase
{
    public ObscuredFloat Procent = 0.05f;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
        // Example: the default 0.05 at level 2 gives 0.1, which becomes 10 and reads as 10%.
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
