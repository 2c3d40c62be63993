using UnityEngine;

/// <summary>
/// The battle HUD's end of mission effects.
/// </summary>
public class HudSystemController : MonoBehaviour
{
    public GameObject _winEffect;
    public GameObject _loseEffect;

    public void PlayWinEffect(MissionStatus status)
    {
        _winEffect.SetActive(status == MissionStatus.WIN);
        _loseEffect.SetActive(status == MissionStatus.FAILED);
    }
}
