/*
 * Scripted battle mission run by the Mission coroutine. The player is landed on the mothership,
 * which is held still until the landing process ends. A task then completes once no surviving AI
 * unit belongs to a team other than the player's. A final task completes when the player starts
 * landing again, and the mission ends. Pausing the application ends it at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class MissionArmyBattle : MissionBase
{
	[Header("****Custom mission variables****")]
	public Mothership _skat;
	public Transform _skatLandingPoint;
	public NavigationPointWay _way1;
	public NavigationPointWay _returnWay;

	private bool _wayReached = false;

	private List<AritifitialInteligence> _allObjects = new List<AritifitialInteligence>();

	protected override void Start()
	{
		// A snapshot taken before the mission starts; units spawned later are not watched.
		_allObjects = FindObjectsOfType<AritifitialInteligence>().ToList();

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
		_way1.HideAllWaypoints();

		_way1.OnAllPathReachedEvent = OnWayReachedEvent;
		_returnWay.HideAllWaypoints();

		while (!PlayerIsReady())
		{
			yield return null;
		}

		Debug.Log("Start mission");

		// The mothership's speeds are saved and zeroed while the player is landed, then restored
		// after the landing process ends.
		float lastSkatOrienSpeed = _skat._orientSpeed;
		float lastSkatSpeed = _skat._forwardSpeed;
		_skat._orientSpeed = 0;
		_skat._forwardSpeed = 0;
		_skat._dontChangeAltitude = true;

		yield return new WaitForSeconds(3f);
		while (_playerVehShip.GetLandingProcess())
		{
			yield return null;
		}

		_way1.Initialization();

		_skat._orientSpeed = lastSkatOrienSpeed;
		_skat._forwardSpeed = lastSkatSpeed;
		_skat._dontChangeAltitude = false;


		_playerVehShip.SetLandingTimeBlock(false);


		yield return new WaitForSeconds(3f);
		UnityEngine.Debug.LogError("On landing up");

		MissionTask task2 = AddTask("Task2", "Help your ally army");

		yield return new WaitForSeconds(3f);

		while (true)
		{
			bool allDeath = true;
			foreach (var boatAritifitialInteligence in _allObjects)
			{
				// Destroyed units compare equal to null and are skipped, so only living units on
				// another team keep the loop running.
				if (boatAritifitialInteligence != null)
				{
					if (boatAritifitialInteligence.GetComponent<ArtifitialIntelegenceTeam>().GetTeam() != _playerVehShip.Pilot.Plyer_GetTeam())
					{
						allDeath = false;
					}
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

		// Waits for a new landing process to begin, which completes the final task.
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
