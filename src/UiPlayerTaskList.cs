using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mission's tasks on screen, a line each: its localized name, description and status.
/// </summary>
public class UiPlayerTaskList : MonoBehaviour
{
    public Text _taskText;

    public void UpdateTaskList()
    {
        MissionBase mission = FindObjectOfType<MissionBase>();
        if (mission == null)
        {
            return;
        }

        _taskText.text = string.Join("\n", mission._missionTaskList.Select(task =>
            task.GetLocalizedName() + ". " + task.GetLocalizedDescription() + ": " + I2.Loc.ScriptLocalization.Get(task.MissionStatus.ToString())).ToArray());
    }

    public void OnMissionTaskStatusChanged(MissionTask task)
    {
        UpdateTaskList();
    }
}
