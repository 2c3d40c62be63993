using UnityEngine;

/// <summary>
/// A weapon mounted on a vehicle: where its shots start and the mesh that shows it.
/// </summary>
public class VehicleWeapon : MonoBehaviour
{
    public Transform FirePosition;
    public GameObject WeaponMesh;

    /// <summary>
    /// Hides the mesh, for ship models that show their own gun.
    /// </summary>
    public void HideWeaponMesh()
    {
        if (WeaponMesh != null)
        {
            WeaponMesh.SetActive(false);
        }
    }
}
