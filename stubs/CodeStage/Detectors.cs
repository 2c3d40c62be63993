// Replacement of the CodeStage Anti-Cheat Toolkit's detectors (not the toolkit): plain detections
// of their own that call back once when they trip.
using System;
using System.Diagnostics;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
    /// <summary>Trips when an obscured value no longer matches its plain copy.</summary>
    public static class ObscuredCheatingDetector
    {
        static Action _callback;

        public static void StartDetection(Action callback) { _callback = callback; }

        internal static void Trip()
        {
            Action callback = _callback;
            _callback = null;
            if (callback != null) callback();
        }
    }

    /// <summary>
    /// Trips when the game clock runs ahead of the wall clock: each second of game time is checked,
    /// and three checks in a row more than 30% ahead call back.
    /// </summary>
    public class SpeedHackDetector : MonoBehaviour
    {
        const float INTERVAL = 1f, TOLERANCE = 1.3f;
        const int STRIKES = 3;

        Action _callback;
        readonly Stopwatch _wall = new Stopwatch();
        float _gameStart;
        int _strikes;

        public static void StartDetection(Action callback)
        {
            GameObject go = new GameObject("Speed Hack Detector");
            DontDestroyOnLoad(go);
            SpeedHackDetector detector = go.AddComponent<SpeedHackDetector>();
            detector._callback = callback;
            detector._gameStart = Time.time;
            detector._wall.Start();
        }

        void Update()
        {
            float game = Time.time - _gameStart;
            if (game < INTERVAL) return;
            double wall = _wall.Elapsed.TotalSeconds;
            _strikes = game > wall * TOLERANCE ? _strikes + 1 : 0;
            _gameStart = Time.time;
            _wall.Restart();
            if (_strikes < STRIKES) return;
            _callback();
            Destroy(gameObject);
        }
    }
}
