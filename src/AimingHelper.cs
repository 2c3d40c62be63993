using UnityEngine;

/// <summary>
/// Auto-aim: steers toward the target nearest the screen centre within a radius in pixels.
/// </summary>
public class AimingHelper
{
    private float _radius;

    public AimingHelper(float radiusPixels)
    {
        _radius = radiusPixels;
    }

    /// <summary>
    /// The target's offset from the screen centre in radii (screen y up), or zero with no target
    /// in reach; allies and the player's own vehicle are left out.
    /// </summary>
    public Vector2 CalculateAutoaim()
    {
        Vector2 result = Vector2.zero;
        Camera camera = Camera.main;
        if (camera == null || GameMode.instance == null)
        {
            return result;
        }

        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        float nearest = _radius;
        foreach (Targetable target in GameMode.instance.Targets)
        {
            if (target == null || target._isAllyForLocalPlayer)
            {
                continue;
            }
            VehShip vehicle = target.GetComponent<VehShip>();
            if (vehicle != null && vehicle._isGlobalPlayer)
            {
                continue;
            }

            Vector3 screen = camera.WorldToScreenPoint(target.transform.position);
            Vector2 offset = new Vector2(screen.x, screen.y) - centre;
            if (screen.z > 0f && offset.magnitude < nearest)
            {
                nearest = offset.magnitude;
                result = offset / _radius;
            }
        }
        return result;
    }
}
