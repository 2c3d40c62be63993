using UnityEngine;

/// <summary>
/// The fuel of the player's aircraft: burnt every second once it is given its ship.
/// </summary>
public class AircraftFuelBehaviour : MonoBehaviour
{
    public float _fuel = 100f;
    public float _consumption = 1f;

    private Ship _ship;

    public void Initialize(Ship ship)
    {
        _ship = ship;
    }

    void Update()
    {
        if (_ship == null)
        {
            return;
        }
        _fuel = Mathf.Max(0f, _fuel - _consumption * Time.deltaTime);
    }
}
