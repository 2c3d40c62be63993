/*
 * Mirrors the vehicle's primary-fire input onto the gun animation. Update copies
 * _controlFirePrimary into Fire every frame, and each change of Fire sets the Animator bool and
 * plays the up or down clip. Initialize, called by Ship, stores the ship and hands FirePoints to
 * the vehicle as the primary weapon fire positions. SetupBehaviour hides the vehicle's primary
 * weapon meshes when HideBehaviour is HIDE_WEAPON.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShipMainGun : MonoBehaviour
{
    public const string FIRE_ANIM_NAME = "IsFiringGun";

    [Header("Animations")]
    public Animator AnimController;

    [Header("Fire Point")] 
    public List<Transform> FirePoints = new List<Transform>();

    [Header("Audio Clips for Animations")]
    public AudioClip UpAudio;
    public AudioClip DownAudio;

    private Ship _ship;
    private bool _fire;
    public ShipGunBehaviour HideBehaviour = ShipGunBehaviour.HIDE_WEAPON;

    public bool Fire
    {
        get { return _fire; }
        set
        {
            // Stops the per-frame assignment in Update from retriggering the animation and sound
            // while fire is held.
            if (_fire == value)
            {
                return;
            }

            _fire = value;
            OnStateChanged(_fire);
        }
    }

    public void Initialize(Ship ship)
    {
        _ship = ship;
        // Without a vehicle the fire points are never passed on, and Update later does nothing.
        if (_ship.Vehicle == null)
        {
            return;
        }

        // Only logs; the empty list is still passed to the vehicle.
        if (FirePoints.Count == 0)
            Debug.LogError("Fire poin is null");

        _ship.Vehicle.OverridePrimaryWeaponFirePosition(FirePoints);
    }

    private void OnStateChanged(bool newState)
    {
        if (AnimController != null)
        {
            AnimController.SetBool(FIRE_ANIM_NAME, newState);
        }

        var clip = newState ? UpAudio : DownAudio;
        if (clip != null)
        {
            BB_AudioSys.instance.Play(clip, transform, 1f, 1f, true, false);
        }
    }

    void Update()
    {
        if(_ship==null)return;

        if (_ship.Vehicle != null)
        {
            Fire = _ship.Vehicle._controlFirePrimary;
        }
    }

    public void SetupBehaviour()
    {
        // Only HIDE_WEAPON has a case; any other value does nothing.
        switch (HideBehaviour)
        {
            case ShipGunBehaviour.HIDE_WEAPON:
            {
                if (_ship != null && _ship.Vehicle != null)
                {
                    foreach (var wpn in _ship.Vehicle.GetPrimaryWeapons())
                    {
                        if (wpn != null)
                        {
                            wpn.HideWeaponMesh();
                        }
                    }
                }
            }
                break;
        }
    }
}
