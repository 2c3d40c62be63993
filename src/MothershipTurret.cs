using UnityEngine;

/// <summary>
/// A turret of a mothership, marked by the HUD while it is enabled.
/// </summary>
public class MothershipTurret : MonoBehaviour
{
    public GameObject TurretPlace;
    public string _weaponName;

    public bool IsEnabled()
    {
        return isActiveAndEnabled;
    }

    public string GetWeaponName()
    {
        return _weaponName;
    }
}
