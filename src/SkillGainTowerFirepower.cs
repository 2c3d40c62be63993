/*
 * Skill whose description shows Procent times level as a percent. Locked, it previews level 1;
 * unlocked, it shows the current value and, unless at level 5, the next level's value under a grey
 * heading.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SkillGainTowerFirepower : SkillBase
{

    public ObscuredFloat Procent = 0.02f;

    string GetLocalizationBylevel(int level) 
    {
        string result = Description;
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
            // At level 5 only the current line is shown, since GetNextLevel is clamped and would
            // repeat 5.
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
        // Returns a fraction, not a percent: 0.02 at level 1 gives 0.02, which the text builder
        // multiplies by 100.
        return Procent * level;
    }
}
