/*
 * Survival mission that plays an intro dialogue after three seconds. Once a second it checks
 * whether the player ship has completed a landing, and ends the mission when it has.
 */
using System;
using UnityEngine;
using System.Collections;

public class MissionSurvival : MissionBase
{
	protected override void Start()
	{
		base.Start();

		StartCoroutine(Dialog());
		StartCoroutine(Mission());
	}

	IEnumerator Dialog()
	{
		yield return new WaitForSeconds(3f);
		UW_Dialogue.Dialogue("SurvivalDialog"+UnityEngine.Random.Range(1, 2), true);
	}

	IEnumerator Mission()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			if (_playerVehShip != null)
			{
				 bool landing = _playerVehShip.GetLandingComplete(); 
				
				// Polling goes on after completion; the base guard turns later calls into no-ops.
				if (landing)
				{
					MissionCompleted();
				}
			}
		}
	}
	
   
	protected override void MissionCompleted()
	{
		base.MissionCompleted();

		if (_missionCompleted) return;
		

		LeaveBattleBehaviour leaveBehaviour = FindObjectOfType<LeaveBattleBehaviour>();

		if (leaveBehaviour != null)
		{
			leaveBehaviour.LeaveGame();
		}
		
	}
}
