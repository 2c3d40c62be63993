/*
 * Common base for missions. Start waits for GameMode's global player, stores its VehShip, calls
 * the OnPlayerStarted hook and only then sets the ready flag that subclasses poll. Tasks go into
 * the list and the on-screen task list, and MissionCompleted leaves the battle once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//all missions should be extended from this class.
//predefined variables and methods
public class MissionBase : MonoBehaviour
{
	protected VehShip _playerVehShip = null;

	protected bool _playerIsReady = false;

	protected bool _missionCompleted = false;
	[Header("Use fuel for this mission?")]
	public bool _missionUseFuel = true;
	[Header("Task list")]	
    public List<MissionTask> _missionTaskList = new List<MissionTask>();
    public UiPlayerTaskList _uiTaskList;

    protected virtual void Awake()
    {
	    if (_uiTaskList != null)
	    {
		    _uiTaskList.gameObject.SetActive(true);
	    }        
    }

    protected virtual void Start()
	{
		StartCoroutine(SearchPlayer());
	}

	IEnumerator SearchPlayer()
	{
		GameMode gmode = GameMode.instance;
		if (gmode != null)
		{
			while (gmode.GlobalPlayer == null)
			{
				yield return null;
			}
		}

		_playerVehShip = gmode.GlobalPlayer.GetComponent<VehShip>();

		// The hook runs before _playerIsReady is set, so code waiting on PlayerIsReady sees the
		// ship already set up.
		OnPlayerStarted(_playerVehShip);

		_playerIsReady = true;
	}

	protected virtual void Update()
	{

		if (Input.GetKeyDown(KeyCode.F1))
		{
			MissionCompleted();
		}
	}

	protected virtual void MissionCompleted()
	{
		// The flag makes repeat calls do nothing, so leaving happens at most once.
		if (_missionCompleted) return;
		_missionCompleted = true;

		LeaveBattleBehaviour playerLeave = FindObjectOfType<LeaveBattleBehaviour>();

		if (playerLeave != null)
		{
			playerLeave.LeaveGame();
		}
		else
		{
			Debug.LogError("No leave behaviour!");
		}
	}

	protected virtual void OnPlayerStarted(VehShip playerShip)
	{
		
	}

	public bool PlayerIsReady()
	{
		return _playerIsReady;
	}

    public MissionTask AddTask(string taskName, string taskDesc)
    {
        MissionTask newTask = new MissionTask(_uiTaskList, taskName, taskDesc);

        _missionTaskList.Add(newTask);

        // Unlike Awake, this step assumes _uiTaskList is assigned.
        _uiTaskList.UpdateTaskList();

        return newTask;
    }

    public void ChangeTaskStatus(MissionTask task, MissionStatusType type)
    {
        task.MissionStatus = type;
    }
}
