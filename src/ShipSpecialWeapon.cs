/*
 * Hides one special-weapon fire part per shot and shows it again after 90% of the ability reload
 * time, cycling through SpecialWeaponFireParts in order. Initialize takes the reload time from the
 * vehicle's _shipAbilityDelay and keeps 1 second without a vehicle. A part stays hidden if the
 * vehicle has no ability uses left. OnRespawn cancels pending waits and shows every part.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ShipSpecialWeapon : MonoBehaviour
{
    [Header("Disabled on fire")]
    public List<GameObject> SpecialWeaponFireParts;

    private Ship _ship;

    private int _currentMissile = 0;
    private float _abilityReloadTime = 1.0f;

    public void Initialize(Ship ship)
    {
        _ship = ship;

        if (_ship.Vehicle != null)
        {
            _abilityReloadTime = _ship.Vehicle._shipAbilityDelay;
        }
    }

    public void OnSpecialWeaponFire(int count)
    {
        // Example with three parts: successive shots use parts 0, 1, 2, 0.
        StartCoroutine(FireProcess(_currentMissile));
        _currentMissile++;

        // With an empty list, the index goes to 1, is reset to 0 and stays there.
        if (_currentMissile >= SpecialWeaponFireParts.Count)
        {
            _currentMissile =0;
        }
    }

    IEnumerator FireProcess(int missile)
    {
        StateMissiles(missile, false);

        // Example: a reload of 2 seconds waits 1.8 seconds.
        yield return new WaitForSeconds(_abilityReloadTime*0.9f);

        var haveMissiles = true;
        if (_ship.Vehicle != null)
        {
            if (_ship.Vehicle.GetShipAbilityCnt() <= 0)
            {
                haveMissiles = false;
            }
        }


        StateMissiles(missile,haveMissiles);
    }

    private void StateMissiles(int missile,bool state)
    {
        if (SpecialWeaponFireParts == null || SpecialWeaponFireParts.Count == 0)
        {
            return;
        }

        // Clamps to the last valid index, so a list that shrank still maps to an existing part.
        var tmpMsl = Mathf.Clamp(missile, 0, Mathf.Clamp(SpecialWeaponFireParts.Count - 1, 0, int.MaxValue));
        GameObject fPart = SpecialWeaponFireParts[tmpMsl];
        if (fPart != null)
        {
            fPart.gameObject.SetActive(state);
        }
    }

    public void OnRespawn()
    {
        StopAllCoroutines();
        ResetAll();
    }

    private void ResetAll()
    {
        if (SpecialWeaponFireParts == null || SpecialWeaponFireParts.Count == 0)
        {
            return;
        }

        for (int i = 0; i < SpecialWeaponFireParts.Count; i++)
        {
            StateMissiles(i, true);
        }
    }

}
