/*
 * Shows the skill point count of the SkillSystemPointsCollector found once at Start, rewriting the
 * text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillPointsUI : MonoBehaviour
{
    public Text SkillPointCountText;

    SkillSystemPointsCollector _pointsCollector;
    void Start()
    {
        _pointsCollector = FindObjectOfType<SkillSystemPointsCollector>();
    }
    void Update()
    {
        SkillPointCountText.text = _pointsCollector.SkillPoints.ToString();
    }
}
