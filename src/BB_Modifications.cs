using UnityEngine;

/// <summary>
/// A ship's parameters for each upgrade level: entry n-1 is level n.
/// </summary>
public class BB_Modifications : MonoBehaviour
{
    public float[] params_hp_dmg;
    public float[] params_regen_dmg;
    public float[] params_spd_ammo;
    public float[] params_orient_ops;
}
