/*
 * Serializable record of one mission task. Its status setter notifies the attached task UI on
 * every assignment, including the first one made by the constructor. The two stored strings serve
 * as localization keys for the task name and description.
 */
using UnityEngine;

[System.Serializable]
public class MissionTask
{
    public string _missionName;
    public string _missionTaskName;

    private MissionStatusType _missionStatus;
    private UiPlayerTaskList _taskUi;

    public MissionTask(UiPlayerTaskList taskUi, string missionName, string missionTaskName, MissionStatusType defaultStatus = MissionStatusType.INPROGRESS)
    {
        _taskUi = taskUi;
        _missionName = missionName;
        _missionTaskName = missionTaskName;
        MissionStatus = defaultStatus;
    }

    public MissionStatusType MissionStatus
    {
        get { return _missionStatus; }
        set
        {
            _missionStatus = value;
            OnMissionStatusChanged(_missionStatus);
        }
    }

    void OnMissionStatusChanged(MissionStatusType newStatus)
    {
        if (_taskUi != null)
        {
            _taskUi.OnMissionTaskStatusChanged(this);
        }
    }

    //Get localized data
    public string GetLocalizedName()
    {
        return I2.Loc.ScriptLocalization.Get(_missionName);
    }

    public string GetLocalizedDescription()
    {
        return I2.Loc.ScriptLocalization.Get(_missionTaskName);
    }
}
