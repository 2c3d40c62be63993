/*
 * Tutorial mission run by the Mission coroutine. The player is landed on the mothership, which is
 * held still until the landing process ends, and the player ship is then made invincible. The
 * player must fly the first waypoint route, then destroy the training warships, which stay hidden
 * until that route is done, then land again. Tutorial steps are shown along the way, and pausing
 * the application ends the mission.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionTraining : MissionBase
{
	[Header("****Custom mission variables****")]
	public Mothership _skat;
	public Transform _skatLandingPoint;
	public NavigationPointWay _way1;
	public NavigationPointWay _returnWay;

	public UiTurotial _tutrorial;

	private bool _wayReached = false;
	
	public List<BoatAritifitialInteligence> _trainingWarship = new List<BoatAritifitialInteligence>();

	protected override void Start()
	{
		// Expects a BB_LodoutData object in the scene and removes it before the mission starts.
		BB_LodoutData lodout = FindObjectOfType<BB_LodoutData>();
		Destroy(lodout.gameObject);

		// Warships start hidden and are shown only after task1 is completed.
		foreach (var boat in _trainingWarship)
		{
			if (boat != null)
			{
				boat.gameObject.SetActive(false);
			}
		}
		
		base.Start();
		StartCoroutine(Mission());
	}

	protected override void Update()
	{
		base.Update();
	}

	public void OnWayReachedEvent()
	{
		_wayReached = true;
	}

	IEnumerator Mission()
	{
		_tutrorial.gameObject.SetActive(true);

		_way1.HideAllWaypoints();

		// The route's completion callback sets _wayReached, which the loop after task1 waits on.
		_way1.OnAllPathReachedEvent = OnWayReachedEvent;
		_returnWay.HideAllWaypoints();

		while (!PlayerIsReady())
		{
			yield return null;
		}

		Debug.Log("Start mission");

		float lastSkatOrienSpeed = _skat._orientSpeed;
		float lastSkatSpeed = _skat._forwardSpeed;
		_skat._orientSpeed = 0;
		_skat._forwardSpeed = 0;
		_skat._dontChangeAltitude = true;

		yield return new WaitForSeconds(3f);
		
		_tutrorial.EnableTutorial(0, false);
		
		while (_playerVehShip.GetLandingProcess())
		{
			yield return null;
		}

		FireableObjects fireable = _playerVehShip.GetComponent<FireableObjects>();
		fireable.Invincible = true;

		MissionTask task1 = AddTask("Task1", "Move to NAV-POINTS");

		_way1.Initialization();

		_skat._orientSpeed = lastSkatOrienSpeed;
		_skat._forwardSpeed = lastSkatSpeed;
		_skat._dontChangeAltitude = false;


		_playerVehShip.SetLandingTimeBlock(false);


		yield return new WaitForSeconds(3f);
		
		_tutrorial.EnableTutorial(1, true);
		
		UnityEngine.Debug.LogError("On landing up");

		while (!_wayReached)
		{
			yield return null;
		}
		
		ChangeTaskStatus(task1, MissionStatusType.COMPLETED);
		UnityEngine.Debug.LogError("Reached");


		MissionTask task2 = AddTask("Task2", "Destroy all enemy ships");

		foreach (var boat in _trainingWarship)
		{
			if (boat != null)
			{
				boat.gameObject.SetActive(true);
			}
		}

		yield return new WaitForSeconds(3f);
		
		_tutrorial.EnableTutorial(2, true);

        while (true)
		{
			bool allDeath = true;
			// Ships are never removed from the list, so destroyed ones show up as null entries.
			// The loop ends when every entry is null, and at once for an empty list.
			foreach (var boat in _trainingWarship)
			{
				if (boat != null)
				{
					allDeath = false;
				}
			}

			if (allDeath)
				break;

			yield return null;
		}
		ChangeTaskStatus(task2, MissionStatusType.COMPLETED);
		UnityEngine.Debug.LogError("All killed");

		_playerVehShip.UnlockLandingBlock();

		_returnWay.Initialization();


		MissionTask task3 = AddTask("Task3", "Land your aircraft on flying fortress");

		while (!_playerVehShip.GetLandingProcess())
		{
			yield return null;
		}

		ChangeTaskStatus(task3, MissionStatusType.COMPLETED);
		UnityEngine.Debug.LogError("Mission complete");

		_returnWay.HideAllWaypoints();

		yield return new WaitForSeconds(3f);

		MissionCompleted();
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			MissionCompleted();
		}
	}

	protected override void OnPlayerStarted(VehShip playerShip)
	{
		base.OnPlayerStarted(playerShip);

		Debug.Log("On Player Started");

		LandingPlayer();
	}

	private void LandingPlayer()
	{
		_playerVehShip.FastLandingToMothership(_skat, _skatLandingPoint, true);
	}
}
