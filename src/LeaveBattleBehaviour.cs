/*
 * Leaves a mission after a short delay. It decides win or loss from the local player's death
 * status, plays the HUD result effect, waits three seconds and then ends the game through
 * bBPhotonGame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeaveBattleBehaviour : MonoBehaviour {
    HudSystemController _hudSystem;

	// Use this for initialization
	void Start () {
        _hudSystem = FindObjectOfType<HudSystemController>();
	}

    public void LeaveGame()
    {
        StartCoroutine(ExitFromMission());
    }

    IEnumerator ExitFromMission()
    {
        yield return new WaitForSeconds(0.3f);

        VehShip _playerVehicle = null;

        GameMode gameMode = GameMode.instance;

        if (gameMode != null && gameMode.GlobalPlayer != null)
        {
            _playerVehicle = gameMode.GlobalPlayer.GetComponent<VehShip>();
        }

        // With no player vehicle in the battle, nobody has died.
        bool isDead = _playerVehicle != null && _playerVehicle.Vehicle_GetDeathStatus();

        RoundType round = Utilities.GetRounType();

        bool win = true;

        // Only survival and mission rounds can end as a loss; any other round type counts as a
        // win.
        switch (round)
        {
            case RoundType.BB_SURVIVAL:
                if (isDead)
                {
                    win = false;
                }
                break;
            case RoundType.BB_MISSION:
                if (isDead)
                {
                    win = false;
                }
                break;
        }

        if (_hudSystem != null)
        { 
            // 0 is passed for a win and 1 for a loss.
            _hudSystem.PlayWinEffect((MissionStatus)(win ? 0 : 1));
        }

        // Gives the result effect time to play before the game ends.
        yield return new WaitForSeconds(3f);

        bBPhotonGame photon = FindObjectOfType<bBPhotonGame>();

        photon.EndGame();
        yield break;
    }
}
