/*
 * Plays a one-shot effect. Start picks a random emission sound and plays it at the main camera.
 * FixedUpdate makes the attached light flicker and, each physics step, shakes the camera and sets
 * its contrast. The sound, shake and contrast are skipped when the camera is farther away than
 * _distance.
 */
using System;
using UnityEngine;

public class SceneSfxBase : MonoBehaviour
{
    private Light lights;

    public float _distance;
    public AudioClip[] _emissionSound;
    private TimeOutDestroy timeOutDestroy;

    public float _shakingForce = 3.0f;
    public float _constrastStr = 0.1f;

    public float _lightInertionScale = 6;

    public SceneSfxBase()
    {
    }

    void Awake()
    {
    }

    void Start()
    {
        timeOutDestroy = GetComponent<TimeOutDestroy>();
        lights = GetComponent<Light>();

        // A _distance of zero or less turns off the range check, so the sound always plays.
        if (_distance > 0 && Camera.main != null)
        {
            if (Vector3.Distance(this.transform.position, Camera.main.transform.position) > _distance)
            {
                return;
            }
        }

        if (_emissionSound.Length > 0)
        {
            // Random.Range with ints excludes the upper bound, so id runs from 0 to Length - 1.
            int id = UnityEngine.Random.Range(0, _emissionSound.Length);
            if (Camera.main != null)
            {
                BB_AudioSys.instance.Play(_emissionSound[id], Camera.main.transform, 0.3f, 1.0f, true, false);
            }
        }
    }

    void FixedUpdate()
    {
        if (lights != null)
        {
            if (timeOutDestroy != null)
            {
                // The flicker fades with the object's remaining lifetime. Example: a random value
                // of 0.5 with scale 6 and GetProcent 0.5 gives an intensity of 1.5.
                lights.intensity = UnityEngine.Random.value * _lightInertionScale * timeOutDestroy.GetProcent();
            }
            else
            {
                lights.intensity = UnityEngine.Random.value * _lightInertionScale;
            }
            
        }

        if (_distance > 0 && Camera.main != null)
        {
            if (Vector3.Distance(this.transform.position, Camera.main.transform.position) > _distance)
            {
                return;
            }
        }

        if (CameraControl.instance != null)
        {
            // This runs every physics step while the camera is in range. The contrast strength is
            // half the shaking force, so the default 3 gives 1.5.
            CameraControl.instance.Shake(_shakingForce, 0);
            CameraControl.instance.SetContrastStr(_shakingForce / 2.0f);
            CameraControl.instance.SetContrastStr2(_constrastStr);
        }
    }
}
