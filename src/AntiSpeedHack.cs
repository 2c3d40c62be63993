/*
 * Every five seconds this compares elapsed wall-clock time with elapsed Environment.TickCount. It
 * counts each interval in which ticks run more than 1.3 times ahead. The sixth such interval logs,
 * loads the "cheater" scene and stops the checks. The intervals do not have to be consecutive.
 */
using System;
using UnityEngine;

public class AntiSpeedHack : MonoBehaviour
{
    private DateTime _olddt;
    private long _oldTick;
    private int _errorCount = 0;

	public void Start ()
	{
        _olddt = System.DateTime.Now;
        _oldTick = Environment.TickCount;
        InvokeRepeating("SpeedHack", 5.0f, 5.0f);
        // Keeps the check running across scene loads.
        DontDestroyOnLoad(this);
	}

    public void SpeedHack()
    {
        TimeSpan ts = System.DateTime.Now - _olddt;
        _olddt = System.DateTime.Now;
        long deltaTick = Environment.TickCount - _oldTick;
        _oldTick = Environment.TickCount;

        // Example: 5000 ms of wall-clock time gives a threshold of 6500, so a tick delta of 7000
        // adds one error.
        if (ts.TotalMilliseconds * 1.3f < deltaTick)
        {
            ++_errorCount;
        }

        if (_errorCount > 5)
        {
            Debug.Log("SH detected");

            Application.LoadLevel("cheater");

            CancelInvoke("SpeedHack");
        }
    }
}
